using System;
using UnityEngine;
using UnityEngine.UI;

public class ConfirmationScreen : MonoBehaviour
{
	public GameObject panel;
	public Text questionText;

	Action onConfirm;
	Action onCancel;

	public void Show(string text, Action onConfirm, Action onCancel)
	{
		questionText.text = text;
		this.onConfirm = onConfirm;
		this.onCancel = onCancel;
		panel.SetActive(true);
	}

	public void ConfirmTapped()
	{
		Close(onConfirm);
	}

	public void CancelTapped()
	{
		Close(onCancel);
	}

	// Either answer closes the screen and is given once; a caller may pass no action for it.
	void Close(Action answer)
	{
		panel.SetActive(false);
		onConfirm = null;
		onCancel = null;
		if (answer != null)
			answer();
	}
}
