/*
 * Shows one build slot as locked, empty or holding a card preview made by CardFactory. In edit
 * mode it lets the player add, swap or remove that slot's card. Each change goes to PlayerCards
 * without saving and marks the build screen dirty, so saving waits until the screen is hidden.
 * OnLocalization writes the slot's unlock level into the {LVL} placeholder of the localized text.
 */
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

public class CardBuildSlot : MonoBehaviour
{
    public Button button;
    public GameObject lockedGO;
    public GameObject unlockedGO;

    public GameObject emptyGO;
    public GameObject filledGO;
    public Transform cardHolder;

    public int playerLvlToUnlock;

    public GameObject editSlotGO;
    public GameObject removeCardGO;

    public bool canBeRemoved = true;

    private bool locked;
    private bool empty;

    private CardDefinition cardDef;

    private CardPreview card;

    private int slotIndex;

    public void Refresh(int slotIndex, bool locked, bool empty, CardDefinition cardDef)
    {
        this.slotIndex = slotIndex;
        this.locked = locked;
        this.empty = empty;
        this.cardDef = cardDef;

        if (locked)
        {
            lockedGO.SetActive(true);
            unlockedGO.SetActive(false);
            button.interactable = false;
        }
        else
        {
            lockedGO.SetActive(false);
            unlockedGO.SetActive(true);

            if (empty)
            {
                emptyGO.SetActive(true);
                filledGO.SetActive(false);
                // Only an unlocked empty slot leaves the button interactable; locked slots and
                // slots holding a card turn it off.
                button.interactable = true;
            }
            else
            {
                SetCard(cardDef);
            }
        }
    }

    public void Clear()
    {
        cardDef = null;
        empty = true;

        if (card != null)
        {
            CardFactory.Instance.DestroyCard(card.gameObject);
            card = null;
        }
    }

    public void ShowEdit()
    {
        // Edit controls appear only on unlocked slots that hold a card; canBeRemoved further hides
        // the remove control.
        if (!locked && !empty)
        {
            editSlotGO.SetActive(true);
            removeCardGO.SetActive(canBeRemoved);
        }
    }

    public void HideEdit()
    {
        editSlotGO.SetActive(false);
        removeCardGO.SetActive(false);
    }

    public void AddCardTapped()
    {
        ImmortalUI.Instance.cardSelectionScreen.Show(CardSelectionOption.DeckOnlyDefaultAll(), AddCardToBuild, null);
        // The flag is set as soon as the selection screen opens, before the player picks any card.
        MMManager.Instance.Gui.cardBuildScreen.IsCardBuildDirty = true;
    }

    public void EditCardTapped()
    {
        ImmortalUI.Instance.cardSelectionScreen.Show(CardSelectionOption.DeckOnlyDefaultAll(),
            SwapCardFromDeck, null);
        MMManager.Instance.Gui.cardBuildScreen.IsCardBuildDirty = true;
    }

    public void RemoveCardTapped()
    {
        if (cardDef != null)
        {
            RemoveCardFromBuild(cardDef);
            MMManager.Instance.Gui.cardBuildScreen.IsCardBuildDirty = true;
        }
    }

    private void SetCard(CardDefinition cd)
    {
        // Clear destroys any existing preview first, so replacing a card never leaves two previews
        // in cardHolder.
        Clear();

        empty = false;
        button.interactable = false;

        emptyGO.SetActive(false);
        filledGO.SetActive(true);

        cardDef = cd;
        card = CardFactory.Instance.CreateCard(cardDef, cardHolder);
    }

    private void AddCardToBuild(CardDefinition cd)
    {
        PlayerCards.Instance.MoveCardFromDeckToBuild(cd, slotIndex, autoSave: false);
        SetCard(cd);
    }

    private void SwapCardFromDeck(CardDefinition cd)
    {
        // The current card goes back to the deck before the new one is placed at this slot's
        // index.
        PlayerCards.Instance.MoveCardFromBuildToDeck(cardDef, autoSave: false);
        PlayerCards.Instance.MoveCardFromDeckToBuild(cd, slotIndex, autoSave: false);
        SetCard(cd);
    }

    private void RemoveCardFromBuild(CardDefinition cd)
    {
        PlayerCards.Instance.MoveCardFromBuildToDeck(cd, autoSave: false);
        // Clear resets only the data and the preview; Refresh shows the slot empty and tappable.
        Clear();
        Refresh(slotIndex, locked, true, null);
        HideEdit();
    }

    public void OnLocalization()
    {
        if (string.IsNullOrEmpty(Localize.MainTranslation))
        {
            return;
        }

        // With playerLvlToUnlock of 5, a translation such as "Level {LVL}" becomes "Level 5".
        Localize.MainTranslation =
            Localize.MainTranslation.Replace("{LVL}", string.Empty + playerLvlToUnlock);
    }
}
