/*
 * Shows or hides the arena by toggling its panel's active state.
 */
using UnityEngine;

public class ArenaScreen : MonoBehaviour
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
