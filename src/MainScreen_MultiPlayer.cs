using UnityEngine;

public class MainScreen_MultiPlayer : MonoBehaviour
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
