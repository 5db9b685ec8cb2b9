using UnityEngine;

/// <summary>
/// Opens the raids panel and, when the player was raided since the last visit, the raided log.
/// </summary>
public class RaidsScreen : MonoBehaviour
{
	public GameObject panel;
	public RaidedLog raidedLog;

	public void Show()
	{
		panel.SetActive(true);
		RetaliationLogger.Load(LogLoaded);
	}

	public void Hide()
	{
		panel.SetActive(false);
	}

	private void LogLoaded(RetaliationLogger logger)
	{
		if (logger.logItems.Exists(item => item.NewLog))
		{
			raidedLog.Show(logger);
		}
	}
}
