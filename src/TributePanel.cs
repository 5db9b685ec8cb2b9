/*
 * Shows PlayFabMaster's gold and XP tribute bonuses as percentages, so 5 reads "+5%".
 */
using UnityEngine;
using UnityEngine.UI;

public class TributePanel : MonoBehaviour {
    public Text goldBonusText;
    public Text xpBonusText;

    public void Refresh() {
        goldBonusText.text = "+" + PlayFabMaster.Instance.GoldTributeBonus + "%";
        xpBonusText.text = "+" + PlayFabMaster.Instance.XpTributeBonus + "%";
    }
}
