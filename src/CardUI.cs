/*
 * Plain setters write one value each into the card face's Text, Image or GameObject, with helpers
 * for stars, rarity frames and token slots. Awake wires the ability and portrait buttons to the
 * BattleCard on the same object, so that component must be present.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The face of a battle card: every value BattleCard and its CardAbilityManager show.
/// </summary>
public class CardUI : MonoBehaviour
{
    public Text nameText;
    public Text hpText;
    public GameObject damagedMark;
    public Text damageText;
    public Text initiativeText;
    public Image portraitImage;
    // One object per star: level 0 shows the first.
    public GameObject[] stars;
    // One frame per CARD_RARITY.
    public GameObject[] rarityFrames;
    public Text[] tokenTexts;
    public Image abilityImage;
    public Text attackCountText;
    public Text armorText;
    public Text shieldText;
    public Text thornsText;
    public Text lifeLeechText;
    public GameObject tauntMark;
    public Text stunText;
    public GameObject abilityPanel;
    public Text abilityCooldownText;
    public GameObject abilityActivatedMark;
    public Button abilityButton;
    public Button portraitButton;

    void Awake()
    {
        BattleCard card = GetComponent<BattleCard>();
        abilityButton.onClick.AddListener(card.AbilityTapped);
        portraitButton.onClick.AddListener(card.ShowDescription);
    }

    public void SetName(string name) { nameText.text = name; }
    public void SetHP(int hp) { hpText.text = hp.ToString(); }
    /// <summary>
    /// Toggles only the damaged marker; SetHP writes the HP text separately.
    /// </summary>
    public void MarkHPAsDamaged(bool damaged) { damagedMark.SetActive(damaged); }
    public void SetDamage(int dmg) { damageText.text = dmg.ToString(); }
    public void SetInitiative(int initiative) { initiativeText.text = initiative.ToString(); }
    public void SetPortrait(Sprite sprite) { portraitImage.sprite = sprite; }
    public void SetAbilitySprite(Sprite sprite) { abilityImage.sprite = sprite; }
    public void SetAttackCount(int count) { attackCountText.text = count.ToString(); }
    public void SetArmor(int armor) { armorText.text = armor.ToString(); }
    public void SetShield(int shield) { shieldText.text = shield.ToString(); }
    public void SetThorns(int thorns) { thornsText.text = thorns.ToString(); }
    public void SetLifeLeech(int lifeLeech) { lifeLeechText.text = lifeLeech.ToString(); }
    public void SetTaunt(bool taunt) { tauntMark.SetActive(taunt); }
    public void SetStunnedTurns(int turns) { stunText.text = turns.ToString(); }
    public void ShowAbility(bool show) { abilityPanel.SetActive(show); }
    public void SetAbilityCooldown(int cooldown) { abilityCooldownText.text = cooldown.ToString(); }
    public void SetAbilityActivated(bool activated) { abilityActivatedMark.SetActive(activated); }
    public void SetAbilityInteractable(bool interactable) { abilityButton.interactable = interactable; }

    /// <summary>
    /// Shows every star up to and including lvl: lvl 2 turns on stars 0, 1 and 2. A negative lvl
    /// hides all stars, and one at or past the last index shows all.
    /// </summary>
    public void ShowStar(int lvl)
    {
        for (int i = 0; i < stars.Length; i++)
            stars[i].SetActive(i <= lvl);
    }

    /// <summary>
    /// Only the frame whose index equals the rarity's enum value shows, so EPIC (1) shows the
    /// second frame. A frames array shorter than the enum leaves LEGENDARY with no frame.
    /// </summary>
    public void SetRarity(CARD_RARITY rarity)
    {
        for (int i = 0; i < rarityFrames.Length; i++)
            rarityFrames[i].SetActive(i == (int)rarity);
    }

    /// <summary>
    /// A slot past tokenSlots is hidden, an empty one shows no text.
    /// </summary>
    public void ShowTokens(int tokenSlots, TokenDefinition[] tokens)
    {
        for (int i = 0; i < tokenTexts.Length; i++)
        {
            // Visibility follows tokenSlots while text follows tokens, so 3 slots with 1 token
            // show the second and third slots with empty text.
            tokenTexts[i].gameObject.SetActive(i < tokenSlots);
            // tokens must not be null, and a token past the last tokenText is not shown.
            tokenTexts[i].text = i < tokens.Length ? tokens[i].Type + " " + tokens[i].Lvl : "";
        }
    }
}
