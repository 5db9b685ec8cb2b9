/*
 * Refreshes every market item, then activates the panel and plays its open animation; Hide only
 * deactivates the panel.
 */
using UnityEngine;

public class RaidsMarket : MonoBehaviour
{
	public GameObject panel;

	public EasyTween showTween;

	public RaidsMarketItem[] items;

	public void Show()
	{
		for (int i = 0; i < items.Length; i++)
		{
			items[i].Refresh();
		}
		panel.SetActive(true);
		showTween.OpenCloseObjectAnimation();
	}

	public void Hide()
	{
		panel.SetActive(false);
	}
}
