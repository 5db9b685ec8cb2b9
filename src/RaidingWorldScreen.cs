using UnityEngine;

/// <summary>
/// The raiding world, opened on the warlord it is given (empty: none chosen).
/// </summary>
public class RaidingWorldScreen : MonoBehaviour
{
	public GameObject panel;

	public string WarlordID { get; private set; }

	public void Show(string warlordID)
	{
		WarlordID = warlordID;
		panel.SetActive(true);
	}

	public void Hide()
	{
		panel.SetActive(false);
	}
}
