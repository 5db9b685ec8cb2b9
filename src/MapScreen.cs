/*
 * Builds the campaign map from stored star data. Each quest button gets its number, star sum, open
 * state and current marker, and the star chest gets the star sum over every quest with a button. A
 * quest counts as done when none of its levels has zero stars.
 */
using UnityEngine;
using UnityEngine.UI;

public class MapScreen : MonoBehaviour {
    #region Variables：Public

    public GameObject panel;
    public BackgroundChanger backgroundChanger;
    public MapQuestButton[] questButtons;
    public StarChest starChest;

    #endregion


    #region Methods：Public

    public void Show() {
        backgroundChanger.Apply();

        // Button i is quest i+1. It opens when it is the first button or quest i is done, and it
        // is current when open but not yet done itself. For example, button 2 is quest 3 and opens
        // once quest 2 is done.
        for (int i = 0; i < questButtons.Length; i++) {
            questButtons[i].QuestNumber = i + 1;
            questButtons[i].Stars = GetQuestStarSum(i + 1);
            // AllStars is fixed at 45 for every quest.
            questButtons[i].AllStars = 45;
            questButtons[i].Opened = ((i == 0) ? true : AreAllQuestLevelsDone(i));
            questButtons[i].CurrentQuest = (questButtons[i].Opened && !AreAllQuestLevelsDone(i + 1));
            questButtons[i].Refresh();
        }

        starChest.Stars = GetStarSumOverall();
        starChest.Refresh();
        panel.SetActive(true);
    }

    public void Hide() {
        panel.SetActive(false);
    }

    #endregion

    #region Methods: Private

    private bool AreAllQuestLevelsDone(int quest) {
        int[] questProgress = PlayFabMaster.Instance.GetCampaignStars(quest);
        // An empty progress array counts as done, since no level has zero stars.
        for (int i = 0; i < questProgress.Length; i++) {
            if (questProgress[i] == 0)
                return false;
        }

        return true;
    }

    private int GetQuestStarSum(int quest) {
        int[] questProgress = PlayFabMaster.Instance.GetCampaignStars(quest);
        int starSum = 0;

        for (int i = 0; i < questProgress.Length; i++) {
            starSum += questProgress[i];
        }

        return starSum;
    }

    private int GetStarSumOverall() {
        int starSum = 0;

        for (int i = 0; i < questButtons.Length; i++) {
            starSum += GetQuestStarSum(i + 1);
        }

        return starSum;
    }


    #endregion
}
