using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows the daily quests; which of them were claimed today is kept in the player's
/// ClaimedDailyQuests (quest indices).
/// </summary>
public class DailyQuestsScreen : MonoBehaviour
{
    public GameObject panel;
    public DailyQuest[] quests;
    public int shredsExchangeAmount = 10;

    void Start()
    {
        foreach (DailyQuest quest in quests)
        {
            quest.QuestClaimed += SaveClaimed;
        }
        PlayFabMaster.Instance.NewDayStarted += NewDayStarted;
    }

    void OnDestroy()
    {
        if (PlayFabMaster.Instance != null)
        {
            PlayFabMaster.Instance.NewDayStarted -= NewDayStarted;
        }
    }

    public void Show()
    {
        int[] claimed = PlayFabMaster.Instance.ClaimedDailyQuests;
        for (int i = 0; i < quests.Length; i++)
        {
            quests[i].Claimed = System.Array.IndexOf(claimed, i) >= 0;
            quests[i].Refresh();
        }
        panel.SetActive(true);
    }

    public void Hide()
    {
        panel.SetActive(false);
    }

    private void SaveClaimed()
    {
        List<int> claimed = new List<int>();
        for (int i = 0; i < quests.Length; i++)
        {
            if (quests[i].Claimed)
            {
                claimed.Add(i);
            }
        }
        PlayFabMaster.Instance.UpdateClaimedDailyQuests(claimed.ToArray());
    }

    // PlayFabMaster has cleared the claims; an open screen shows them claimable again.
    private void NewDayStarted()
    {
        if (panel.activeSelf)
        {
            Show();
        }
    }
}
