/*
 * Show copies the card's name and description once, fills the numeric values and registers for
 * BattleCardHpChanged notifications. The handler refreshes the values only when the sender is the
 * shown card's object.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A battle card's name, description and values; kept up to date while it is open.
/// </summary>
public class CardDescriptionScreen : MonoBehaviour
{
    public GameObject panel;
    public Text nameText;
    public Text descriptionText;
    public Text hpText;
    public Text damageText;
    public Text initiativeText;
    public Text attackCountText;
    public Text armorText;
    public Text shieldText;
    public Text thornsText;
    public Text lifeLeechText;

    private BattleCard card;

    public void Show(BattleCard card)
    {
        this.card = card;
        nameText.text = card.CardName;
        descriptionText.text = card.Description;
        Refresh();
        NotificationCenter.DefaultCenter.AddObserver(this, "BattleCardHpChanged");
        panel.SetActive(true);
    }

    public void Hide()
    {
        // With card cleared, later notifications do nothing, because the handler checks it first.
        card = null;
        panel.SetActive(false);
    }

    void BattleCardHpChanged(GameObject sender)
    {
        // HP changes of every battle card arrive here; comparing the sender with this card's
        // GameObject filters out the others.
        if (card != null && sender == card.gameObject)
            Refresh();
    }

    /// <summary>
    /// Needs card set; HP shows as current/max, e.g. 7/10.
    /// </summary>
    private void Refresh()
    {
        hpText.text = card.HP + "/" + card.MaxHP;
        damageText.text = card.DMG.ToString();
        initiativeText.text = card.Initiative.ToString();
        attackCountText.text = card.AttackCount.ToString();
        armorText.text = card.Armor.ToString();
        shieldText.text = card.Shield.ToString();
        thornsText.text = card.Thorns.ToString();
        lifeLeechText.text = card.LifeLeech.ToString();
    }
}
