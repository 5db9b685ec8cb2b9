/*
 * Shows a quest's star chest and lets it be claimed once. Refresh maps Opened and Claimed to the
 * button and the two state objects, and Tapped records the claim, applies the reward and redraws.
 */
using UnityEngine;
using UnityEngine.UI;

public class QuestChest : MonoBehaviour
{
    public AbstractStarChestReward reward;

    public Button chestButton;

    public GameObject openedGO;

    public GameObject claimedGO;

    public bool Opened { get; set; }

    public bool Claimed { get; set; }

    public int QuestNumber { get; set; }

    public void Refresh()
    {
        chestButton.interactable = Opened && !Claimed;

        openedGO.SetActive(Opened && !Claimed);
        claimedGO.SetActive(Claimed);
    }

    public void Tapped()
    {
        if (Opened && !Claimed)
        {
            // Claimed is set only after the update and reward calls, and a second tap then finds
            // it true and does nothing.
            PlayFabMaster.Instance.UpdateQuestChestClaimed(QuestNumber, true);
            reward.ApplyReward(true);
            Claimed = true;

            Refresh();
        }
    }
}
