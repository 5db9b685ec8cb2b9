using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The player's cards: the deck (owned cards not in the build) and the build (the cards taken to
/// battle, in slot order). Read from PlayFabMaster's deck and build strings once everything is
/// loaded; written back as text through PlayFabMaster to its data saver.
/// </summary>
public class PlayerCards
{
    private static PlayerCards instance;
    private readonly PlayFabMaster master;

    public static PlayerCards Instance
    {
        get
        {
            // One collection per PlayFabMaster, so a new boot reads its own player's data.
            if (instance == null || instance.master != PlayFabMaster.Instance)
                instance = new PlayerCards();
            return instance;
        }
    }

    private PlayerCards()
    {
        CardDeck = new List<CardDefinition>();
        CardBuild = new List<CardDefinition>();
        master = PlayFabMaster.Instance;
        master.CallAfterEverythingIsLoaded(Load);
    }

    public List<CardDefinition> CardDeck { get; private set; }
    public List<CardDefinition> CardBuild { get; private set; }

    private void Load()
    {
        CardDeck = CardDefinition.ListFromString(master.CardDeckString);
        CardBuild = CardDefinition.ListFromString(master.CardBuildString);
    }

    public void SaveCardBuildAndDeck()
    {
        master.UpdateCardDeckString(CardDefinition.ListToString(CardDeck));
        master.UpdateCardBuildString(CardDefinition.ListToString(CardBuild));
    }

    public void AddCardToDeck(CardDefinition card, bool autoSave)
    {
        CardDeck.Add(card);
        if (autoSave)
            SaveCardBuildAndDeck();
    }

    public void AddCardsToDeck(List<CardDefinition> cards, bool autoSave)
    {
        CardDeck.AddRange(cards);
        if (autoSave)
            SaveCardBuildAndDeck();
    }

    /// <summary>
    /// Removes one copy from the deck for each card given.
    /// </summary>
    public void RemoveCardsFromDeck(List<CardDefinition> cards, bool autoSave)
    {
        foreach (CardDefinition card in cards)
        {
            CardDeck.Remove(card);
        }
        if (autoSave)
            SaveCardBuildAndDeck();
    }

    /// <summary>
    /// The card takes the slot's place in the build; past the build's end it goes last. A card
    /// not in the deck is not moved.
    /// </summary>
    public void MoveCardFromDeckToBuild(CardDefinition card, int slotIndex, bool autoSave)
    {
        if (CardDeck.Remove(card))
            CardBuild.Insert(Mathf.Min(slotIndex, CardBuild.Count), card);
        if (autoSave)
            SaveCardBuildAndDeck();
    }

    public void MoveCardFromBuildToDeck(CardDefinition card, bool autoSave)
    {
        if (CardBuild.Remove(card))
            CardDeck.Add(card);
        if (autoSave)
            SaveCardBuildAndDeck();
    }
}
