using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Which of the player's cards the card selection screen offers.
/// </summary>
public class CardSelectionOption
{
    // Build cards are offered besides the deck's.
    public bool IncludeBuild { get; private set; }
    // Copies of one card are offered once.
    public bool OneOfEachCard { get; private set; }

    public static CardSelectionOption CardDisenchant(bool includeBuild, bool oneOfEachCard)
    {
        return new CardSelectionOption { IncludeBuild = includeBuild, OneOfEachCard = oneOfEachCard };
    }

    public static CardSelectionOption DeckOnlyDefaultAll()
    {
        return new CardSelectionOption();
    }

    public List<CardDefinition> GetCards()
    {
        List<CardDefinition> cards = new List<CardDefinition>(PlayerCards.Instance.CardDeck);
        if (IncludeBuild)
        {
            cards.AddRange(PlayerCards.Instance.CardBuild);
        }
        if (OneOfEachCard)
        {
            cards = cards.Distinct().ToList();
        }
        return cards;
    }
}
