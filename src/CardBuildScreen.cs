/*
 * Drives the card-build panel, a row of slots that mirror PlayerCards.Instance.CardBuild. Show
 * resets the dirty flag, turns edit mode off and waits for PlayFabMaster before filling the slots.
 * Slots set IsCardBuildDirty when the player edits them. Hide clears the slot previews, leaves
 * edit mode and saves only when that flag is set, so a build is saved at most once per visit.
 */
using UnityEngine;
using UnityEngine.UI;

public class CardBuildScreen : MonoBehaviour
{
    public GameObject panel;

    public GameObject editButton;
    public GameObject confirmButton;

    public CardBuildSlot[] slots;

    public bool IsCardBuildDirty { get; set; }

    public void Show()
    {
        IsCardBuildDirty = false;
        editButton.SetActive(true);
        confirmButton.SetActive(false);
        // The refresh runs as a callback once everything is loaded, so the panel can become
        // visible before its slots are filled.
        PlayFabMaster.Instance.CallAfterEverythingIsLoaded(RefreshSlots);
        panel.SetActive(true);
    }

    public void Hide()
    {
        panel.SetActive(false);
        ClearSlots();
        DisableEditSlots();
        SaveCardBuild();
    }

    private void RefreshSlots()
    {
        for (int i = 0; i < slots.Length; i++)
        {
            var slot = slots[i];
            // Slot index i maps to build entry i; with two cards in the build, slots 0 and 1 are
            // filled and slot 2 is empty because 2 <= 2.
            bool locked = PlayFabMaster.Instance.PlayerLevel < slot.playerLvlToUnlock;
            bool empty = PlayerCards.Instance.CardBuild.Count <= i;
            CardDefinition cardDef = null;

            if (!empty)
            {
                cardDef = PlayerCards.Instance.CardBuild[i];
            }

            slot.Refresh(i, locked, empty, cardDef);
        }
    }

    private void ClearSlots()
    {
        foreach (var slot in slots)
        {
            slot.Clear();
        }
    }

    public void EnableEditSlots()
    {
        editButton.SetActive(false);
        confirmButton.SetActive(true);
        foreach (var slot in slots)
        {
            slot.ShowEdit();
        }
    }

    public void DisableEditSlots()
    {
        editButton.SetActive(true);
        confirmButton.SetActive(false);
        foreach (var slot in slots)
        {
            slot.HideEdit();
        }
    }

    /// <summary>
    /// Slot edits call PlayerCards with autoSave false, so this is where pending changes are
    /// written; resetting the flag keeps a second call from saving again.
    /// </summary>
    public void SaveCardBuild()
    {
        if (IsCardBuildDirty)
        {
            PlayerCards.Instance.SaveCardBuildAndDeck();
            IsCardBuildDirty = false;
        }
    }
}
