/*
 * Drives the bounty hunter screen. Show first settles any battle just returned from through
 * BattleTransporter, then fills the title and defeated-count texts, subscribes RefreshButton to
 * food changes and refreshes the leaderboard. Tapping find pays the food price asynchronously, and
 * a successful payment opens gangPanel with a generated gang and reward. A won battle adds one
 * defeated gang, logs title milestones and, with a 25% roll and a ready ad, offers doubled rewards
 * through rewardDobler. The branches here end in GrantRewards or Clear, both of which empty the
 * transporter.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.Analytics;

using I2.Loc;

using BrivaVia;

using CodeStage.AntiCheat.ObscuredTypes;

public class BountyHunterScreen : MonoBehaviour
{
	// REFERENCES AND SETTINGS /////////
	
	public GameObject panel;
	public GangPanel gangPanel;
	public BountyHunterLeaderboard leaderboard;
	public RewardDobler rewardDobler;
	
	public Text titleText;
	public Text gangDefeatedText;
	public Text priceText;
	public Button findGangButton;
	
	/// <summary>
	/// Base food cost of a search. GetFoodPrice scales it by the blessing multiplier and rounds it;
	/// for example, a multiplier of 0.8 gives 12.
	/// </summary>
	ObscuredInt foodPrice = 15;
	
	/// <summary>
	/// Compared with Random.value using &lt;=, so roughly one won battle in four offers doubling,
	/// and only if an ad is also ready.
	/// </summary>
	float DOUBLE_REWARD_PROBABILITY = 0.25f;
	///////////////////////////////////

	
	// STATE MACHINE ///////////////////////////////////////////////////////////////////////////////
	public void Show()
    {
		// Resolving first means a win just counted is already included in the title and count set
		// below.
		if (BattleTransporter.Instance.BattleFoughtCurrently)
			ResolveBattle();

		titleText.text = GetTitle(Skorepina.Stats.gangsDefeated.Overall);
		gangDefeatedText.text = Skorepina.Utils.GetFormatedAmount(Skorepina.Stats.gangsDefeated.Overall);
		
		RefreshButton();
		// Paired with the removal in Hide and OnDestroy, so the button re-evaluates whenever the
		// food amount changes while the screen is shown.
		Skorepina.Currency.Food.CurrencyChanged += RefreshButton;
		
		leaderboard.Refresh();
		
		panel.SetActive(true);
    }

    public void Hide()
    {
		Skorepina.Currency.Food.CurrencyChanged -= RefreshButton;
			
        panel.SetActive(false);
    }

	void OnDestroy()
	{
		// These null checks let the handler be removed even when the currency objects are already
		// gone during teardown.
		if(Skorepina.Currency != null)
			if(Skorepina.Currency.Food != null)
				Skorepina.Currency.Food.CurrencyChanged -= RefreshButton;
	}

	int GetFoodPrice()
	{
		return Mathf.RoundToInt( foodPrice * BlessingsManager.Instance.Blessing_BHEntryMult );
	}
	
	void RefreshButton ()
	{
		// Equality counts as enough, so holding exactly the price enables the button.
		findGangButton.interactable = Skorepina.Currency.Food.Amount >= GetFoodPrice();
		priceText.text = "" + GetFoodPrice();
	}
	
	/// <summary>
	/// Thresholds are strict greater-than checks tried from the highest down. For example, 5 gives
	/// Title_1, 6 gives Title_2 and 30001 gives Title_15.
	/// </summary>
	string GetTitle(int gangsDefeated)
	{
		if (gangsDefeated > 30000)
			return ScriptLocalization.SP_BountyHunter_Titles.Title_15;

		if (gangsDefeated > 25000)
			return ScriptLocalization.SP_BountyHunter_Titles.Title_14;
		
		if (gangsDefeated > 20000)
			return ScriptLocalization.SP_BountyHunter_Titles.Title_13;
		
		if (gangsDefeated > 15000)
			return ScriptLocalization.SP_BountyHunter_Titles.Title_12;
		
		if (gangsDefeated > 10000)
			return ScriptLocalization.SP_BountyHunter_Titles.Title_11;
		
		if (gangsDefeated > 7500)
			return ScriptLocalization.SP_BountyHunter_Titles.Title_10;
		
		if (gangsDefeated > 5000)
			return ScriptLocalization.SP_BountyHunter_Titles.Title_9;
		
		if (gangsDefeated > 3000)
			return ScriptLocalization.SP_BountyHunter_Titles.Title_8;
		
		if (gangsDefeated > 2000)
			return ScriptLocalization.SP_BountyHunter_Titles.Title_7;
		
		if (gangsDefeated > 1000)
			return ScriptLocalization.SP_BountyHunter_Titles.Title_6;
		
		if (gangsDefeated > 500)
			return ScriptLocalization.SP_BountyHunter_Titles.Title_5;
		
		if (gangsDefeated > 100)
			return ScriptLocalization.SP_BountyHunter_Titles.Title_4;
		
		if (gangsDefeated > 20)
			return ScriptLocalization.SP_BountyHunter_Titles.Title_3;
		
		if (gangsDefeated > 5)
			return ScriptLocalization.SP_BountyHunter_Titles.Title_2;

		return ScriptLocalization.SP_BountyHunter_Titles.Title_1;
	}
	
	/// <summary>
	/// Logs only at the exact count one past a threshold, the first count at which GetTitle returns
	/// that title. Because the count rises by one per win, each milestone is reached once. Counts 6
	/// and 21 have no entry, so Title_2 and Title_3 are never logged.
	/// </summary>
	void ResolveTitleWorldLogging(int gangsDefeated)
	{
		if (gangsDefeated == 30001)
			WorldLoggerDWL.Instance.Log_GotNewBountyHunterTitle("God Hunter");
		else if (gangsDefeated == 25001)
			WorldLoggerDWL.Instance.Log_GotNewBountyHunterTitle("Heaven Hunter");
		else if (gangsDefeated == 20001)
			WorldLoggerDWL.Instance.Log_GotNewBountyHunterTitle("Hercules");
		else if (gangsDefeated == 15001)
			WorldLoggerDWL.Instance.Log_GotNewBountyHunterTitle("Godly Hunter");
		else if (gangsDefeated == 10001)
			WorldLoggerDWL.Instance.Log_GotNewBountyHunterTitle("Hell Hunter");
		else if (gangsDefeated == 7501)
			WorldLoggerDWL.Instance.Log_GotNewBountyHunterTitle("Nightmare Hunter");
		else if (gangsDefeated == 5001)
			WorldLoggerDWL.Instance.Log_GotNewBountyHunterTitle("Grandmaster Hunter");
		else if (gangsDefeated == 3001)
			WorldLoggerDWL.Instance.Log_GotNewBountyHunterTitle("Master Hunter");
		else if (gangsDefeated == 2001)
			WorldLoggerDWL.Instance.Log_GotNewBountyHunterTitle("Hardcore Hunter");
		else if (gangsDefeated == 1001)
			WorldLoggerDWL.Instance.Log_GotNewBountyHunterTitle("Bounty Hunter");
		else if (gangsDefeated == 501)
			WorldLoggerDWL.Instance.Log_GotNewBountyHunterTitle("Sheriff");
		else if (gangsDefeated == 101)
			WorldLoggerDWL.Instance.Log_GotNewBountyHunterTitle("Vice");
	}
		

	// USER EVENTS /////////////////////////////////////////////////////////////////////////////////
	
	public void FindGangTapped()
	{
		
		// Repeats the RefreshButton test so a tap does nothing when food is short.
		if(Skorepina.Currency.Food.Amount >= GetFoodPrice())
		{
			// 1) deactivate button
			findGangButton.interactable = false;
			
			// 2) sound
			AudioMaster.Instance.PlayCashManipulation();
			
			// 3) Pay for search - the result is resolved in the callback
			Skorepina.Currency.Food.SubtractCurrency(GetFoodPrice(), FindGangPaid);
		}
	}
	
	/// <summary>
	/// Callback from SubtractCurrency. When paid is false, no gang is shown, but the button is
	/// still refreshed against the current food amount.
	/// </summary>
	void FindGangPaid(bool paid)
	{
		if (paid)
		{
			Analytics.CustomEvent("BountyHunter.FindGang", new System.Collections.Generic.Dictionary<string, object>());
			
			// Both the gang and its reward are generated from the player's current CardBuild.
			gangPanel.Show ( GangAlgorithm.CreateGang(PlayerCards.Instance.CardBuild), GangAlgorithm.CreateReward(PlayerCards.Instance.CardBuild) );
		}
		
		RefreshButton();
	}

	// MISC ////////////////////////////////////////////////////////////////////////////////////////

	void ResolveBattle ()
	{
        if(BattleTransporter.Instance.BattleFoughtCurrently)
        {
            // Only the analytics event is skipped when the cheater flag is set; rewards below are
            // still granted.
            if (!PlayFabMaster.Instance.CheaterFlag)
            {
                string eventName = BattleTransporter.Instance.BattleWon ? "BHWon" : "BHLost";
            
                Analytics.CustomEvent(eventName, new System.Collections.Generic.Dictionary<string, object>()
                {
                    {"ExtraGems", BattleTransporter.Instance.ExtraGemsSpentInBattle},
                    {"ExtraAds", BattleTransporter.Instance.ExtraAdsViewedInBattle},
                });
            }
            
			// if won - reward player and evaluate reward dobling
            if (BattleTransporter.Instance.BattleWon)
			{
				// The increment comes before logging so ResolveTitleWorldLogging sees the new
				// total; going from 100 to 101 logs "Vice".
				Skorepina.Stats.gangsDefeated.Add(1);
				
				ResolveTitleWorldLogging( Skorepina.Stats.gangsDefeated.Overall );
				
				// Because && short-circuits, ad readiness is only checked when the roll succeeds.
				if ( UnityEngine.Random.value <= DOUBLE_REWARD_PROBABILITY && UnityAdsManager.Instance.IsAdReady())
				{
					// Nothing is granted here. The reward values are only displayed, and
					// DoubleRewardChosen decides between single and double.
					rewardDobler.Show(BattleTransporter.Instance.RewardGold,
									  BattleTransporter.Instance.RewardGems,
									  BattleTransporter.Instance.RewardDust,
									  BattleTransporter.Instance.RewardXP, 
									  DoubleRewardChosen);
				}
				else
				{
					GrantRewards(false);
				}
			}
            // if lost - clear the transporter
			else
			{
				BattleTransporter.Instance.Clear ();
			}
        }
	}
	
	void DoubleRewardChosen (bool doubleChosen)
	{
		if (doubleChosen)
		{
			// Readiness is checked again because the ad may have become unavailable between the
			// offer and the choice.
			if (UnityAdsManager.Instance.IsAdReady())
			{
				UnityAdsManager.Instance.ShowAd( AdWatched );
			}
			else
			{
				Debug.Log("BountyHunter - DoubleRewardChosen - Ad is not ready");
				GrantRewards (false);
			}
		}
		else
		{
			GrantRewards (false);
		}
	}
	
	void AdWatched(ShowResult result)
	{
		// Only a finished ad doubles the rewards; any other result still grants the single
		// amounts.
		if(result == ShowResult.Finished)
		{
			GrantRewards(true);
		}
		else
		{
			GrantRewards(false);
		}
	}
	
	void GrantRewards (bool doubleRewards)
	{
        // The multiplier applies to gold, dust, gems and XP only. Tokens and cards are always
        // granted at their base counts. For example, 50 gold with doubling gives 100.
        int mul = doubleRewards ? 2 : 1;

        if(BattleTransporter.Instance.RewardGold > 0)
        {
            Skorepina.Currency.Gold.Amount += BattleTransporter.Instance.RewardGold * mul;
            ImmortalUI.Instance.rewardPanel.ShowCurrency(CurrencyManager.CURRENCY_TYPE.GOLD, BattleTransporter.Instance.RewardGold * mul);
        }

        if (BattleTransporter.Instance.RewardDust > 0)
        {
            Skorepina.Currency.Dust.Amount += BattleTransporter.Instance.RewardDust * mul;
            ImmortalUI.Instance.rewardPanel.ShowCurrency(CurrencyManager.CURRENCY_TYPE.DUST, BattleTransporter.Instance.RewardDust * mul);
        }

        if (BattleTransporter.Instance.RewardGems > 0)
        {
            Skorepina.Currency.Gems.Amount += BattleTransporter.Instance.RewardGems * mul;
            ImmortalUI.Instance.rewardPanel.ShowCurrency(CurrencyManager.CURRENCY_TYPE.GEMS, BattleTransporter.Instance.RewardGems * mul);
        }

        if (BattleTransporter.Instance.RewardXP > 0)
        {
            // XP is written as a new total: the current Exp plus the scaled reward.
            PlayFabMaster.Instance.UpdateData_PlayerExp(PlayFabMaster.Instance.Exp + (BattleTransporter.Instance.RewardXP * mul));
            ImmortalUI.Instance.rewardPanel.ShowXP(BattleTransporter.Instance.RewardXP * mul);
        }

        if (BattleTransporter.Instance.RewardTokens > 0)
        {
            GrantTokens(BattleTransporter.Instance.RewardTokens);
        }

        if (BattleTransporter.Instance.RewardCardRare > 0)
        {
            GrantCards(CARD_RARITY.RARE, BattleTransporter.Instance.RewardCardRare);
        }

        if (BattleTransporter.Instance.RewardCardEpic > 0)
        {
            GrantCards(CARD_RARITY.EPIC, BattleTransporter.Instance.RewardCardEpic);
        }

        if (BattleTransporter.Instance.RewardCardLegendary > 0)
        {
            GrantCards(CARD_RARITY.LEGENDARY, BattleTransporter.Instance.RewardCardLegendary);
        }
        
		// Cleared only after every reward field above has been read.
		BattleTransporter.Instance.Clear();
	}

    void GrantTokens(int count)
    {
        // The array is sized to count, filled one entry per iteration, then handed to the bag in a
        // single call.
        TokenDefinition[] tokensInBag = new TokenDefinition[count];

        // add count tokens to the player
        // generate dialogs for each token returned
        for (int i = 0; i < count; i++)
        {
            // select
            Google2u.Tokens.rowIds randomTokenId = TokenFactory.Instance.tokenSet.GetRandomToken(0);
            // get
            Google2u.TokensRow tokenRow = Google2u.Tokens.Instance.GetRow(randomTokenId);

            // Built from the chosen row's type and level.
            TokenDefinition tokenDefinition = TokenDefinition.FromData(tokenRow._Type, tokenRow._Lvl);

            // Each token is shown and logged individually before the batch is added.
            ImmortalUI.Instance.rewardPanel.ShowToken(tokenDefinition);

            tokensInBag[i] = tokenDefinition;

            WorldLoggerDWL.Instance.Log_TokenGotFromBountyHunter(tokenDefinition);
        }

        PlayerTokens.Instance.AddTokensInBag(tokensInBag, true);
    }

    /// <summary>
    /// Same pattern as GrantTokens, but it draws cards of the given rarity into a list. It is
    /// public, unlike the other grant methods.
    /// </summary>
    public void GrantCards(CARD_RARITY rarity, int count)
    {
        var result = new System.Collections.Generic.List<CardDefinition>();

        for (int i = 0; i < count; i++)
        {
            // select
            Google2u.Cards.rowIds randomCardId = CardFactory.Instance.cardSet.GetRandomCard(rarity, 0);
            // get
            Google2u.CardsRow cardRow = Google2u.Cards.Instance.GetRow(randomCardId);

            CardDefinition card = CardDefinition.FromData(cardRow._Type, cardRow._Lvl, null);

            ImmortalUI.Instance.rewardPanel.ShowCard(card);

            result.Add(card);

            WorldLoggerDWL.Instance.Log_CardGotFromBountyHunter(card);
        }

        // The whole list goes to the deck in one call after every card has been shown and logged.
        PlayerCards.Instance.AddCardsToDeck(result, true);
    }
}
