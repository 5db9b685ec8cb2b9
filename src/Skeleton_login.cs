// SKELETON (to be replaced): compiling placeholders for the login part.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;
using BrivaVia;

namespace I2.Loc
{
    public static class ScriptLocalization
    {
        public static string Get(string Term) { return default; }

        public static class ImmortalUI
        {
            public static string TooManyCardsTitle { get; set; }
            public static string TooManyCardsDesc { get; set; }
        }

        public static class MP_Raids_RaidedLog
        {
            public static string Log_F { get; set; }
            public static string Log_M { get; set; }
        }

        public static class SP_DarkPortal
        {
            public static string ReallyBuyDarkEssence { get; set; }
        }

        public static class SP_BountyHunter_Titles
        {
            public static string Title_1 { get; set; }
            public static string Title_2 { get; set; }
            public static string Title_3 { get; set; }
            public static string Title_4 { get; set; }
            public static string Title_5 { get; set; }
            public static string Title_6 { get; set; }
            public static string Title_7 { get; set; }
            public static string Title_8 { get; set; }
            public static string Title_9 { get; set; }
            public static string Title_10 { get; set; }
            public static string Title_11 { get; set; }
            public static string Title_12 { get; set; }
            public static string Title_13 { get; set; }
            public static string Title_14 { get; set; }
            public static string Title_15 { get; set; }
        }
    }

}

namespace BrivaVia
{
    public class Skorepina : MonoBehaviour
    {
        public static CurrencyManager Currency;
        public static PlayFabAccount Account;

        public static void PreLogin() { }
        public static void TriggerPlayFabError() { }

        public static class Stats
        {
            public static StatValue gangsDefeated;
            public static StatValue cheatAttempts;
            public static StatValue rubiesRobbedOf;
        }

        public static class ServerTime
        {
            public static void GetServerTime(Action<DateTime?> onServerTime) { }
            public static DateTime GetSoftServerTime() { return default; }
        }

        public static class Utils
        {
            public static string GetFormatedAmount(int amount) { return default; }
            public static string GetFormattedTime(int seconds) { return default; }
        }
    }

    public class CurrencyManager
    {
        public enum CURRENCY_TYPE { GOLD, GEMS, FOOD, DUST, TICKET_SHREDS }

        public CurrencyItem Gold;
        public CurrencyItem Gems;
        public CurrencyItem Food;
        public CurrencyItem Dust;
        public CurrencyItem TicketShreds;
    }

    public class CurrencyItem
    {
        public int Amount { get; set; }
        public event Action CurrencyChanged;
        public void SubtractCurrency(int amount, Action<bool> onDone) { }
    }

    public class StatValue
    {
        public int Overall { get; set; }
        public int Daily { get; set; }
        public void Add(int amount) { }
    }

    public class AccountLinker_Facebook : MonoBehaviour { }

}

public interface IPlayFabLoginParticipantTitle
{
    List<string> GetTitleDataKeys();
    void TitleDataReceived(PlayFab.ClientModels.GetTitleDataResult result);
}

public interface IPlayFabLoginParticipantUser
{
    void UserDataReceived(PlayFab.ClientModels.GetUserDataResult result);
}

public interface IPlayFabLoginParticipantServerTime
{
    void ServerTimeReceived(DateTime serverTime);
}

public interface IPlayFabLoginParticipantInventory
{
    void InventoryReceived(PlayFab.ClientModels.GetUserInventoryResult result);
}

public interface IPlayFabLoginParticipantAccount
{
    void AccountInfoReceived(PlayFab.ClientModels.GetAccountInfoResult result);
}

public class BehaviouralMonitor
{
    public static BehaviouralMonitor AlwaysFine() { return default; }
    public event Action PlayerFineEvent;
    public event Action PlayerSuspiciousEvent;
    public event Action PlayerCheaterEvent;
    public event Action<string> CheckFailedEvent;
    public void CheckPlayerBehaviour() { }
}

public class PlayFabGobbler : MonoBehaviour
{
    public static PlayFabGobbler Instance { get; set; }
    public void UpdateUserData(PlayFab.ClientModels.UpdateUserDataRequest request, Action<PlayFab.ClientModels.UpdateUserDataResult> onSuccess) { }
}

public class PlayFabMaster : MonoBehaviour
{
    public static PlayFabMaster Instance { get; set; }

    // events
    public event Action ArenaEntriesLeftChanged;
    public event Action ArenaEntriesExtraChanged;
    public event Action NewDayStarted;

    // read-only values
    public string PlayerName { get; set; }
    public string PlayerID { get; set; }
    public int PlayerLevel { get; set; }
    public ObscuredInt Exp { get; set; }
    public bool CheaterFlag { get; set; }
    public int ArenaEntriesLeft { get; set; }
    public string ArenaSeason { get; set; }
    public int DarkEssences { get; set; }
    public ObscuredInt DarkEssencesForForge { get; set; }
    public ObscuredInt DarkPortalDaysOffset { get; set; }
    public ObscuredBool DarkPortalPaladinEnabled { get; set; }
    public ObscuredBool DarkPortalOsirisEnabled { get; set; }
    public ObscuredBool DarkPortalBlobEnabled { get; set; }
    public int RichHordeFound { get; set; }

    // queries / actions
    public int GetArenaMaxEntries() { return default; }
    public int GetArenaEntryExtraPrice() { return default; }
    public int GetFindRichHordePrice() { return default; }
    public int[] GetCampaignStars(int quest) { return default; }
    public void CallAfterEverythingIsLoaded(Action action) { }
    public void HandlePlayFabError() { }
    public void UpdateQuestChestClaimed(int questNumber, bool claimed) { }
    public void UpdateData_PlayerExp(int exp) { }
    public void UpdateDarkEssences(int value) { }
    public void UpdateRichHordeFound(int value) { }

    // raw setters used by PlayFabDataLoader / PlayFabDataSaver
    public void _SetValor(int v) { }
    public void _SetPlayerName(string v) { }
    // title data
    public void _SetSpinPriceGemsInit(int v) { }
    public void _SetSpinPriceGemsAdd(int v) { }
    public void _SetCasinoEnabled(bool v) { }
    public void _SetBazaarEnabled(bool v) { }
    public void _SetBackpackEnabled(bool v) { }
    public void _SetAchievementsEnabled(bool v) { }
    public void _SetArenaEnabled(bool v) { }
    public void _SetRaidsEnabled(bool v) { }
    public void _SetShrineEnabled(bool v) { }
    public void _SetBountyHunterEnabled(bool v) { }
    public void _SetDarkPortalEnabled(bool v) { }
    public void _SetDarkPortalPaladinEnabled(bool v) { }
    public void _SetDarkPortalOsirisEnabled(bool v) { }
    public void _SetDarkPortalBlobEnabled(bool v) { }
    public void _SetDarkPortalDaysOffset(int v) { }
    public void _SetCardDraw1PriceGems(int v) { }
    public void _SetCardDraw5PriceGems(int v) { }
    public void _SetCardDraw1PriceGold(int v) { }
    public void _SetCardDraw5PriceGold(int v) { }
    public void _SetCardDraw1PriceTickets(int v) { }
    public void _SetCardDraw5PriceTickets(int v) { }
    public void _SetTokenDrawPriceTickets(int v) { }
    public void _SetTolenDrawPriceGems(int v) { }
    public void _SetGemsSaleMult(float v) { }
    public void _SetGemsSaleDescription1(string v) { }
    public void _SetGemsSaleDescription2(string v) { }
    public void _SetEvolutionRarePriceGold(int v) { }
    public void _SetEvolutionRarePriceGems(int v) { }
    public void _SetEvolutionEpicPriceGold(int v) { }
    public void _SetEvolutionEpicPriceGems(int v) { }
    public void _SetEvolutionLegendaryPriceGold(int v) { }
    public void _SetEvolutionLegendaryPriceGems(int v) { }
    public void _SetDarkEssencesForForge(int v) { }
    public void _SetNextUpdateEnabled(bool v) { }
    public void _SetNextUpdateDescription(string v) { }
    public void _SetNextUpdateProgress(float v) { }
    public void _SetArenaSeason(string v) { }
    // user data
    public void _SetPlayerLevel(int v) { }
    public void _SetExp(int v) { }
    public void _SetLoginRewardEnabled(bool v) { }
    public void _SetAdSpinEnabled(bool v) { }
    public void _SetSpinsSpinned(int v) { }
    public void _SetGenerateNewBazaarDeals(bool v) { }
    public void _SetBazaarDealIDs(int[] v) { }
    public void _SetBazaarDealSoldOuts(bool[] v) { }
    public void _SetCardDeckString(string v) { }
    public void _SetCardBuildString(string v) { }
    public void _SetTokensInBagString(string v) { }
    public void _SetGemsDrawnLegendary(bool v) { }
    public void _SetClaimedDailyQuests(int[] v) { }
    public void _SetCampaignStars(int quest, int[] stars) { }
    public void _SetStarChestOpened_10(bool v) { }
    public void _SetStarChestOpened_20(bool v) { }
    public void _SetStarChestOpened_30(bool v) { }
    public void _SetStarChestOpened_40(bool v) { }
    public void _SetStarChestOpened_50(bool v) { }
    public void _SetStarChestOpened_60(bool v) { }
    public void _SetStarChestOpened_70(bool v) { }
    public void _SetStarChestOpened_80(bool v) { }
    public void _SetStarChestOpened_90(bool v) { }
    public void _SetStarChestOpened_100(bool v) { }
    public void _SetStarChestOpened_110(bool v) { }
    public void _SetStarChestOpened_120(bool v) { }
    public void _SetStarChestOpened_130(bool v) { }
    public void _SetStarChestOpened_140(bool v) { }
    public void _SetGoldTributeBonus(int v) { }
    public void _SetXpTributeBonus(int v) { }
    public void _SetOneTimePurchaseBought_1(bool v) { }
    public void _SetOneTimePurchaseBought_2(bool v) { }
    public void _SetOneTimePurchaseBought_3(bool v) { }
    public void _SetOneTimePurchaseBought_4(bool v) { }
    public void _SetOneTimePurchaseBought_5(bool v) { }
    public void _SetOneTimePurchaseBought_6(bool v) { }
    public void _SetQuestChestsClaimed(bool[] v) { }
    public void _SetTutorialChunkStatuses(string[] v) { }
    public void _SetDarkEssences(int v) { }
    public void _SetRichHordeFound(int v) { }
    public void _SetArenaEntries(int v) { }
    public void _SetArenaRewardClaimed(bool v) { }
    public void _SetIsLord(bool v) { }
    public void _SetCheaterFlag(bool v) { }
    public void _SetOfferOffered_Sale90(bool v) { }
    public void _SetOfferOffered_2ndMyth(bool v) { }
    public void _SetOfferOffered_StarterPack(bool v) { }
    public void _SetOfferOffered_MiddlePack(bool v) { }
    public void _SetRubyMineLvl(int v) { }
    public void _SetRubyStorageLvl(int v) { }
    public void _SetRaidsMarketSoldOuts(List<int> v) { }
    public void _SetRaidsShieldExpiration(long v) { }
    public void _SetRaidsShieldUnlocked(bool v) { }
    public void _SetRetaliationUnlocked(bool v) { }
    public void _SetChatStatus(int v) { }
}

public enum CHAT_STATUS { }

public class ImmortalUI : MonoBehaviour
{
    public static ImmortalUI Instance { get; set; }
    public InfoPanel infoPanel;
    public RewardPanel rewardPanel;
    public ConnectionSoftPanel connectionSoftPanel;
    public CardSelectionScreen cardSelectionScreen;
    public ConfirmationScreen confirmationScreen;
    public CardDescriptionScreen cardDescriptionScreen;
}

public class InfoPanel : MonoBehaviour
{
    public void Show(string title, string description, Color color = default(Color)) { }
}

public class ConnectionSoftPanel : MonoBehaviour
{
    public void Show() { }
    public void Hide() { }
}
