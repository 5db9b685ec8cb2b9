// SKELETON (to be replaced): compiling placeholders for the cards part.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;
using BrivaVia;

namespace Google2u
{
    public class Cards
    {
        public enum rowIds { RAT_0, PALADIN_0, OSIRIS_0, BLOB_0 }
        public static Cards Instance { get; set; }
        public CardsRow GetRow(rowIds rowID) { return default; }
    }

    public class Tokens
    {
        public enum rowIds { POWER_0, PUNCH_0 }
        public static Tokens Instance { get; set; }
        public TokensRow GetRow(rowIds rowID) { return default; }
    }

    public class TokensRow
    {
        public string _Type;
        public bool _Unique;
        public float _Weight;
        public int _Lvl;
        public int _MaxLvl;
        public int _HPAdd;
        public float _HPMult;
        public int _DmgAdd;
        public float _DmgMult;
        public int _InitiativeAdd;
        public float _InitiativeMult;
        public int _ArmorAdd;
        public int _ThornsAdd;
    }

}

namespace BrivaVia
{
    public class WeightedRandom<T>
    {
        public void AddWeight(T item, float weight) { }
        public T Next() { return default; }
    }

}

public enum CARD_RARITY { RARE, EPIC, LEGENDARY }

public class CardDefinition
{
    public string Type { get; set; }
    public int Lvl { get; set; }
    public TokenDefinition[] TokenDefinitions { get; set; }
    public static CardDefinition FromData(string type, int lvl, TokenDefinition[] tokens) { return default; }
    public static Google2u.CardsRow GetCardRow(CardDefinition cd) { return default; }
}

public class TokenDefinition
{
    public string Type { get; set; }
    public int Lvl { get; set; }
    public static TokenDefinition FromData(string type, int lvl) { return default; }
    public static Google2u.TokensRow GetTokenRow(TokenDefinition token) { return default; }
}

public class PlayerCards
{
    public static PlayerCards Instance { get; set; }
    public List<CardDefinition> CardDeck { get; set; }
    public List<CardDefinition> CardBuild { get; set; }
    public void SaveCardBuildAndDeck() { }
    public void AddCardToDeck(CardDefinition card, bool autoSave) { }
    public void AddCardsToDeck(List<CardDefinition> cards, bool autoSave) { }
    public void RemoveCardsFromDeck(List<CardDefinition> cards, bool autoSave) { }
    public void MoveCardFromDeckToBuild(CardDefinition card, int slotIndex, bool autoSave) { }
    public void MoveCardFromBuildToDeck(CardDefinition card, bool autoSave) { }
}

public class PlayerTokens
{
    public static PlayerTokens Instance { get; set; }
    public void AddTokenInBag(TokenDefinition token, bool autoSave) { }
    public void AddTokensInBag(TokenDefinition[] tokens, bool autoSave) { }
}

public class CardFactory : MonoBehaviour
{
    public static CardFactory Instance { get; set; }
    public CardSetUtil cardSet;
    public CardConfig GetCardConfigByType(string type) { return default; }
    public AbilityConfig GetAbilityConfigByType(string type) { return default; }
    public CardPreview CreateCard(CardDefinition cardDef, Transform parent) { return default; }
    public void DestroyCard(GameObject card) { }
    public BattleCard CreateBattleCard(CardDefinition cardDef) { return default; }
    public void DestroyBattleCard(GameObject card) { }
}

public class TokenFactory : MonoBehaviour
{
    public static TokenFactory Instance { get; set; }
    public TokenSetUtil tokenSet;
}

public class CardConfig : MonoBehaviour
{
    public Sprite portraitSprite;
}

public class CardPreview : MonoBehaviour { }

public class GangAlgorithm
{
    public static List<CardDefinition> CreateGang(List<CardDefinition> inputCards) { return default; }
    public static GangReward CreateReward(List<CardDefinition> inputCards) { return default; }
}

public class GangReward { }

public enum ATTACK_TYPE { MELEE, SPLASH, MASS }

public class RewardPanel : MonoBehaviour
{
    public void ShowCurrency(CurrencyManager.CURRENCY_TYPE type, int amount) { }
    public void ShowXP(int amount) { }
    public void ShowDarkEssence(int amount) { }
    public void ShowCard(CardDefinition card) { }
    public void ShowToken(TokenDefinition token) { }
}
