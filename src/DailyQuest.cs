/*
 * Shows one daily quest's rewards, progress and claim state, with completion taken from the stat's
 * Daily count against dailyGoal. Refresh switches between the complete/incomplete and
 * claimed/unclaimed objects. ClaimTapped grants ticket shreds and XP, marks the quest claimed,
 * redraws and raises QuestClaimed. A NewDayStarted subscription made in Start clears the claimed
 * flag each day, and OnDestroy removes it.
 */
using BrivaVia;
using static BrivaVia.CurrencyManager;
using UnityEngine;
using UnityEngine.UI;

public class DailyQuest : MonoBehaviour
{
    public int rewardShreds = 2;
    public int rewardXP = 1000;
    public int dailyGoal = 5;
    public Text rewardShredsText;
    public Text rewardXPText;
    public Text progressText;
    public RuntimeStat stat;

    public GameObject incompleteGO;
    public GameObject completeGO;

    public GameObject unclaimedGO;
    public GameObject claimedGO;

    private bool claimed;


    public event System.Action QuestClaimed;

    public bool Claimed
    {
        get { return claimed; }
        set {claimed = value; }
    }

    public bool Complete
    {
        get
        {
            // Reaching the goal exactly counts as complete: Daily 5 with goal 5 gives true, and
            // Daily 7 stays true.
            return stat.GetStat().Daily >= dailyGoal;
        }
    }

    void Start()
    {
        PlayFabMaster.Instance.NewDayStarted += NewDayStarted;
    }

    void OnDestroy()
    {
        // Unsubscribing is skipped when the master instance is already gone, so teardown order
        // does not matter.
        if (PlayFabMaster.Instance != null)
        {
            PlayFabMaster.Instance.NewDayStarted -= NewDayStarted;
        }
    }

    private void NewDayStarted()
    {
        // Claimed resets each new day; DailyQuestsScreen restores it from the saved claims.
        Claimed = false;
    }

    public void Refresh()
    {

        // Reward texts are rewritten on every refresh, whatever the quest state.
        rewardShredsText.text = "" + rewardShreds;

        rewardXPText.text = "" + rewardXP;

        if (Complete)
        {
            completeGO.SetActive(true);
            incompleteGO.SetActive(false);

            if (Claimed)
            {
                claimedGO.SetActive(true);
                unclaimedGO.SetActive(false);
            }
            else
            {
                claimedGO.SetActive(false);
                unclaimedGO.SetActive(true);
            }
        }
        else
        {
            completeGO.SetActive(false);
            incompleteGO.SetActive(true);

            // Progress text is only written in the incomplete branch; Daily 3 with goal 5 shows
            // "3/5".
            progressText.text = Mathf.Min(stat.GetStat().Daily, dailyGoal) + "/" + dailyGoal;
        }
    }

    public void ClaimTapped()
    {
        // The Claimed check means a second tap grants nothing until a new day resets the flag.
        if (!Claimed && stat.GetStat().Daily >= dailyGoal)
        {
            AudioMaster.Instance.PlayCashManipulation();
            Skorepina.Currency.TicketShreds.Amount += rewardShreds;

            PlayFabMaster.Instance.UpdateData_PlayerExp(PlayFabMaster.Instance.Exp + rewardXP);

            ImmortalUI.Instance.rewardPanel.ShowCurrency(CURRENCY_TYPE.TICKET_SHREDS, rewardShreds);
            ImmortalUI.Instance.rewardPanel.ShowXP(rewardXP);

            // Claimed is set before Refresh so the redraw shows the claimed object and hides the
            // claim button object.
            Claimed = true;
            Refresh();

            if (QuestClaimed != null)
            {
                QuestClaimed.Invoke();
            }
        }
    }

    public void OnLocalization()
    {
        if (string.IsNullOrEmpty(I2.Loc.Localize.MainTranslation))
        {
            return;
        }

        // Replaces the {COUNT} placeholder in the current translation with dailyGoal, so a goal of
        // 5 puts 5 in its place; a null or empty translation returns early.
        I2.Loc.Localize.MainTranslation = I2.Loc.Localize.MainTranslation.Replace("{COUNT}", "" + dailyGoal);
    }
}
