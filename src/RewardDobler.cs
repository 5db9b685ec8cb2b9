/*
 * Show displays each amount doubled, and the doubled flag goes back to the caller through
 * onChosen.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using BrivaVia;

// Offers a battle reward doubled for watching an ad; every Show ends in exactly one onChosen call.
public class RewardDobler : MonoBehaviour
{
	public GameObject panel;
	public Text goldText;
	public Text gemsText;
	public Text dustText;
	public Text xpText;

	Action<bool> onChosen;

	public void Show(int gold, int gems, int dust, int xp, Action<bool> onChosen)
	{
		this.onChosen = onChosen;
		// Only the shown figures are doubled: gold 150 reads as 300.
		goldText.text = Skorepina.Utils.GetFormatedAmount(gold * 2);
		gemsText.text = Skorepina.Utils.GetFormatedAmount(gems * 2);
		dustText.text = Skorepina.Utils.GetFormatedAmount(dust * 2);
		xpText.text = Skorepina.Utils.GetFormatedAmount(xp * 2);
		panel.SetActive(true);
	}

	public void DoubleTapped()
	{
		Choose(true);
	}

	public void NoThanksTapped()
	{
		Choose(false);
	}

	void Choose(bool doubled)
	{
		panel.SetActive(false);
		// The callback is cleared before it runs, so a second tap calls nothing.
		Action<bool> chosen = onChosen;
		onChosen = null;
		if (chosen != null)
			chosen(doubled);
	}
}
