using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Boot scene: makes the card objects the screens show. Holds the card set (the draws), a
/// CardConfig per card type and an AbilityConfig per ability sprite, found by type.
/// </summary>
public class CardFactory : MonoBehaviour
{
    public static CardFactory Instance { get; private set; }

    public CardSetUtil cardSet;
    public CardConfig[] cardConfigs;
    public AbilityConfig[] abilityConfigs;
    // Template of the battle cards (a prefab in a scene file).
    public GameObject battleCardPrefab;

    void Awake()
    {
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public CardConfig GetCardConfigByType(string type)
    {
        foreach (CardConfig config in cardConfigs)
        {
            if (config.type == type)
                return config;
        }
        return null;
    }

    public AbilityConfig GetAbilityConfigByType(string type)
    {
        foreach (AbilityConfig config in abilityConfigs)
        {
            if (config.type == type)
                return config;
        }
        return null;
    }

    public CardPreview CreateCard(CardDefinition cardDef, Transform parent)
    {
        GameObject go = new GameObject(cardDef.Type + "_" + cardDef.Lvl);
        go.transform.SetParent(parent, false);
        CardPreview card = go.AddComponent<CardPreview>();
        card.nameText = go.AddComponent<Text>();
        card.Show(cardDef);
        return card;
    }

    public void DestroyCard(GameObject card)
    {
        Destroy(card);
    }

    /// <summary>
    /// A battle card (CardUI, MoveOnBCurve, BattleCard) with its stats from the definition.
    /// </summary>
    public BattleCard CreateBattleCard(CardDefinition cardDef)
    {
        BattleCard card = Instantiate(battleCardPrefab).GetComponent<BattleCard>();
        card.CardDefinition = cardDef;
        return card;
    }

    public void DestroyBattleCard(GameObject card)
    {
        Destroy(card);
    }
}
