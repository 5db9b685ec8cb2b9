using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class CampaignQuestScreen : MonoBehaviour {
    // The campaign level whose battle is under way (quest 0: none); kept across the scene loads.
    public static int FoughtQuest;
    private static int FoughtLevel;

    public GameObject panel;
    public int questNumber;
    public QuestLevelButton[] levelButtons;
    public QuestChest questChest;

    void Start() {
        foreach (QuestLevelButton button in levelButtons)
            button.TappedEvent += LevelTapped;
    }

    public void Show() {
        if (FoughtQuest == questNumber && BattleTransporter.Instance.BattleFoughtCurrently)
            ResolveBattle();

        int[] stars = PlayFabMaster.Instance.GetCampaignStars(questNumber);
        for (int i = 0; i < levelButtons.Length; i++) {
            QuestLevelButton button = levelButtons[i];
            button.QuestNumber = questNumber;
            button.LevelNumber = i + 1;
            button.Stars = stars[i];
            // A level opens once the one before has a star; the current level is open and starless.
            button.Opened = i == 0 || stars[i - 1] > 0;
            button.CurrentLevel = button.Opened && stars[i] == 0;
            button.Refresh();
        }

        questChest.QuestNumber = questNumber;
        questChest.Opened = Array.IndexOf(stars, 0) < 0;
        questChest.Claimed = PlayFabMaster.Instance.QuestChestsClaimed[questNumber - 1];
        questChest.Refresh();
        panel.SetActive(true);
    }

    public void Hide() {
        panel.SetActive(false);
    }

    private void LevelTapped(QuestLevelButton button) {
        BattleTransporter.Instance.Clear();
        BattleTransporter.Instance.PlayerBuild = new List<CardDefinition>(PlayerCards.Instance.CardBuild);
        BattleTransporter.Instance.EnemyBuild = button.enemyDeck.GetCards();
        BattleTransporter.Instance.ReturnSceneName = "SinglePlayer";
        FoughtQuest = questNumber;
        FoughtLevel = button.LevelNumber;
        SceneManager.LoadScene("Battle");
    }

    private void ResolveBattle() {
        if (BattleTransporter.Instance.BattleWon) {
            int[] stars = (int[])PlayFabMaster.Instance.GetCampaignStars(questNumber).Clone();
            PlayFabDataSaver saver = PlayFabMaster.Instance.GetComponent<PlayFabDataSaver>();
            // No card lost gives 3 stars, one lost 2, more 1; a level keeps its best.
            int won = Mathf.Clamp(3 - BattleTransporter.Instance.PlayerCardsKilled, 1, 3);
            // A level's first win is the furthest the player has come.
            if (stars[FoughtLevel - 1] == 0)
                saver.UpdateStatisticsLatestCampaignLevel(questNumber, FoughtLevel);
            if (won > stars[FoughtLevel - 1]) {
                stars[FoughtLevel - 1] = won;
                saver.UpdateCampaignStars(questNumber, stars);
            }
        }
        FoughtQuest = 0;
        BattleTransporter.Instance.Clear();
    }
}
