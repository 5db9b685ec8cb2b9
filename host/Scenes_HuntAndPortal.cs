/*
 * Builds BlessingsManager, UnityAdsManager, WorldLoggerDWL and ImmortalUI's confirmation screen
 * for the boot scene, and the bounty hunter and dark portal screens for the SinglePlayer scene.
 * Both screens take SinglePlayerManager.Instance.gui from the campaign build. Their back buttons
 * return to its main screen, and each adds an entry button and an inactive closed overlay to that
 * screen's panel. Their windows and sub-panels start inactive.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
	public static partial class Scenes
	{
		static partial void Boot_HuntAndPortal()
		{
			// Three components on their own root objects, with nothing wired into them.
			Add<BlessingsManager>("BlessingsManager");
			Add<UnityAdsManager>("UnityAdsManager");
			Add<WorldLoggerDWL>("WorldLoggerDWL");

			// The confirmation screen lives under ImmortalUI and is registered on it; its two
			// buttons call ConfirmTapped and CancelTapped.
			ConfirmationScreen confirmation = Add<ConfirmationScreen>("ConfirmationScreen", ImmortalUI.Instance.transform);
			confirmation.panel = Panel("ConfirmationPanel", confirmation.transform);
			confirmation.questionText = Txt("ConfirmationText", confirmation.panel.transform);
			Btn("ConfirmButton", confirmation.panel.transform).onClick.AddListener(confirmation.ConfirmTapped);
			Btn("CancelButton", confirmation.panel.transform).onClick.AddListener(confirmation.CancelTapped);
			ImmortalUI.Instance.confirmationScreen = confirmation;
		}

		static partial void SinglePlayer_HuntAndPortal()
		{
			// Both need the campaign's gui and main screen already built.
			BountyHunter();
			DarkPortal();
		}

		static void BountyHunter()
		{
			BountyHunterScreen screen = Add<BountyHunterScreen>("BountyHunterScreen");
			screen.panel = Panel("BountyHunterPanel", screen.transform);
			Transform p = screen.panel.transform;
			screen.titleText = Txt("BountyHunterTitle", p);
			screen.gangDefeatedText = Txt("GangsDefeated", p);
			screen.priceText = Txt("FindGangPrice", p);
			screen.findGangButton = Btn("FindGangButton", p);
			screen.findGangButton.onClick.AddListener(screen.FindGangTapped);
			SinglePlayerGui gui = SinglePlayerManager.Instance.gui;
			Btn("BountyHunterBack", p).onClick.AddListener(gui.ShowMainScreen);
			gui.bountyHunterScreen = screen;

			// Its entry in the main panel, with the overlay that tells it closed.
			Transform main = gui.mainScreen.panel.transform;
			// The entry's Button opens the screen through the gui.
			gui.bountyHunterButton = MenuBtn("BountyHunterButton", main);
			gui.bountyHunterButton.GetComponent<Button>().onClick.AddListener(gui.ShowBountyHunterScreen);
			gui.bountyHunterClosedGO = Obj("BountyHunterClosed", main, false);

			// The leaderboard sits inside the screen's panel, while the gang panel and the reward
			// doubler are siblings of that panel, each with its own inactive window.
			screen.leaderboard = Add<BountyHunterLeaderboard>("BountyHunterLeaderboard", p);
			screen.leaderboard.entriesText = Txt("LeaderboardEntries", screen.leaderboard.transform);

			GangPanel gang = Add<GangPanel>("GangPanel", screen.transform);
			gang.panel = Panel("GangWindow", gang.transform);
			gang.gangText = Txt("GangCards", gang.panel.transform);
			gang.rewardText = Txt("GangReward", gang.panel.transform);
			Btn("GangFightButton", gang.panel.transform).onClick.AddListener(gang.FightTapped);
			screen.gangPanel = gang;

			RewardDobler dobler = Add<RewardDobler>("RewardDobler", screen.transform);
			dobler.panel = Panel("RewardDoblerWindow", dobler.transform);
			Transform d = dobler.panel.transform;
			dobler.goldText = Txt("DoubleGold", d);
			dobler.gemsText = Txt("DoubleGems", d);
			dobler.dustText = Txt("DoubleDust", d);
			dobler.xpText = Txt("DoubleXP", d);
			Btn("DoubleButton", d).onClick.AddListener(dobler.DoubleTapped);
			Btn("NoThanksButton", d).onClick.AddListener(dobler.NoThanksTapped);
			screen.rewardDobler = dobler;
		}

		static void DarkPortal()
		{
			DarkPortalScreen screen = Add<DarkPortalScreen>("DarkPortalScreen");
			screen.panel = Panel("DarkPortalPanel", screen.transform);
			Transform p = screen.panel.transform;
			// The dark essence bar is an EnergyBar with a fill image and a value text.
			screen.progressBar = Add<EnergyBar>("DarkEssenceBar", p);
			screen.progressBar.fillImage = Img("DarkEssenceFill", screen.progressBar.transform);
			screen.progressBar.valueText = Txt("DarkEssenceValue", screen.progressBar.transform);
			screen.forgeButton = Btn("ForgeButton", p);
			screen.forgeButton.onClick.AddListener(screen.ForgeTapped);
			screen.fightRichHerdButton = Btn("FightRichHerdButton", p);
			screen.fightRichHerdButton.onClick.AddListener(screen.FightRichHerdTapped);
			screen.richHerdPriceText = Txt("RichHerdPrice", p);
			screen.summonCardNameText = Txt("SummonCardNames", p);
			Btn("FightHerdButton", p).onClick.AddListener(screen.FightHerdTapped);
			Btn("BuyDarkEssenceButton", p).onClick.AddListener(screen.BuyDarkEssenceTapped);
			SinglePlayerGui gui = SinglePlayerManager.Instance.gui;
			Btn("DarkPortalBack", p).onClick.AddListener(gui.ShowMainScreen);
			gui.darkPortalScreen = screen;

			// The portal's entry in the main panel, opened and closed by its TimeKeeper (wired before it is enabled).
			Transform main = gui.mainScreen.panel.transform;
			MenuButton portalButton = MenuBtn("DarkPortalButton", main);
			portalButton.GetComponent<Button>().onClick.AddListener(gui.ShowDarkPortalScreen);
			gui.darkPortalButton = portalButton;
			gui.darkPortalClosedGO = Obj("DarkPortalClosedOverlay", main, false);
			// The keeper and its opened and closed groups all start inactive; the SetActive(true)
			// below switches on only the keeper, leaving both groups inactive.
			TimeKeeper keeper = Add<TimeKeeper>("DarkPortalTimeKeeper", portalButton.transform, false);
			keeper.openedGO = Obj("DarkPortalOpened", keeper.transform, false);
			keeper.openedTime = Txt("DarkPortalClosesIn", keeper.openedGO.transform);
			keeper.closedGO = Obj("DarkPortalClosed", keeper.transform, false);
			keeper.closedTime = Txt("DarkPortalOpensIn", keeper.closedGO.transform);
			keeper.button = portalButton;
			keeper.gameObject.SetActive(true);

			// The rewards screen is handed to SinglePlayerManager rather than to the gui.
			DarkPortalRewardsScreen rewards = Add<DarkPortalRewardsScreen>("DarkPortalRewardsScreen");
			SinglePlayerManager.Instance.darkPortalRewardsScreen = rewards;
			rewards.panel = Panel("DarkPortalRewardsPanel", rewards.transform);
			Transform r = rewards.panel.transform;
			rewards.rewardText_DarkEssence = Txt("RewardDarkEssence", r);
			// Each reward but dark essence has its own inactive group holding its text; the token
			// group has no text.
			rewards.rewardGO_XP = Obj("RewardXP", r, false);
			rewards.rewardText_XP = Txt("RewardXPText", rewards.rewardGO_XP.transform);
			rewards.rewardGO_Gold = Obj("RewardGold", r, false);
			rewards.rewardText_Gold = Txt("RewardGoldText", rewards.rewardGO_Gold.transform);
			rewards.rewardGO_Gems = Obj("RewardGems", r, false);
			rewards.rewardText_Gems = Txt("RewardGemsText", rewards.rewardGO_Gems.transform);
			rewards.rewardGO_Food = Obj("RewardFood", r, false);
			rewards.rewardText_Food = Txt("RewardFoodText", rewards.rewardGO_Food.transform);
			rewards.rewardGO_Ticket = Obj("RewardTicket", r, false);
			rewards.rewardText_Ticket = Txt("RewardTicketText", rewards.rewardGO_Ticket.transform);
			rewards.rewardGO_Token = Obj("RewardToken", r, false);
			Btn("DarkPortalRewardsOk", r).onClick.AddListener(rewards.Hide);
		}
	}
}
