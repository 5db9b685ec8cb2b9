/*
 * Show stores both callbacks, takes the option's cards and lists them as numbered lines. A tap by
 * index or a cancel closes the screen, then calls the matching callback once.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Lists the cards an option allows; a tap on one selects it, the cancel tap closes.
/// </summary>
public class CardSelectionScreen : MonoBehaviour
{
    public GameObject panel;
    public Text cardsText;

    private List<CardDefinition> cards = new List<CardDefinition>();
    private Action<CardDefinition> onSelected;
    private Action onCancel;

    public void Show(CardSelectionOption option, Action<CardDefinition> onSelected, Action onCancel)
    {
        this.onSelected = onSelected;
        this.onCancel = onCancel;
        cards = option.GetCards();

        string text = string.Empty;
        for (int i = 0; i < cards.Count; i++)
        {
            // The number written here is the index CardTapped expects, counting from 0.
            text += i + ": " + cards[i].Type + " lvl " + cards[i].Lvl + "\n";
        }
        cardsText.text = text;
        panel.SetActive(true);
    }

    public void CardTapped(int index)
    {
        // An index out of range only logs, and the screen stays open.
        if (index < 0 || index >= cards.Count)
        {
            Debug.LogWarning("CardSelectionScreen - no card at " + index);
            return;
        }
        // The callback and card are taken before Close clears them, so the callback runs on a
        // reset screen and may show it again with new cards.
        Action<CardDefinition> selected = onSelected;
        CardDefinition card = cards[index];
        Close();
        if (selected != null)
        {
            selected(card);
        }
    }

    public void CancelTapped()
    {
        Action cancel = onCancel;
        Close();
        if (cancel != null)
        {
            cancel();
        }
    }

    private void Close()
    {
        panel.SetActive(false);
        cards = new List<CardDefinition>();
        onSelected = null;
        onCancel = null;
    }
}
