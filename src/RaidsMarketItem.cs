/*
 * Marks this raids market item sold out and disables its buy button when PlayFabMaster lists its
 * id.
 */
using UnityEngine;
using UnityEngine.UI;

public class RaidsMarketItem : MonoBehaviour
{
	public int id;
	public GameObject soldOutGO;
	public Button buyButton;

	public void Refresh()
	{
		bool soldOut = PlayFabMaster.Instance.RaidsMarketSoldOuts.Contains(id);
		soldOutGO.SetActive(soldOut);
		buyButton.interactable = !soldOut;
	}
}
