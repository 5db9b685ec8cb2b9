using System;
using System.Collections.Generic;
using UnityEngine;
using BrivaVia;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// The player's data as loaded by PlayFabDataLoader and saved by PlayFabDataSaver (both on this
/// object). Starts the login, loads on its success and runs what waits for the load.
/// </summary>
public class PlayFabMaster : MonoBehaviour, IPlayFabLoginParticipantUser
{
	public static PlayFabMaster Instance { get; private set; }

	public int arenaMaxEntries = 5;
	public int arenaEntryExtraPriceGems = 20;
	public int findRichHordePriceGems = 100;
	/// <summary>
	/// Seconds between the server time checks that notice a new day.
	/// </summary>
	public float newDayCheckInterval = 60f;

	public event Action ArenaEntriesLeftChanged;
	public event Action ArenaEntriesExtraChanged;
	public event Action NewDayStarted;

	private PlayFabDataLoader loader;
	private PlayFabDataSaver saver;
	private bool everythingLoaded;
	private List<Action> afterLoadedActions = new List<Action>();
	private DateTime serverDay;
	private DateTime lastSessionDay;

	#region start

	private void Awake()
	{
		Instance = this;
		DontDestroyOnLoad(gameObject);
		loader = GetComponent<PlayFabDataLoader>();
		saver = GetComponent<PlayFabDataSaver>();
	}

	private void Start()
	{
		PlayFabLogin login = Skorepina.Account.Login;
		login.AddLoginParticipantTitle(loader);
		login.AddLoginParticipantUser(loader);
		login.AddLoginParticipantUser(this);
		login.OnLoginSuccessEvent += LoginSuccess;
		login.OnLoginFailEvent += LoginFailed;
		login.OnAccountBannedEvent += AccountBanned;
		loader.PFLoadDone += LoadDone;
		login.Login();
	}

	private void LoginSuccess(LOGIN_STAUS status)
	{
		Debug.Log("PlayFabMaster - Logged in. Version OK: " + status.VERSION_OK + ", multiple login OK: " + status.MULTIPLE_LOGIN_DETECTION_OK + ", behaviour: " + status.BEHAVIOUR + ", soft banned: " + status.SOFT_BANNED);
		if (!status.VERSION_OK)
			ImmortalUI.Instance.infoPanel.Show("New version", "A new version of the game is out. Please update it to play.");
		else if (!status.MULTIPLE_LOGIN_DETECTION_OK)
			ImmortalUI.Instance.infoPanel.Show("Playing elsewhere", "This account is in play on another device. Quit the game there or try again later.");
		else
			loader.Load();
	}

	private void LoginFailed(string error)
	{
		ImmortalUI.Instance.infoPanel.Show("Login failed", error);
	}

	private void AccountBanned(string error)
	{
		ImmortalUI.Instance.infoPanel.Show("Account banned", error);
	}

	private void LoadDone()
	{
		Debug.Log("PlayFabMaster - Everything is loaded");
		serverDay = Skorepina.ServerTime.GetSoftServerTime().Date;
		if (lastSessionDay < serverDay)
			ClearClaimedDailyQuests();
		if (!everythingLoaded)
			InvokeRepeating("CheckNewDay", newDayCheckInterval, newDayCheckInterval);
		everythingLoaded = true;

		List<Action> actions = afterLoadedActions;
		afterLoadedActions = new List<Action>();
		foreach (Action action in actions)
			action();
	}

	/// <summary>
	/// The last session's day is that of its login stamp, read before this login stamps anew.
	/// </summary>
	public void UserDataReceived(PlayFab.ClientModels.GetUserDataResult result)
	{
		PlayFab.ClientModels.UserDataRecord stamp;
		lastSessionDay = result.Data.TryGetValue("Skorepina_LoggedTimestamp", out stamp) ? DateTime.FromBinary(long.Parse(stamp.Value)).Date : DateTime.MinValue;
	}

	private void CheckNewDay()
	{
		Skorepina.ServerTime.GetServerTime(ServerTimeForNewDay);
	}

	private void ServerTimeForNewDay(DateTime? serverTime)
	{
		if (serverTime.HasValue && serverTime.Value.Date != serverDay)
		{
			serverDay = serverTime.Value.Date;
			Debug.Log("PlayFabMaster - New day started: " + serverDay.ToString("yyyy-MM-dd"));
			ClearClaimedDailyQuests();
			if (NewDayStarted != null) NewDayStarted();
		}
	}

	/// <summary>
	/// A new day (since the last session, or while playing) lets the daily quests be claimed again.
	/// </summary>
	private void ClearClaimedDailyQuests()
	{
		if (ClaimedDailyQuests.Length > 0)
			UpdateClaimedDailyQuests(new int[0]);
	}

	/// <summary>
	/// Once everything is loaded the action runs at once and nothing is kept.
	/// </summary>
	public void CallAfterEverythingIsLoaded(Action action)
	{
		if (everythingLoaded)
			action();
		else
			afterLoadedActions.Add(action);
	}

	public void HandlePlayFabError()
	{
		ImmortalUI.Instance.infoPanel.Show("Connection problem", "The server could not be reached. Please try again.");
		ImmortalUI.Instance.connectionSoftPanel.Hide();
	}

	#endregion

	#region figures

	public string PlayerName { get { return Skorepina.Account.PlayerName; } }
	public void _SetPlayerName(string v) { Skorepina.Account.PlayerName = v; }
	public string PlayerID { get { return Skorepina.Account.PlayFabId; } }

	/// <summary>
	/// ArenaEntries counts the entries used; those over the maximum are extra, each one dearer.
	/// </summary>
	public int ArenaEntriesLeft { get { return Mathf.Max(0, arenaMaxEntries - ArenaEntries); } }
	public int GetArenaMaxEntries() { return arenaMaxEntries; }
	public int GetArenaEntryExtraPrice() { return arenaEntryExtraPriceGems * (1 + Mathf.Max(0, ArenaEntries - arenaMaxEntries)); }

	/// <summary>
	/// Each rich horde found since the last forge makes the next one dearer.
	/// </summary>
	public int GetFindRichHordePrice() { return findRichHordePriceGems * (RichHordeFound + 1); }

	#endregion

	#region saving (PlayFabDataSaver)

	public void UpdateData_PlayerExp(int exp) { saver.UpdateData_PlayerExp(exp); }
	public void UpdateDarkEssences(int value) { saver.UpdateDarkEssences(value); }
	public void UpdateRichHordeFound(int value) { saver.UpdateRichHordeFound(value); }
	public void UpdateClaimedDailyQuests(int[] indices) { saver.UpdateClaimedDailyQuests(indices); }
	public void UpdateCardDeckString(string s) { saver.UpdateCardDeckString(s); }
	public void UpdateCardBuildString(string s) { saver.UpdateCardBuildString(s); }
	public void UpdateTokensInBagString(string s) { saver.UpdateTokensInBagString(s); }

	/// <summary>
	/// questNumber counts from 1.
	/// </summary>
	public void UpdateQuestChestClaimed(int questNumber, bool claimed)
	{
		bool[] chests = (bool[])QuestChestsClaimed.Clone();
		chests[questNumber - 1] = claimed;
		saver.UpdateQuestChestClaimed(chests);
	}

	#endregion

	#region loaded values (set by PlayFabDataLoader and PlayFabDataSaver)

	public int Valor { get; private set; }
	public void _SetValor(int v) { Valor = v; }

	public int SpinPriceGemsInit { get; private set; }
	public void _SetSpinPriceGemsInit(int v) { SpinPriceGemsInit = v; }

	public int SpinPriceGemsAdd { get; private set; }
	public void _SetSpinPriceGemsAdd(int v) { SpinPriceGemsAdd = v; }

	public bool CasinoEnabled { get; private set; }
	public void _SetCasinoEnabled(bool v) { CasinoEnabled = v; }

	public bool BazaarEnabled { get; private set; }
	public void _SetBazaarEnabled(bool v) { BazaarEnabled = v; }

	public bool BackpackEnabled { get; private set; }
	public void _SetBackpackEnabled(bool v) { BackpackEnabled = v; }

	public bool AchievementsEnabled { get; private set; }
	public void _SetAchievementsEnabled(bool v) { AchievementsEnabled = v; }

	public bool ArenaEnabled { get; private set; }
	public void _SetArenaEnabled(bool v) { ArenaEnabled = v; }

	public bool RaidsEnabled { get; private set; }
	public void _SetRaidsEnabled(bool v) { RaidsEnabled = v; }

	public bool ShrineEnabled { get; private set; }
	public void _SetShrineEnabled(bool v) { ShrineEnabled = v; }

	public bool BountyHunterEnabled { get; private set; }
	public void _SetBountyHunterEnabled(bool v) { BountyHunterEnabled = v; }

	public bool DarkPortalEnabled { get; private set; }
	public void _SetDarkPortalEnabled(bool v) { DarkPortalEnabled = v; }

	public ObscuredBool DarkPortalPaladinEnabled { get; private set; }
	public void _SetDarkPortalPaladinEnabled(bool v) { DarkPortalPaladinEnabled = v; }

	public ObscuredBool DarkPortalOsirisEnabled { get; private set; }
	public void _SetDarkPortalOsirisEnabled(bool v) { DarkPortalOsirisEnabled = v; }

	public ObscuredBool DarkPortalBlobEnabled { get; private set; }
	public void _SetDarkPortalBlobEnabled(bool v) { DarkPortalBlobEnabled = v; }

	public ObscuredInt DarkPortalDaysOffset { get; private set; }
	public void _SetDarkPortalDaysOffset(int v) { DarkPortalDaysOffset = v; }

	public int CardDraw1PriceGems { get; private set; }
	public void _SetCardDraw1PriceGems(int v) { CardDraw1PriceGems = v; }

	public int CardDraw5PriceGems { get; private set; }
	public void _SetCardDraw5PriceGems(int v) { CardDraw5PriceGems = v; }

	public int CardDraw1PriceGold { get; private set; }
	public void _SetCardDraw1PriceGold(int v) { CardDraw1PriceGold = v; }

	public int CardDraw5PriceGold { get; private set; }
	public void _SetCardDraw5PriceGold(int v) { CardDraw5PriceGold = v; }

	public int CardDraw1PriceTickets { get; private set; }
	public void _SetCardDraw1PriceTickets(int v) { CardDraw1PriceTickets = v; }

	public int CardDraw5PriceTickets { get; private set; }
	public void _SetCardDraw5PriceTickets(int v) { CardDraw5PriceTickets = v; }

	public int TokenDrawPriceTickets { get; private set; }
	public void _SetTokenDrawPriceTickets(int v) { TokenDrawPriceTickets = v; }

	public int TokenDrawPriceGems { get; private set; }
	public void _SetTokenDrawPriceGems(int v) { TokenDrawPriceGems = v; }

	public float GemsSaleMult { get; private set; }
	public void _SetGemsSaleMult(float v) { GemsSaleMult = v; }

	public string GemsSaleDescription1 { get; private set; }
	public void _SetGemsSaleDescription1(string v) { GemsSaleDescription1 = v; }

	public string GemsSaleDescription2 { get; private set; }
	public void _SetGemsSaleDescription2(string v) { GemsSaleDescription2 = v; }

	public int EvolutionRarePriceGold { get; private set; }
	public void _SetEvolutionRarePriceGold(int v) { EvolutionRarePriceGold = v; }

	public int EvolutionRarePriceGems { get; private set; }
	public void _SetEvolutionRarePriceGems(int v) { EvolutionRarePriceGems = v; }

	public int EvolutionEpicPriceGold { get; private set; }
	public void _SetEvolutionEpicPriceGold(int v) { EvolutionEpicPriceGold = v; }

	public int EvolutionEpicPriceGems { get; private set; }
	public void _SetEvolutionEpicPriceGems(int v) { EvolutionEpicPriceGems = v; }

	public int EvolutionLegendaryPriceGold { get; private set; }
	public void _SetEvolutionLegendaryPriceGold(int v) { EvolutionLegendaryPriceGold = v; }

	public int EvolutionLegendaryPriceGems { get; private set; }
	public void _SetEvolutionLegendaryPriceGems(int v) { EvolutionLegendaryPriceGems = v; }

	public ObscuredInt DarkEssencesForForge { get; private set; }
	public void _SetDarkEssencesForForge(int v) { DarkEssencesForForge = v; }

	public bool NextUpdateEnabled { get; private set; }
	public void _SetNextUpdateEnabled(bool v) { NextUpdateEnabled = v; }

	public string NextUpdateDescription { get; private set; }
	public void _SetNextUpdateDescription(string v) { NextUpdateDescription = v; }

	public float NextUpdateProgress { get; private set; }
	public void _SetNextUpdateProgress(float v) { NextUpdateProgress = v; }

	public string ArenaSeason { get; private set; }
	public void _SetArenaSeason(string v) { ArenaSeason = v; }

	public int PlayerLevel { get; private set; }
	public void _SetPlayerLevel(int v) { PlayerLevel = v; }

	public ObscuredInt Exp { get; private set; }
	public void _SetExp(int v) { Exp = v; }

	public bool LoginRewardEnabled { get; private set; }
	public void _SetLoginRewardEnabled(bool v) { LoginRewardEnabled = v; }

	public bool AdSpinEnabled { get; private set; }
	public void _SetAdSpinEnabled(bool v) { AdSpinEnabled = v; }

	public int SpinsSpinned { get; private set; }
	public void _SetSpinsSpinned(int v) { SpinsSpinned = v; }

	public bool GenerateNewBazaarDeals { get; private set; }
	public void _SetGenerateNewBazaarDeals(bool v) { GenerateNewBazaarDeals = v; }

	public int[] BazaarDealIDs { get; private set; }
	public void _SetBazaarDealIDs(int[] v) { BazaarDealIDs = v; }

	public bool[] BazaarDealSoldOuts { get; private set; }
	public void _SetBazaarDealSoldOuts(bool[] v) { BazaarDealSoldOuts = v; }

	public string CardDeckString { get; private set; }
	public void _SetCardDeckString(string v) { CardDeckString = v; }

	public string CardBuildString { get; private set; }
	public void _SetCardBuildString(string v) { CardBuildString = v; }

	public string TokensInBagString { get; private set; }
	public void _SetTokensInBagString(string v) { TokensInBagString = v; }

	public bool GemsDrawnLegendary { get; private set; }
	public void _SetGemsDrawnLegendary(bool v) { GemsDrawnLegendary = v; }

	public int[] ClaimedDailyQuests { get; private set; }
	public void _SetClaimedDailyQuests(int[] v) { ClaimedDailyQuests = v; }

	private int[][] campaignStars = new int[10][];
	public int[] GetCampaignStars(int quest) { return campaignStars[quest]; }
	public void _SetCampaignStars(int quest, int[] stars) { campaignStars[quest] = stars; }

	public bool StarChestOpened_10 { get; private set; }
	public void _SetStarChestOpened_10(bool v) { StarChestOpened_10 = v; }

	public bool StarChestOpened_20 { get; private set; }
	public void _SetStarChestOpened_20(bool v) { StarChestOpened_20 = v; }

	public bool StarChestOpened_30 { get; private set; }
	public void _SetStarChestOpened_30(bool v) { StarChestOpened_30 = v; }

	public bool StarChestOpened_40 { get; private set; }
	public void _SetStarChestOpened_40(bool v) { StarChestOpened_40 = v; }

	public bool StarChestOpened_50 { get; private set; }
	public void _SetStarChestOpened_50(bool v) { StarChestOpened_50 = v; }

	public bool StarChestOpened_60 { get; private set; }
	public void _SetStarChestOpened_60(bool v) { StarChestOpened_60 = v; }

	public bool StarChestOpened_70 { get; private set; }
	public void _SetStarChestOpened_70(bool v) { StarChestOpened_70 = v; }

	public bool StarChestOpened_80 { get; private set; }
	public void _SetStarChestOpened_80(bool v) { StarChestOpened_80 = v; }

	public bool StarChestOpened_90 { get; private set; }
	public void _SetStarChestOpened_90(bool v) { StarChestOpened_90 = v; }

	public bool StarChestOpened_100 { get; private set; }
	public void _SetStarChestOpened_100(bool v) { StarChestOpened_100 = v; }

	public bool StarChestOpened_110 { get; private set; }
	public void _SetStarChestOpened_110(bool v) { StarChestOpened_110 = v; }

	public bool StarChestOpened_120 { get; private set; }
	public void _SetStarChestOpened_120(bool v) { StarChestOpened_120 = v; }

	public bool StarChestOpened_130 { get; private set; }
	public void _SetStarChestOpened_130(bool v) { StarChestOpened_130 = v; }

	public bool StarChestOpened_140 { get; private set; }
	public void _SetStarChestOpened_140(bool v) { StarChestOpened_140 = v; }

	public int GoldTributeBonus { get; private set; }
	public void _SetGoldTributeBonus(int v) { GoldTributeBonus = v; }

	public int XpTributeBonus { get; private set; }
	public void _SetXpTributeBonus(int v) { XpTributeBonus = v; }

	public bool OneTimePurchaseBought_1 { get; private set; }
	public void _SetOneTimePurchaseBought_1(bool v) { OneTimePurchaseBought_1 = v; }

	public bool OneTimePurchaseBought_2 { get; private set; }
	public void _SetOneTimePurchaseBought_2(bool v) { OneTimePurchaseBought_2 = v; }

	public bool OneTimePurchaseBought_3 { get; private set; }
	public void _SetOneTimePurchaseBought_3(bool v) { OneTimePurchaseBought_3 = v; }

	public bool OneTimePurchaseBought_4 { get; private set; }
	public void _SetOneTimePurchaseBought_4(bool v) { OneTimePurchaseBought_4 = v; }

	public bool OneTimePurchaseBought_5 { get; private set; }
	public void _SetOneTimePurchaseBought_5(bool v) { OneTimePurchaseBought_5 = v; }

	public bool OneTimePurchaseBought_6 { get; private set; }
	public void _SetOneTimePurchaseBought_6(bool v) { OneTimePurchaseBought_6 = v; }

	public bool[] QuestChestsClaimed { get; private set; }
	public void _SetQuestChestsClaimed(bool[] v) { QuestChestsClaimed = v; }

	public string[] TutorialChunkStatuses { get; private set; }
	public void _SetTutorialChunkStatuses(string[] v) { TutorialChunkStatuses = v; }

	public int DarkEssences { get; private set; }
	public void _SetDarkEssences(int v) { DarkEssences = v; }

	public int RichHordeFound { get; private set; }
	public void _SetRichHordeFound(int v) { RichHordeFound = v; }

	public int ArenaEntries { get; private set; }
	public void _SetArenaEntries(int v)
	{
		ArenaEntries = v;
		if (ArenaEntriesLeftChanged != null) ArenaEntriesLeftChanged();
		if (ArenaEntriesExtraChanged != null) ArenaEntriesExtraChanged();
	}

	public bool ArenaRewardClaimed { get; private set; }
	public void _SetArenaRewardClaimed(bool v) { ArenaRewardClaimed = v; }

	public bool IsLord { get; private set; }
	public void _SetIsLord(bool v) { IsLord = v; }

	public bool CheaterFlag { get; private set; }
	public void _SetCheaterFlag(bool v) { CheaterFlag = v; }

	public bool OfferOffered_Sale90 { get; private set; }
	public void _SetOfferOffered_Sale90(bool v) { OfferOffered_Sale90 = v; }

	public bool OfferOffered_2ndMyth { get; private set; }
	public void _SetOfferOffered_2ndMyth(bool v) { OfferOffered_2ndMyth = v; }

	public bool OfferOffered_StarterPack { get; private set; }
	public void _SetOfferOffered_StarterPack(bool v) { OfferOffered_StarterPack = v; }

	public bool OfferOffered_MiddlePack { get; private set; }
	public void _SetOfferOffered_MiddlePack(bool v) { OfferOffered_MiddlePack = v; }

	public int RubyMineLvl { get; private set; }
	public void _SetRubyMineLvl(int v) { RubyMineLvl = v; }

	public int RubyStorageLvl { get; private set; }
	public void _SetRubyStorageLvl(int v) { RubyStorageLvl = v; }

	public List<int> RaidsMarketSoldOuts { get; private set; }
	public void _SetRaidsMarketSoldOuts(List<int> v) { RaidsMarketSoldOuts = v; }

	public long RaidsShieldExpiration { get; private set; }
	public void _SetRaidsShieldExpiration(long v) { RaidsShieldExpiration = v; }

	public bool RaidsShieldUnlocked { get; private set; }
	public void _SetRaidsShieldUnlocked(bool v) { RaidsShieldUnlocked = v; }

	public bool RetaliationUnlocked { get; private set; }
	public void _SetRetaliationUnlocked(bool v) { RetaliationUnlocked = v; }

	public int ChatStatus { get; private set; }
	public void _SetChatStatus(int v) { ChatStatus = v; }

	#endregion
}
