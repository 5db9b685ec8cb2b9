using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Tells the player something: a title and a text, until closed.
/// </summary>
public class InfoPanel : MonoBehaviour
{
	public GameObject panel;
	public Text titleText;
	public Text descriptionText;

	public void Show(string title, string description)
	{
		Show(title, description, Color.white);
	}

	public void Show(string title, string description, Color color)
	{
		titleText.text = title;
		descriptionText.text = description;
		descriptionText.color = color;
		panel.SetActive(true);
		Debug.Log("[InfoPanel] " + title + ": " + description);
	}

	public void Hide()
	{
		panel.SetActive(false);
	}
}
