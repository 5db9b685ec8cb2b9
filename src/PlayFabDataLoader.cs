/*
 * Loads the player's saved game state and server configuration from PlayFab and pushes each value
 * into the PlayFabMaster singleton through its setter methods. Load starts an asynchronous
 * user-statistics request; on success the season-scoped valor statistic is stored and the
 * PFLoadDone event is raised through a one-flag gate, while a failure is logged and passed to
 * PlayFabMaster's error handler. TitleDataReceived and UserDataReceived are the interface
 * callbacks that receive title-wide and per-player key/value data. Each callback parses every
 * value into a local first and only then calls the setters. The valor key is built from
 * PlayFabMaster.Instance.ArenaSeason, so it depends on the season value held when the statistics
 * reply arrives.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using PlayFab;
using PlayFab.ClientModels;
using UnityEngine;

/// <summary>
/// Acts as a login participant for both title data and user data, and also runs its own statistics
/// load on request through Load.
/// </summary>
public class PlayFabDataLoader : MonoBehaviour, IPlayFabLoginParticipantTitle, IPlayFabLoginParticipantUser
{
	/// <summary>
	/// Set to true only when the statistics request succeeds and never reset, so any later
	/// successful load raises PFLoadDone again.
	/// </summary>
	private bool key_userStatisticsLoaded;



	/// <summary>
	/// Raised from TryPassGate_PFLoadDone once user statistics have loaded. Only handlers
	/// subscribed at that moment are called, and a failed request never raises it.
	/// </summary>
	public event Action PFLoadDone;



	#region callbacks

	/// <summary>
	/// Entry point for the statistics load. It returns at once; the result arrives later through
	/// one of the two PlayFab callbacks. Nothing stops repeated calls, and each successful reply
	/// passes the gate again.
	/// </summary>
	public void Load()
	{
		LoadPlayerStatistics();
    }

	private void LoadPlayerStatistics()
	{
		// A default request with no statistic names set, so the reply's UserStatistics dictionary
		// is searched below for the one key that is needed.
		GetUserStatisticsRequest request = new GetUserStatisticsRequest();
		// The PlayFab SDK calls exactly one of the two handlers when the web call completes, so no
		// code after this line can rely on the statistics yet.
		PlayFabClientAPI.GetUserStatistics( request, GetUserStatisticsSuccess, GetUserStatisticsFail );
	}

	private void GetUserStatisticsSuccess( GetUserStatisticsResult result )
	{
		// The key is the current season string followed by "_Valor". For a season of "S3" it is
		// "S3_Valor", and for an empty season it is just "_Valor".
		string key = PlayFabMaster.Instance.ArenaSeason + "_Valor";
		// A player with no entry for this season's key gets valor 0, so a new season starts from
		// zero instead of carrying an older season's value.
		int valor = result.UserStatistics.ContainsKey( key ) ? result.UserStatistics[key] : 0;

		PlayFabMaster.Instance._SetValor(valor);

		// The flag must be set before the gate is tried, or the gate would see it as false and
		// PFLoadDone would not be raised.
		key_userStatisticsLoaded = true;
		TryPassGate_PFLoadDone();
	}

	/// <summary>
	/// The loaded flag stays false here, so the gate stays closed and PFLoadDone is not raised for
	/// this attempt. Recovery is left to PlayFabMaster.HandlePlayFabError.
	/// </summary>
	private void GetUserStatisticsFail( PlayFabError error )
	{
		// Logs the error enum, the message and the HTTP status together so a failed call can be
		// told apart in the log.
		Debug.Log( "PlayFabDataLoader - GetUserStatisticsFail failed. Error: " + error.Error.ToString() + " ErrorMessage: " + error.ErrorMessage + " HttpCode: " + error.HttpCode );
		PlayFabMaster.Instance.HandlePlayFabError();
	}

	/// <summary>
	/// Raises PFLoadDone only when every required load has finished; at present the statistics flag
	/// is the only condition. The null check avoids a NullReferenceException when no handler is
	/// subscribed, in which case the signal is dropped and not replayed.
	/// </summary>
	private void TryPassGate_PFLoadDone()
	{
		if(key_userStatisticsLoaded && PFLoadDone != null)
		{
			PFLoadDone();
		}
	}

	#endregion




	#region ---------------------------------------- IPlayFabLoginParticipantTitle ----------------------------------------

	/// <summary>
	/// Returns a new list on each call, naming the title data entries that TitleDataReceived reads.
	/// Any key added to the parsing below should also be added here, and the two sets of names must
	/// match exactly, including case and underscores.
	/// </summary>
	public List<string> GetTitleDataKeys()
    {
		return new List<string>()
		{
			"SpinPriceGems",
			"SpinPriceGemsAdd",
			"CasinoEnabled",
			"BazaarEnabled",
			"BackpackEnabled",
			"AchievementsEnabled",
			"ArenaEnabled",
			"RaidsEnabled",
			"ShrineEnabled",
			"BountyHunterEnabled",
			"DarkPortalEnabled",
			"DarkPortalPaladinEnabled",
			"DarkPortalOsirisEnabled",
			"DarkPortalBlobEnabled",
			"DarkPortalDaysOffset",
			"CardDraw1PriceGems",
			"CardDraw5PriceGems",
			"CardDraw1PriceGold",
			"CardDraw5PriceGold",
			"CardDraw1PriceTickets",
			"CardDraw5PriceTickets",
			"TokenDrawPriceTickets",
			"TokenDrawPriceGems",
			"GemsSaleMult",
			"GemsSaleDescription1",
			"GemsSaleDescription2",
			"EvolutionRareGoldPrice",
			"EvolutionRareGemsPrice",
			"EvolutionEpicGoldPrice",
			"EvolutionEpicGemsPrice",
			"EvolutionLegendaryGoldPrice",
			"EvolutionLegendaryGemsPrice",
			"DarkEssencesForForge",
			"NextUpdate_Enabled",
			"NextUpdate_Description",
			"NextUpdate_Progress",
			"Arena_Season"
		};
    }

	/// <summary>
	/// Reads each title data entry, applies a fixed default when the key is absent, then passes
	/// every value to PlayFabMaster. All parsing happens before any setter runs. A malformed value
	/// makes int.Parse, bool.Parse or float.Parse throw FormatException, which ends the method
	/// before PlayFabMaster has been changed at all.
	/// </summary>
	public void TitleDataReceived(GetTitleDataResult result)
	{
		// Title data values are plain strings. For example, a stored "150" becomes 150, and a
		// missing key gives 100.
		int spinPriceGems = result.Data.ContainsKey( "SpinPriceGems" ) ? int.Parse( result.Data["SpinPriceGems"] ) : 100;
		int spinPriceGemsAdd = result.Data.ContainsKey( "SpinPriceGemsAdd" ) ? int.Parse( result.Data["SpinPriceGemsAdd"] ) : 100;
		// bool.Parse accepts "true" or "false" in any letter case. Feature switches in this group
		// default to enabled when their key is absent.
		bool casinoEnabled = result.Data.ContainsKey( "CasinoEnabled" ) ? bool.Parse( result.Data["CasinoEnabled"] ) : true;
		bool bazaarEnabled = result.Data.ContainsKey( "BazaarEnabled" ) ? bool.Parse( result.Data["BazaarEnabled"] ) : true;
		bool backpackEnabled = result.Data.ContainsKey( "BackpackEnabled" ) ? bool.Parse( result.Data["BackpackEnabled"] ) : true;
		bool achievementsEnabled = result.Data.ContainsKey( "AchievementsEnabled" ) ? bool.Parse( result.Data["AchievementsEnabled"] ) : true;
		bool arenaEnabled = result.Data.ContainsKey( "ArenaEnabled" ) ? bool.Parse( result.Data["ArenaEnabled"] ) : true;
		bool raidsEnabled = result.Data.ContainsKey( "RaidsEnabled" ) ? bool.Parse( result.Data["RaidsEnabled"] ) : true;
		bool shrineEnabled = result.Data.ContainsKey( "ShrineEnabled" ) ? bool.Parse( result.Data["ShrineEnabled"] ) : true;
		bool bountyHunterEnabled = result.Data.ContainsKey( "BountyHunterEnabled" ) ? bool.Parse( result.Data["BountyHunterEnabled"] ) : true;
		bool darkPortalEnabled = result.Data.ContainsKey( "DarkPortalEnabled" ) ? bool.Parse( result.Data["DarkPortalEnabled"] ) : true;
		// Unlike the general DarkPortalEnabled switch, these three switches default to false, so
		// they stay off unless title data turns them on.
		bool darkPortalPaladinEnabled = result.Data.ContainsKey( "DarkPortalPaladinEnabled" ) ? bool.Parse( result.Data["DarkPortalPaladinEnabled"] ) : false;
		bool darkPortalOsirisEnabled = result.Data.ContainsKey( "DarkPortalOsirisEnabled" ) ? bool.Parse( result.Data["DarkPortalOsirisEnabled"] ) : false;
		bool darkPortalBlobEnabled = result.Data.ContainsKey( "DarkPortalBlobEnabled" ) ? bool.Parse( result.Data["DarkPortalBlobEnabled"] ) : false;
		int darkPortalDaysOffset = result.Data.ContainsKey( "DarkPortalDaysOffset" ) ? int.Parse( result.Data["DarkPortalDaysOffset"] ) : 0;

		// Every card draw price falls back to 999999 when its key is missing. The setters receive
		// that number unchanged.
		int cardDraw1PriceGems = result.Data.ContainsKey( "CardDraw1PriceGems" ) ? int.Parse( result.Data["CardDraw1PriceGems"] ) : 999999;
		int cardDraw5PriceGems = result.Data.ContainsKey( "CardDraw5PriceGems" ) ? int.Parse( result.Data["CardDraw5PriceGems"] ) : 999999;
		int cardDraw1PriceGold = result.Data.ContainsKey( "CardDraw1PriceGold" ) ? int.Parse( result.Data["CardDraw1PriceGold"] ) : 999999;
		int cardDraw5PriceGold = result.Data.ContainsKey( "CardDraw5PriceGold" ) ? int.Parse( result.Data["CardDraw5PriceGold"] ) : 999999;
		int cardDraw1PriceTickets = result.Data.ContainsKey( "CardDraw1PriceTickets" ) ? int.Parse( result.Data["CardDraw1PriceTickets"] ) : 999999;
		int cardDraw5PriceTickets = result.Data.ContainsKey( "CardDraw5PriceTickets" ) ? int.Parse( result.Data["CardDraw5PriceTickets"] ) : 999999;

		// Title data stores decimals with a dot, whatever the device's culture. A missing multiplier
		// defaults to 1.
		float gemsSaleMult = result.Data.ContainsKey( "GemsSaleMult" ) ? float.Parse(result.Data["GemsSaleMult"], CultureInfo.InvariantCulture) : 1;
		// Description texts are passed on exactly as stored; a missing key gives an empty string,
		// never null.
		string gemsSaleDesc1 = result.Data.ContainsKey( "GemsSaleDescription1" ) ? result.Data["GemsSaleDescription1"] : string.Empty;
		string gemsSaleDesc2 = result.Data.ContainsKey( "GemsSaleDescription2" ) ? result.Data["GemsSaleDescription2"] : string.Empty;

		//token drawing
		int tokenDrawPriceTickets = result.Data.ContainsKey( "TokenDrawPriceTickets" ) ? int.Parse( result.Data["TokenDrawPriceTickets"] ) : 999999;
		// Token draw prices use the same 999999 fallback as the card draw prices.
		int tokenDrawPriceGems = result.Data.ContainsKey( "TokenDrawPriceGems" ) ? int.Parse( result.Data["TokenDrawPriceGems"] ) : 999999;

		//card casino evolution
		int evolutionRarePriceGold = result.Data.ContainsKey( "EvolutionRareGoldPrice" ) ? int.Parse( result.Data["EvolutionRareGoldPrice"] ) : 999999;
		// The evolution prices come in gold and gems pairs for the rare, epic and legendary tiers,
		// and each one falls back to 999999 on its own.
		int evolutionRarePriceGems = result.Data.ContainsKey( "EvolutionRareGemsPrice" ) ? int.Parse( result.Data["EvolutionRareGemsPrice"] ) : 999999;

		int evolutionEpicPriceGold = result.Data.ContainsKey( "EvolutionEpicGoldPrice" ) ? int.Parse( result.Data["EvolutionEpicGoldPrice"] ) : 999999;
		int evolutionEpicPriceGems = result.Data.ContainsKey( "EvolutionEpicGemsPrice" ) ? int.Parse( result.Data["EvolutionEpicGemsPrice"] ) : 999999;

		int evolutionLegendaryPriceGold = result.Data.ContainsKey( "EvolutionLegendaryGoldPrice" ) ? int.Parse( result.Data["EvolutionLegendaryGoldPrice"] ) : 999999;
		int evolutionLegendaryPriceGems = result.Data.ContainsKey( "EvolutionLegendaryGemsPrice" ) ? int.Parse( result.Data["EvolutionLegendaryGemsPrice"] ) : 999999;

		//forge
		int darkEssences = result.Data.ContainsKey( "DarkEssencesForForge" ) ? int.Parse( result.Data["DarkEssencesForForge"] ) : 999999999;

		//Next Update
		bool nextUpdateEnabled = result.Data.ContainsKey( "NextUpdate_Enabled" ) ? bool.Parse( result.Data["NextUpdate_Enabled"] ) : false;
		// A missing description gives an empty string. The enabled flag and the progress value
		// default to false and 0 independently of it.
		string nextUpdateDescription = result.Data.ContainsKey( "NextUpdate_Description" ) ? result.Data["NextUpdate_Description"] : string.Empty;
		// Parsed with a dot in the same way as GemsSaleMult.
		float nextUpdateProgress = result.Data.ContainsKey( "NextUpdate_Progress" ) ? float.Parse( result.Data["NextUpdate_Progress"], CultureInfo.InvariantCulture ) : 0;

		//Arena Season
		string arenaSeason = result.Data.ContainsKey( "Arena_Season" ) ? result.Data["Arena_Season"] : string.Empty;

		// The setters run in a block only after every value above has parsed, so a parse failure
		// never leaves PlayFabMaster half updated from this payload.
		PlayFabMaster.Instance._SetSpinPriceGemsInit(spinPriceGems);
		PlayFabMaster.Instance._SetSpinPriceGemsAdd(spinPriceGemsAdd);
		PlayFabMaster.Instance._SetCasinoEnabled(casinoEnabled);
		PlayFabMaster.Instance._SetBazaarEnabled(bazaarEnabled);
		PlayFabMaster.Instance._SetBackpackEnabled(backpackEnabled);
		PlayFabMaster.Instance._SetAchievementsEnabled(achievementsEnabled);
		PlayFabMaster.Instance._SetArenaEnabled(arenaEnabled);
		PlayFabMaster.Instance._SetRaidsEnabled(raidsEnabled);
		PlayFabMaster.Instance._SetShrineEnabled(shrineEnabled);
		PlayFabMaster.Instance._SetBountyHunterEnabled(bountyHunterEnabled);
		PlayFabMaster.Instance._SetDarkPortalEnabled(darkPortalEnabled);
		PlayFabMaster.Instance._SetDarkPortalPaladinEnabled(darkPortalPaladinEnabled);
		PlayFabMaster.Instance._SetDarkPortalOsirisEnabled(darkPortalOsirisEnabled);
		PlayFabMaster.Instance._SetDarkPortalBlobEnabled(darkPortalBlobEnabled);
		PlayFabMaster.Instance._SetDarkPortalDaysOffset(darkPortalDaysOffset);

		PlayFabMaster.Instance._SetCardDraw1PriceGems(cardDraw1PriceGems);
		PlayFabMaster.Instance._SetCardDraw5PriceGems(cardDraw5PriceGems);
		PlayFabMaster.Instance._SetCardDraw1PriceGold(cardDraw1PriceGold);
		PlayFabMaster.Instance._SetCardDraw5PriceGold(cardDraw5PriceGold);
		PlayFabMaster.Instance._SetCardDraw1PriceTickets(cardDraw1PriceTickets);
		PlayFabMaster.Instance._SetCardDraw5PriceTickets(cardDraw5PriceTickets);

		PlayFabMaster.Instance._SetTokenDrawPriceTickets(tokenDrawPriceTickets);
		PlayFabMaster.Instance._SetTokenDrawPriceGems(tokenDrawPriceGems);

		PlayFabMaster.Instance._SetGemsSaleMult(gemsSaleMult);
		PlayFabMaster.Instance._SetGemsSaleDescription1(gemsSaleDesc1);
		PlayFabMaster.Instance._SetGemsSaleDescription2(gemsSaleDesc2);

		PlayFabMaster.Instance._SetEvolutionRarePriceGold(evolutionRarePriceGold);
		PlayFabMaster.Instance._SetEvolutionRarePriceGems(evolutionRarePriceGems);

		PlayFabMaster.Instance._SetEvolutionEpicPriceGold(evolutionEpicPriceGold);
		PlayFabMaster.Instance._SetEvolutionEpicPriceGems(evolutionEpicPriceGems);

		PlayFabMaster.Instance._SetEvolutionLegendaryPriceGold(evolutionLegendaryPriceGold);
		PlayFabMaster.Instance._SetEvolutionLegendaryPriceGems(evolutionLegendaryPriceGems);

		PlayFabMaster.Instance._SetDarkEssencesForForge(darkEssences);

		PlayFabMaster.Instance._SetNextUpdateEnabled(nextUpdateEnabled);
		PlayFabMaster.Instance._SetNextUpdateDescription(nextUpdateDescription);
		PlayFabMaster.Instance._SetNextUpdateProgress(nextUpdateProgress);

		// This season string is the same one GetUserStatisticsSuccess reads from
		// PlayFabMaster.Instance.ArenaSeason when it builds the valor key.
		PlayFabMaster.Instance._SetArenaSeason(arenaSeason);
	}
    #endregion




    #region ---------------------------------------- IPlayFabLoginParticipantUser ----------------------------------------

    /// <summary>
    /// Each user data entry is a record whose text is in Value. As with title data, every key is
    /// parsed into a local with a default for absent keys, and all setters run afterwards. A
    /// malformed value throws before any setter is called.
    /// </summary>
    public void UserDataReceived(GetUserDataResult result)
	{
		// A player with no saved data starts at level 1 with 0 experience.
		int playerLvl = result.Data.ContainsKey( "PlayerLevel" ) ? int.Parse( result.Data["PlayerLevel"].Value ) : 1;
		int exp = result.Data.ContainsKey( "Exp" ) ? int.Parse( result.Data["Exp"].Value ) : 0;
		bool loginRewardEnabled = result.Data.ContainsKey( "LoginRewardEnabled" ) ? bool.Parse( result.Data["LoginRewardEnabled"].Value ) : false;
		bool adSpinEnabled = result.Data.ContainsKey( "AdSpinEnabled" ) ? bool.Parse( result.Data["AdSpinEnabled"].Value ) : false;
		int spinsSpinned = result.Data.ContainsKey( "SpinsSpinned" ) ? int.Parse( result.Data["SpinsSpinned"].Value ) : 0;
		// List-valued entries are stored as ';'-separated text and turned into arrays by the Parse
		// helpers below. When the key is absent the bazaar arrays are empty.
		int[] bazaarDealIDs = result.Data.ContainsKey( "BazaarDealIDs" ) ? ParseBazaarDealIDs( result.Data["BazaarDealIDs"].Value ) : new int[0];
		bool[] bazaarDealSoldOuts = result.Data.ContainsKey( "BazaarDealSoldOuts" ) ? ParseBazaarDealSoldOuts( result.Data["BazaarDealSoldOuts"].Value ) : new bool[0];
		// Defaults to true, so a player with no saved flag gets new bazaar deals generated.
		bool generateNewBazaarDeals = result.Data.ContainsKey( "GenerateNewBazaarDeals" ) ? bool.Parse( result.Data["GenerateNewBazaarDeals"].Value ) : true;
		// Deck, build and bag contents are passed on as raw strings; their format is left to the
		// PlayFabMaster setters.
		string cardDeck = result.Data.ContainsKey( "CardDeck" ) ? result.Data["CardDeck"].Value : string.Empty;
		string cardBuild = result.Data.ContainsKey( "CardBuild" ) ? result.Data["CardBuild"].Value : string.Empty;
		string tokens = result.Data.ContainsKey( "TokensInBag" ) ? result.Data["TokensInBag"].Value : string.Empty;
		bool gemsDrawnLegendary = result.Data.ContainsKey( "GemsDrawnLegendary" ) ? bool.Parse( result.Data["GemsDrawnLegendary"].Value ) : false;
		// An absent entry gives an empty array, meaning no daily quests claimed.
		int[] claimedDailyQuests = result.Data.ContainsKey( "ClaimedDailyQuests" ) ? ParseClaimedDailyQuests( result.Data["ClaimedDailyQuests"].Value ) : new int[0];
		// An absent entry gives 15 zeros. A stored entry gives one element per token, so its
		// length follows the saved text and is not forced to 15.
		int[] campaignQuest1Stars = result.Data.ContainsKey( "CampaignStars_Quest1" ) ? ParseCampaignQuestsStar( result.Data["CampaignStars_Quest1"].Value ) : new int[15];
		int[] campaignQuest2Stars = result.Data.ContainsKey( "CampaignStars_Quest2" ) ? ParseCampaignQuestsStar( result.Data["CampaignStars_Quest2"].Value ) : new int[15];
		int[] campaignQuest3Stars = result.Data.ContainsKey( "CampaignStars_Quest3" ) ? ParseCampaignQuestsStar( result.Data["CampaignStars_Quest3"].Value ) : new int[15];
		int[] campaignQuest4Stars = result.Data.ContainsKey( "CampaignStars_Quest4" ) ? ParseCampaignQuestsStar( result.Data["CampaignStars_Quest4"].Value ) : new int[15];
		int[] campaignQuest5Stars = result.Data.ContainsKey( "CampaignStars_Quest5" ) ? ParseCampaignQuestsStar( result.Data["CampaignStars_Quest5"].Value ) : new int[15];
		int[] campaignQuest6Stars = result.Data.ContainsKey( "CampaignStars_Quest6" ) ? ParseCampaignQuestsStar( result.Data["CampaignStars_Quest6"].Value ) : new int[15];
		int[] campaignQuest7Stars = result.Data.ContainsKey( "CampaignStars_Quest7" ) ? ParseCampaignQuestsStar( result.Data["CampaignStars_Quest7"].Value ) : new int[15];
		int[] campaignQuest8Stars = result.Data.ContainsKey( "CampaignStars_Quest8" ) ? ParseCampaignQuestsStar( result.Data["CampaignStars_Quest8"].Value ) : new int[15];
		int[] campaignQuest9Stars = result.Data.ContainsKey( "CampaignStars_Quest9" ) ? ParseCampaignQuestsStar( result.Data["CampaignStars_Quest9"].Value ) : new int[15];
		// The chest flags run in steps of 10 from 10 to 140, and each one defaults to unopened on
		// its own.
		bool starChestOpened_10 = result.Data.ContainsKey( "StarChestOpened_10" ) ? bool.Parse( result.Data["StarChestOpened_10"].Value ) : false;
		bool starChestOpened_20 = result.Data.ContainsKey( "StarChestOpened_20" ) ? bool.Parse( result.Data["StarChestOpened_20"].Value ) : false;
		bool starChestOpened_30 = result.Data.ContainsKey( "StarChestOpened_30" ) ? bool.Parse( result.Data["StarChestOpened_30"].Value ) : false;
		bool starChestOpened_40 = result.Data.ContainsKey( "StarChestOpened_40" ) ? bool.Parse( result.Data["StarChestOpened_40"].Value ) : false;
		bool starChestOpened_50 = result.Data.ContainsKey( "StarChestOpened_50" ) ? bool.Parse( result.Data["StarChestOpened_50"].Value ) : false;
		bool starChestOpened_60 = result.Data.ContainsKey( "StarChestOpened_60" ) ? bool.Parse( result.Data["StarChestOpened_60"].Value ) : false;
		bool starChestOpened_70 = result.Data.ContainsKey( "StarChestOpened_70" ) ? bool.Parse( result.Data["StarChestOpened_70"].Value ) : false;
		bool starChestOpened_80 = result.Data.ContainsKey( "StarChestOpened_80" ) ? bool.Parse( result.Data["StarChestOpened_80"].Value ) : false;
		bool starChestOpened_90 = result.Data.ContainsKey( "StarChestOpened_90" ) ? bool.Parse( result.Data["StarChestOpened_90"].Value ) : false;
		bool starChestOpened_100 = result.Data.ContainsKey( "StarChestOpened_100" ) ? bool.Parse( result.Data["StarChestOpened_100"].Value ) : false;
		bool starChestOpened_110 = result.Data.ContainsKey( "StarChestOpened_110" ) ? bool.Parse( result.Data["StarChestOpened_110"].Value ) : false;
		bool starChestOpened_120 = result.Data.ContainsKey( "StarChestOpened_120" ) ? bool.Parse( result.Data["StarChestOpened_120"].Value ) : false;
		bool starChestOpened_130 = result.Data.ContainsKey( "StarChestOpened_130" ) ? bool.Parse( result.Data["StarChestOpened_130"].Value ) : false;
		bool starChestOpened_140 = result.Data.ContainsKey( "StarChestOpened_140" ) ? bool.Parse( result.Data["StarChestOpened_140"].Value ) : false;
		int goldTributeBonus = result.Data.ContainsKey( "GoldTributeBonus" ) ? int.Parse( result.Data["GoldTributeBonus"].Value ) : 0;
		int xpTributeBonus = result.Data.ContainsKey( "XpTributeBonus" ) ? int.Parse( result.Data["XpTributeBonus"].Value ) : 0;
		bool oneTimePurchaseBought_1 = result.Data.ContainsKey( "OneTimePurchaseBought_1" ) ? bool.Parse( result.Data["OneTimePurchaseBought_1"].Value ) : false;
		bool oneTimePurchaseBought_2 = result.Data.ContainsKey( "OneTimePurchaseBought_2" ) ? bool.Parse( result.Data["OneTimePurchaseBought_2"].Value ) : false;
		bool oneTimePurchaseBought_3 = result.Data.ContainsKey( "OneTimePurchaseBought_3" ) ? bool.Parse( result.Data["OneTimePurchaseBought_3"].Value ) : false;
		bool oneTimePurchaseBought_4 = result.Data.ContainsKey( "OneTimePurchaseBought_4" ) ? bool.Parse( result.Data["OneTimePurchaseBought_4"].Value ) : false;
		bool oneTimePurchaseBought_5 = result.Data.ContainsKey( "OneTimePurchaseBought_5" ) ? bool.Parse( result.Data["OneTimePurchaseBought_5"].Value ) : false;
		bool oneTimePurchaseBought_6 = result.Data.ContainsKey( "OneTimePurchaseBought_6" ) ? bool.Parse( result.Data["OneTimePurchaseBought_6"].Value ) : false;
		// An absent entry gives 15 false values. A stored entry's length follows its token count,
		// as with the campaign stars.
		bool[] questChestsClaimed = result.Data.ContainsKey( "QuestChests_Claimed" ) ? ParseQuestChestsClaimed( result.Data["QuestChests_Claimed"].Value ) : new bool[15];
		string[] tutorials = result.Data.ContainsKey( "Tutorial_Chunks" ) ? ParseTutorialChunks( result.Data["Tutorial_Chunks"].Value ) : new string[0];
		int darkEssences = result.Data.ContainsKey( "DarkEssences" ) ? int.Parse( result.Data["DarkEssences"].Value ) : 0;
		int richHordeFound = result.Data.ContainsKey( "RichHordeFound" ) ? int.Parse( result.Data["RichHordeFound"].Value ) : 0;
		int arenaEntries = result.Data.ContainsKey( "ArenaEntries" ) ? int.Parse( result.Data["ArenaEntries"].Value ) : 0;
		bool arenaRewardClaimed = result.Data.ContainsKey( "ArenaRewardClaimed" ) ? bool.Parse( result.Data["ArenaRewardClaimed"].Value ) : false;
		// Unlike the other flags here, IsLord defaults to true when the key is absent.
		bool isLord = result.Data.ContainsKey( "IsLord" ) ? bool.Parse( result.Data["IsLord"].Value ) : true;
		bool cheaterFlag = result.Data.ContainsKey( "CheaterFlag" ) ? bool.Parse( result.Data["CheaterFlag"].Value ) : false;
		bool offerOffered_Sale90 = result.Data.ContainsKey( "OfferOffered_Sale90" ) ? bool.Parse( result.Data["OfferOffered_Sale90"].Value ) : false;
		bool offerOffered_2ndMyth = result.Data.ContainsKey( "OfferOffered_2ndMyth" ) ? bool.Parse( result.Data["OfferOffered_2ndMyth"].Value ) : false;
		bool offerOffered_StarterPack = result.Data.ContainsKey( "OfferOffered_StarterPack" ) ? bool.Parse( result.Data["OfferOffered_StarterPack"].Value ) : false;
        bool offerOffered_MiddlePack = result.Data.ContainsKey( "OfferOffered_MiddlePack" ) ? bool.Parse( result.Data["OfferOffered_MiddlePack"].Value ) : false;
        // Both ruby building levels start at 1, matching the player level default rather than the
        // zero defaults used for counters.
        int rubyMineLvl = result.Data.ContainsKey( "RubyMineLvl" ) ? int.Parse( result.Data["RubyMineLvl"].Value ) : 1;
		int rubyStorageLvl = result.Data.ContainsKey( "RubyStorageLvl" ) ? int.Parse( result.Data["RubyStorageLvl"].Value ) : 1;
		List<int> raidsMarketSoldOuts = result.Data.ContainsKey( "RaidsMarketSoldOuts" ) ? ParseRaidsMarketSoldOuts( result.Data["RaidsMarketSoldOuts"].Value ) : new List<int>();
		// The shield expiry is kept as a long in DateTime.ToBinary form. The fallback
		// DateTime.MinValue.ToBinary() is 0, the earliest representable date, so an absent key
		// gives an expiry long in the past.
		long raidsShieldExpiration = result.Data.ContainsKey( "RaidsShieldExpiration" ) ? long.Parse( result.Data["RaidsShieldExpiration"].Value ) : DateTime.MinValue.ToBinary();
		bool raidsShieldUnlocked = result.Data.ContainsKey( "RaidsShieldUnlocked" ) ? bool.Parse( result.Data["RaidsShieldUnlocked"].Value ) : false;
		bool retaliationUnlocked = result.Data.ContainsKey( "RetaliationUnlocked" ) ? bool.Parse( result.Data["RetaliationUnlocked"].Value ) : false;
		// Passed on as a plain integer with default 0; its meaning is left to PlayFabMaster.
		int chatStatus = result.Data.ContainsKey( "ChatStatus" ) ? int.Parse( result.Data["ChatStatus"].Value ) : 0;

		PlayFabMaster.Instance._SetPlayerLevel( playerLvl );
		PlayFabMaster.Instance._SetExp( exp );
		PlayFabMaster.Instance._SetLoginRewardEnabled( loginRewardEnabled );
		PlayFabMaster.Instance._SetAdSpinEnabled( adSpinEnabled );
		PlayFabMaster.Instance._SetSpinsSpinned( spinsSpinned );
		PlayFabMaster.Instance._SetGenerateNewBazaarDeals( generateNewBazaarDeals );
		PlayFabMaster.Instance._SetBazaarDealIDs( bazaarDealIDs );
		PlayFabMaster.Instance._SetBazaarDealSoldOuts( bazaarDealSoldOuts );
		PlayFabMaster.Instance._SetCardDeckString( cardDeck );
		PlayFabMaster.Instance._SetCardBuildString( cardBuild );
		PlayFabMaster.Instance._SetTokensInBagString( tokens );
		PlayFabMaster.Instance._SetGemsDrawnLegendary( gemsDrawnLegendary );
		PlayFabMaster.Instance._SetClaimedDailyQuests( claimedDailyQuests );
		// Campaign stars are stored per quest number 1 to 9. The first argument names the quest,
		// and the array holds that quest's per-level star counts.
		PlayFabMaster.Instance._SetCampaignStars( 1, campaignQuest1Stars );
		PlayFabMaster.Instance._SetCampaignStars( 2, campaignQuest2Stars );
		PlayFabMaster.Instance._SetCampaignStars( 3, campaignQuest3Stars );
		PlayFabMaster.Instance._SetCampaignStars( 4, campaignQuest4Stars );
		PlayFabMaster.Instance._SetCampaignStars( 5, campaignQuest5Stars );
		PlayFabMaster.Instance._SetCampaignStars( 6, campaignQuest6Stars );
		PlayFabMaster.Instance._SetCampaignStars( 7, campaignQuest7Stars );
		PlayFabMaster.Instance._SetCampaignStars( 8, campaignQuest8Stars );
		PlayFabMaster.Instance._SetCampaignStars( 9, campaignQuest9Stars );
		PlayFabMaster.Instance._SetStarChestOpened_10( starChestOpened_10 );
		PlayFabMaster.Instance._SetStarChestOpened_20( starChestOpened_20 );
		PlayFabMaster.Instance._SetStarChestOpened_30( starChestOpened_30 );
		PlayFabMaster.Instance._SetStarChestOpened_40( starChestOpened_40 );
		PlayFabMaster.Instance._SetStarChestOpened_50( starChestOpened_50 );
		PlayFabMaster.Instance._SetStarChestOpened_60( starChestOpened_60 );
		PlayFabMaster.Instance._SetStarChestOpened_70( starChestOpened_70 );
		PlayFabMaster.Instance._SetStarChestOpened_80( starChestOpened_80 );
		PlayFabMaster.Instance._SetStarChestOpened_90( starChestOpened_90 );
		PlayFabMaster.Instance._SetStarChestOpened_100( starChestOpened_100 );
		PlayFabMaster.Instance._SetStarChestOpened_110( starChestOpened_110 );
		PlayFabMaster.Instance._SetStarChestOpened_120( starChestOpened_120 );
		PlayFabMaster.Instance._SetStarChestOpened_130( starChestOpened_130 );
		PlayFabMaster.Instance._SetStarChestOpened_140( starChestOpened_140 );
		PlayFabMaster.Instance._SetGoldTributeBonus( goldTributeBonus );
		PlayFabMaster.Instance._SetXpTributeBonus( xpTributeBonus );
		PlayFabMaster.Instance._SetOneTimePurchaseBought_1( oneTimePurchaseBought_1 );
		PlayFabMaster.Instance._SetOneTimePurchaseBought_2( oneTimePurchaseBought_2 );
		PlayFabMaster.Instance._SetOneTimePurchaseBought_3( oneTimePurchaseBought_3 );
		PlayFabMaster.Instance._SetOneTimePurchaseBought_4( oneTimePurchaseBought_4 );
		PlayFabMaster.Instance._SetOneTimePurchaseBought_5( oneTimePurchaseBought_5 );
		PlayFabMaster.Instance._SetOneTimePurchaseBought_6( oneTimePurchaseBought_6 );
		PlayFabMaster.Instance._SetQuestChestsClaimed( questChestsClaimed );
		PlayFabMaster.Instance._SetTutorialChunkStatuses( tutorials );
		PlayFabMaster.Instance._SetDarkEssences(darkEssences);
		PlayFabMaster.Instance._SetRichHordeFound(richHordeFound);
		PlayFabMaster.Instance._SetArenaEntries(arenaEntries);
		PlayFabMaster.Instance._SetArenaRewardClaimed(arenaRewardClaimed);
		PlayFabMaster.Instance._SetIsLord(isLord);
		PlayFabMaster.Instance._SetCheaterFlag(cheaterFlag);
		PlayFabMaster.Instance._SetOfferOffered_Sale90(offerOffered_Sale90);
		PlayFabMaster.Instance._SetOfferOffered_2ndMyth(offerOffered_2ndMyth);
		PlayFabMaster.Instance._SetOfferOffered_StarterPack(offerOffered_StarterPack);
        PlayFabMaster.Instance._SetOfferOffered_MiddlePack(offerOffered_MiddlePack);
        PlayFabMaster.Instance._SetRubyMineLvl(rubyMineLvl);
		PlayFabMaster.Instance._SetRubyStorageLvl(rubyStorageLvl);
		// The list is handed over as built by ParseRaidsMarketSoldOuts, or as a new empty list
		// when the key is absent.
		PlayFabMaster.Instance._SetRaidsMarketSoldOuts(raidsMarketSoldOuts);
		PlayFabMaster.Instance._SetRaidsShieldExpiration(raidsShieldExpiration);
		PlayFabMaster.Instance._SetRaidsShieldUnlocked(raidsShieldUnlocked);
		PlayFabMaster.Instance._SetRetaliationUnlocked(retaliationUnlocked);
		PlayFabMaster.Instance._SetChatStatus(chatStatus);
	}

	/// <summary>
	/// Splits on ';' without dropping empty tokens, so every piece must be an integer. For example,
	/// "4;7;12" gives {4, 7, 12}, while an empty string yields one empty token that int.Parse
	/// rejects with FormatException.
	/// </summary>
	private int[] ParseBazaarDealIDs( string bazaarDealIDs )
	{
		string[] tokens = bazaarDealIDs.Split( ';' );
		int[] dealIDs = new int[tokens.Length];
		for( int i = 0; i < tokens.Length; i++ )
			dealIDs[i] = int.Parse( tokens[i] );
		return dealIDs;
	}

	/// <summary>
	/// Same shape as ParseBazaarDealIDs but for flags: "true;false;True" gives {true, false, true}.
	/// Empty tokens are kept and bool.Parse rejects them.
	/// </summary>
	private bool[] ParseBazaarDealSoldOuts( string bazaarDealSoldOuts )
	{
		string[] tokens = bazaarDealSoldOuts.Split( ';' );
		bool[] soldOuts = new bool[tokens.Length];
		for( int i = 0; i < tokens.Length; i++ )
			soldOuts[i] = bool.Parse( tokens[i] );
		return soldOuts;
	}

	/// <summary>
	/// Used for a list that may be empty, so null and blank text both give an empty array.
	/// </summary>
	private int[] ParseClaimedDailyQuests( string claimedDailyQuests )
	{
		if( claimedDailyQuests == null )
			return new int[0];

		// RemoveEmptyEntries drops blanks from leading, trailing or doubled separators: "3;;5;"
		// gives {3, 5}, and "" gives an empty array.
		string[] tokens = claimedDailyQuests.Split( new[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries );
		int[] quests = new int[tokens.Length];
		for( int i = 0; i < tokens.Length; i++ )
			quests[i] = int.Parse( tokens[i] );
		return quests;
	}

	private int[] ParseCampaignQuestsStar( string campaignStars )
	{
		// A null value gets the same 15-zero array that a missing key gets in UserDataReceived, so
		// both cases look alike to PlayFabMaster.
		if( campaignStars == null )
			return new int[15];

		string[] tokens = campaignStars.Split( new[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries );
		// The array is sized by the token count, so "3;2;1" gives {3, 2, 1}, and a fully blank
		// string gives a zero-length array rather than 15 zeros.
		int[] stars = new int[tokens.Length];
		for( int i = 0; i < tokens.Length; i++ )
			stars[i] = int.Parse( tokens[i] );
		return stars;
	}

	private bool[] ParseQuestChestsClaimed( string questChestsStr )
	{
		// A null value matches the missing-key default of 15 false values. Otherwise the length
		// comes from the number of non-empty tokens.
		if( questChestsStr == null )
			return new bool[15];

		string[] tokens = questChestsStr.Split( new[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries );
		bool[] chests = new bool[tokens.Length];
		for( int i = 0; i < tokens.Length; i++ )
			chests[i] = bool.Parse( tokens[i] );
		return chests;
	}

	/// <summary>
	/// Tutorial entries are returned as the split strings with no further parsing; blanks are
	/// dropped and null gives an empty array.
	/// </summary>
	private string[] ParseTutorialChunks( string tutorialsStr )
	{
		if( tutorialsStr == null )
			return new string[0];

		string[] tokens = tutorialsStr.Split( new[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries );
		return tokens;
	}

	/// <summary>
	/// Always returns a new list, empty when the text is null or blank. Each non-empty token must
	/// be an integer: "2;9" gives [2, 9].
	/// </summary>
	private List<int> ParseRaidsMarketSoldOuts(string soldOutsStr)
	{
		List<int> list = new List<int>();
		if( soldOutsStr != null )
		{
			string[] tokens = soldOutsStr.Split( new[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries );
			foreach( string token in tokens )
				list.Add( int.Parse( token ) );
		}
		return list;
	}

    #endregion
}
