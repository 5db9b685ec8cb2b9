/*
 * Turns copies of one card from the player's deck into dust. Show builds a map from card to copy
 * count. Picking a card on the selection screen calls CardSelected, which fills the slot and
 * starts the amount at every copy held. More and Less then move the amount between 1 and that
 * count, while RefreshCardsAmount shows the projected dust. DisenchantTapped removes that many
 * matching cards, pays price times removed count, clears the view and rebuilds the map from the
 * updated deck.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static BrivaVia.CurrencyManager;
using BrivaVia;

public class DisenchantmentChamber : MonoBehaviour
{
    public GameObject panel;
    public Text dustAmountText;
    public DisenchantmentSlot slot;
    public Text cardsCountText;
    public ParticleSystem disenchantmentParticles;
    public Button moreCardsButton;
    public Button lessCardsButton;

    /// <summary>
    /// Copy count per card; CardSelected looks up the chosen card here, so the map must hold it or
    /// the indexer throws KeyNotFoundException.
    /// </summary>
    private Dictionary<CardDefinition, int> groupedCards;

    /// <summary>
    /// Copies held of the selected card; both amounts are zero while no card is selected.
    /// </summary>
    private int maxCardsAmount;
    private int currentCardsAmount;

    public void Show()
    {
        groupedCards = GroupCardDefinitions(PlayerCards.Instance.CardDeck);
        Clear();
        panel.SetActive(true);
    }

    public void Hide()
    {
        Clear();
        panel.SetActive(false);
    }

    /// <summary>
    /// Counts by the dictionary's key equality: a deck of [A, B, A] gives A→2 and B→1.
    /// </summary>
    private Dictionary<CardDefinition, int> GroupCardDefinitions(List<CardDefinition> cards)
    {
        Dictionary<CardDefinition, int> groupedCards = new Dictionary<CardDefinition, int>();

        foreach (CardDefinition card in cards)
        {
            if (groupedCards.ContainsKey(card))
            {
                groupedCards[card] += 1;
            }
            else
            {
                groupedCards.Add(card, 1);
            }
        }

        return groupedCards;
    }

    /// <summary>
    /// Empties the slot, zeroes both amounts and disables both buttons until a card is chosen.
    /// </summary>
    private void Clear()
    {
        slot.Refresh(null);

        dustAmountText.text = "0";
        cardsCountText.text = string.Empty;

        moreCardsButton.interactable = false;
        lessCardsButton.interactable = false;

        maxCardsAmount = 0;
        currentCardsAmount = 0;
    }

    public void ChooseCardTapped()
    {
        ImmortalUI.Instance.cardSelectionScreen.Show(CardSelectionOption.CardDisenchant(false, true), CardSelected, null);
    }

    public void CardSelectionCancelTapped()
    {
        Clear();
    }

    public void DisenchantTapped()
    {
        if (slot.Definition != null)
        {
            List<CardDefinition> cardsToRemove = new List<CardDefinition>();

            // Takes the first currentCardsAmount deck cards equal to the slot's card; with 3
            // copies held and an amount of 2, the first two matches are removed.
            foreach (CardDefinition card in PlayerCards.Instance.CardDeck)
            {
                if (cardsToRemove.Count < currentCardsAmount && card.Equals(slot.Definition))
                {
                    cardsToRemove.Add(card);
                }
            }
            PlayerCards.Instance.RemoveCardsFromDeck(cardsToRemove, true);

            // Pays for the cards actually collected; a price of 50 with 2 removed gives 100 dust.
            int dustReward = GetDisenchantPrice(slot.Definition) * cardsToRemove.Count;
            Skorepina.Currency.Dust.Amount += dustReward;
            ImmortalUI.Instance.rewardPanel.ShowCurrency(CURRENCY_TYPE.DUST, dustReward);

            disenchantmentParticles.Play();

            Clear();

            // Regrouping after removal makes the next selection's maximum reflect the copies left.
            groupedCards = GroupCardDefinitions(PlayerCards.Instance.CardDeck);
        }
    }

    public void MoreCardsTapped()
    {
        if (currentCardsAmount < maxCardsAmount)
        {
            currentCardsAmount++;
            RefreshCardsAmount();
        }
    }

    public void LessCardsTapped()
    {
        // The amount never drops below 1 once a card is chosen.
        if (currentCardsAmount > 1)
        {
            currentCardsAmount--;
            RefreshCardsAmount();
        }
    }

    private void CardSelected(CardDefinition cd)
    {
        slot.Refresh(cd);
        maxCardsAmount = groupedCards[cd];
        currentCardsAmount = maxCardsAmount;
        RefreshCardsAmount();
    }

    private int GetDisenchantPrice(CardDefinition cd)
    {
        Google2u.CardsRow data = CardDefinition.GetCardRow(cd);
        return data._DisenchantPrice;
    }

    private void RefreshCardsAmount()
    {
        if (slot.Definition != null)
        {
            // Previews the payout, for example a price of 50 with 3 cards shows 150 after
            // formatting.
            dustAmountText.text = Skorepina.Utils.GetFormatedAmount(GetDisenchantPrice(slot.Definition) * currentCardsAmount);

            cardsCountText.text = currentCardsAmount + "x";

            // Each button is disabled at the bound that its tap handler refuses.
            moreCardsButton.interactable = currentCardsAmount < maxCardsAmount;
            lessCardsButton.interactable = currentCardsAmount > 1;
        }
    }
}
