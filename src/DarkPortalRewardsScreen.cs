/*
 * Grants and displays the rewards after a Dark Portal battle. Show resolves the rewards first and
 * only then activates the panel, so the texts are filled before it appears. ResolveRewards always
 * grants Dark Essence, then draws one of six reward kinds from a weighted table whose weights
 * depend on whether the battle was a rich herd, and calls the matching Reward method. Five of
 * those methods roll an amount, add it to the player's stored totals, show it on the shared reward
 * panel and write it into this screen's text; the token method instead adds a token to the bag and
 * shows it.
 */
using UnityEngine;
using UnityEngine.UI;
using BrivaVia;
using static BrivaVia.Skorepina;

public class DarkPortalRewardsScreen : MonoBehaviour {
    #region Variables：Private
    /// <summary>
    /// Reward kinds drawn in ResolveRewards; each one maps to exactly one Reward method.
    /// </summary>
    private enum DARK_PORTAL_REWARDS {
        XP,
        GOLD,
        GEMS,
        FOOD,
        TICKET,
        TOKEN
    }
    #endregion

    #region Variables：Public
    public GameObject panel;

    /// <summary>
    /// Dark Essence text is set on every resolve, since that reward is always granted; the other
    /// rewards sit under objects that are toggled on and off.
    /// </summary>
    public Text rewardText_DarkEssence;
    public GameObject rewardGO_XP;
    public Text rewardText_XP;
    public GameObject rewardGO_Gold;
    public Text rewardText_Gold;
    public GameObject rewardGO_Gems;
    public Text rewardText_Gems;
    public GameObject rewardGO_Food;
    public Text rewardText_Food;
    public GameObject rewardGO_Ticket;
    public Text rewardText_Ticket;
    /// <summary>
    /// The token slot has no text field; RewardToken only toggles this object and shows the token
    /// on the shared reward panel.
    /// </summary>
    public GameObject rewardGO_Token;

    #endregion

    #region Methods：Public
    public void Show() {
        ResolveRewards();
        panel.SetActive(true);
    }

    public void Hide() {
        panel.SetActive(false);
    }

    #endregion

    #region Methods：Private
    private void ResolveRewards() {
        // Read into a local first because Clear is called on the transporter at the end of this
        // method.
        bool isRichHerd = BattleTransporter.Instance.IsRichHerd;

        RewardDarkEssence(isRichHerd);

        // Weights per kind, rich/normal: XP 50/100, gold 100/100, gems 13/7, food 75/100, ticket
        // 75/50, token 7/1.4. The totals are 320 for a rich herd and 358.4 otherwise, so a rich
        // herd moves weight from XP and food toward gems, tickets and tokens.
        var reward = new WeightedRandom<DARK_PORTAL_REWARDS>();
        reward.AddWeight(DARK_PORTAL_REWARDS.XP, isRichHerd ? 50f : 100f);
        reward.AddWeight(DARK_PORTAL_REWARDS.GOLD, isRichHerd ? 100f : 100f);
        reward.AddWeight(DARK_PORTAL_REWARDS.GEMS, isRichHerd ? 13f : 7f);
        reward.AddWeight(DARK_PORTAL_REWARDS.FOOD, isRichHerd ? 75f : 100f);
        reward.AddWeight(DARK_PORTAL_REWARDS.TICKET, isRichHerd ? 75f : 50f);
        reward.AddWeight(DARK_PORTAL_REWARDS.TOKEN, isRichHerd ? 7f : 1.4f);

        switch (reward.Next()) {
            case DARK_PORTAL_REWARDS.XP:
                RewardXP(isRichHerd);
                break;
            case DARK_PORTAL_REWARDS.GOLD:
                RewardGold(isRichHerd);
                break;
            case DARK_PORTAL_REWARDS.GEMS:
                RewardGems(isRichHerd);
                break;
            case DARK_PORTAL_REWARDS.FOOD:
                RewardFood(isRichHerd);
                break;
            case DARK_PORTAL_REWARDS.TICKET:
                RewardTicket(isRichHerd);
                break;
            case DARK_PORTAL_REWARDS.TOKEN:
                RewardToken(isRichHerd);
                break;
            // The fallback grants the normal XP reward, so the player still receives something.
            default:
                Debug.Log("Shoud never happen. Unknown DARK_PORTAL_REWARDS");
                RewardXP(false);
                break;
        }

        // Cleared only after the reward is resolved, because IsRichHerd was read from it above.
        BattleTransporter.Instance.Clear();
    }

    private void RewardDarkEssence(bool isRichHerd) {
        int minAmount = isRichHerd ? 185 : 37;
        int maxAmount = isRichHerd ? 215 : 43;
        // Unity's integer Random.Range excludes the max, so a normal roll is 37 to 42 and a rich
        // roll is 185 to 214.
        int rewardAmount = Random.Range(minAmount, maxAmount);

        // The amount is cut so that the stored total stops at the forge threshold. For example,
        // with a threshold of 1000 and 980 stored, a roll of 40 becomes 20.
        if (PlayFabMaster.Instance.DarkEssences + rewardAmount > PlayFabMaster.Instance.DarkEssencesForForge) {
            rewardAmount = PlayFabMaster.Instance.DarkEssencesForForge - PlayFabMaster.Instance.DarkEssences;
        }

        PlayFabMaster.Instance.UpdateDarkEssences(PlayFabMaster.Instance.DarkEssences + rewardAmount);

        // The shared panel and this screen's text both show the cut amount, not the raw roll.
        ImmortalUI.Instance.rewardPanel.ShowDarkEssence(rewardAmount);

        rewardText_DarkEssence.text = Utils.GetFormatedAmount(rewardAmount);
    }

    /// <summary>
    /// Hides every reward object first, so only the XP object stays visible. The roll is 300 to
    /// 499, or 1500 to 2499 for a rich herd, and is added to the current Exp.
    /// </summary>
    private void RewardXP(bool isRichHerd) {
        HideAllRewards();
        rewardGO_XP.SetActive(true);

        int minAmount = isRichHerd ? 1500 : 300;
        int maxAmount = isRichHerd ? 2500 : 500;
        int rewardAmount = Random.Range(minAmount, maxAmount);

        PlayFabMaster.Instance.UpdateData_PlayerExp(PlayFabMaster.Instance.Exp + rewardAmount);

        ImmortalUI.Instance.rewardPanel.ShowXP(rewardAmount);

        rewardText_XP.text = Utils.GetFormatedAmount(rewardAmount);
    }

    /// <summary>
    /// Gold roll is 8000 to 11999, or 40000 to 59999 for a rich herd, and is added straight to the
    /// gold currency.
    /// </summary>
    private void RewardGold(bool isRichHerd) {
        HideAllRewards();
        rewardGO_Gold.SetActive(true);

        int minAmount = isRichHerd ? 40000 : 8000;
        int maxAmount = isRichHerd ? 60000 : 12000;
        int rewardAmount = Random.Range(minAmount, maxAmount);

        Currency.Gold.Amount += rewardAmount;

        ImmortalUI.Instance.rewardPanel.ShowCurrency(CurrencyManager.CURRENCY_TYPE.GOLD, rewardAmount);

        rewardText_Gold.text = Utils.GetFormatedAmount(rewardAmount);
    }

    /// <summary>
    /// Gem roll is 40 to 59, or 200 to 299 for a rich herd.
    /// </summary>
    private void RewardGems(bool isRichHerd) {
        HideAllRewards();
        rewardGO_Gems.SetActive(true);

        int minAmount = isRichHerd ? 200 : 40;
        int maxAmount = isRichHerd ? 300 : 60;
        int rewardAmount = Random.Range(minAmount, maxAmount);

        Currency.Gems.Amount += rewardAmount;

        ImmortalUI.Instance.rewardPanel.ShowCurrency(CurrencyManager.CURRENCY_TYPE.GEMS, rewardAmount);

        rewardText_Gems.text = Utils.GetFormatedAmount(rewardAmount);
    }

    /// <summary>
    /// Food roll is 1 to 2, or 8 to 11 for a rich herd, because the integer max is exclusive.
    /// </summary>
    private void RewardFood(bool isRichHerd) {
        HideAllRewards();
        rewardGO_Food.SetActive(true);

        int minAmount = isRichHerd ? 8 : 1;
        int maxAmount = isRichHerd ? 12 : 3;
        int rewardAmount = Random.Range(minAmount, maxAmount);

        Currency.Food.Amount += rewardAmount;

        ImmortalUI.Instance.rewardPanel.ShowCurrency(CurrencyManager.CURRENCY_TYPE.FOOD, rewardAmount);

        rewardText_Food.text = Utils.GetFormatedAmount(rewardAmount);
    }

    /// <summary>
    /// Ticket roll is 5 to 6, or 25 to 34 for a rich herd, and is added as ticket shreds.
    /// </summary>
    private void RewardTicket(bool isRichHerd) {
        HideAllRewards();
        rewardGO_Ticket.SetActive(true);

        int minAmount = isRichHerd ? 25 : 5;
        int maxAmount = isRichHerd ? 35 : 7;
        int rewardAmount = Random.Range(minAmount, maxAmount);

        Currency.TicketShreds.Amount += rewardAmount;

        ImmortalUI.Instance.rewardPanel.ShowCurrency(CurrencyManager.CURRENCY_TYPE.TICKET_SHREDS, rewardAmount);

        rewardText_Ticket.text = Utils.GetFormatedAmount(rewardAmount);
    }

    private void RewardToken(bool isRichHerd) {
        HideAllRewards();
        rewardGO_Token.SetActive(true);

        // The token set's pick is made first and may be replaced below by PUNCH_0 when
        // Random.value falls under 0.1.
        Google2u.Tokens.rowIds tokenRowID =
            TokenFactory.Instance.tokenSet.GetRandomToken(0);

        if (Random.value < 0.1f) {
            tokenRowID = Google2u.Tokens.rowIds.PUNCH_0; // 10% chance to get Punch
        }

        Google2u.TokensRow tokenRow = Google2u.Tokens.Instance.GetRow(tokenRowID);
        // The row's type and level build the one token definition that is bagged, logged and
        // shown.
        TokenDefinition token = TokenDefinition.FromData(tokenRow._Type, tokenRow._Lvl);

        PlayerTokens.Instance.AddTokenInBag(token, true);
        WorldLoggerDWL.Instance.Log_TokenGotFromDarkPortal(token);

        ImmortalUI.Instance.rewardPanel.ShowToken(token);
    }

    /// <summary>
    /// Called at the start of each non-essence reward, so exactly one reward object is visible
    /// after a resolve.
    /// </summary>
    private void HideAllRewards() {
        rewardGO_XP.SetActive(false);
        rewardGO_Gold.SetActive(false);
        rewardGO_Gems.SetActive(false);
        rewardGO_Food.SetActive(false);
        rewardGO_Ticket.SetActive(false);
        rewardGO_Token.SetActive(false);
    }

    #endregion
}
