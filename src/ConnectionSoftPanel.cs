using UnityEngine;

/// <summary>
/// Shown while a save is on its way to the server.
/// </summary>
public class ConnectionSoftPanel : MonoBehaviour
{
	public GameObject panel;

	public void Show()
	{
		panel.SetActive(true);
	}

	public void Hide()
	{
		panel.SetActive(false);
	}
}
