using System;
using System.Collections.Generic;
using System.Linq;
using PlayFab;
using PlayFab.ClientModels;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using BrivaVia;
using Xunit;

/// <summary>The bounty hunter, the dark portal, its rewards screen and its time keeper.</summary>
public class HuntAndPortalTests
{
	static T Get<T>(string name) where T : Component { return World.Get<T>(name); }
	static BattleTransporter Transporter { get { return BattleTransporter.Instance; } }
	static PlayFabMaster Master { get { return PlayFabMaster.Instance; } }

	// The server clock moved to the given day of the portal's seven-day cycle (no days offset), at that hour.
	static double OffsetTo(int cycleDay, double hour)
	{
		DateTime now = DateTime.UtcNow;
		int today = (int)((now.Date - new DateTime(2001, 1, 1)).TotalDays % 7);
		return (now.Date.AddDays((cycleDay - today + 7) % 7).AddHours(hour) - now).TotalDays;
	}

	// Boots (the portal open unless told otherwise) and enters the SinglePlayer scene.
	static void Enter(double offsetDays, params string[] build)
	{
		World.Start(offsetDays: offsetDays);
		foreach (string type in build)
		{
			CardDefinition card = CardDefinition.FromData(type, 0, null);
			PlayerCards.Instance.AddCardToDeck(card, false);
			PlayerCards.Instance.MoveCardFromDeckToBuild(card, PlayerCards.Instance.CardBuild.Count, true);
		}
		SceneManager.LoadScene("SinglePlayer");
		World.Run(0.5f);
	}

	static void Enter(params string[] build) { Enter(OffsetTo(5, 12), build); }

	// What the battle scene leaves behind when it ends and loads its return scene.
	static void ReturnFromBattle(bool won)
	{
		Transporter.BattleFoughtCurrently = true;
		Transporter.BattleWon = won;
		SceneManager.LoadScene(Transporter.ReturnSceneName ?? "SinglePlayer");
		World.Run(0.5f);
	}

	// The next Random.value is at most (or above) the bounty hunter's 0.25 double reward chance.
	static void NextRandomValueLow(bool low)
	{
		for (int seed = 0; ; seed++)
		{
			UnityEngine.Random.InitState(seed);
			if ((UnityEngine.Random.value <= 0.25f) == low)
			{
				UnityEngine.Random.InitState(seed);
				return;
			}
		}
	}

	static int Seconds(string countdown) { return (int)TimeSpan.Parse(countdown).TotalSeconds; }

	// How many printed lines hold the text.
	static int Printed(string text) { return World.Output.Split('\n').Count(l => l.Contains(text)); }

	[Fact]
	public void BountyHunterFindsAGangFightsItAndIsRewarded()
	{
		Enter("RAT", "RAT");
		PlayFabClientAPI.UpdateUserTitleDisplayName(new UpdateUserTitleDisplayNameRequest { DisplayName = "Hunter" }, null, null);
		BountyHunterScreen screen = Get<BountyHunterScreen>("BountyHunterScreen");
		Assert.True(Get<UnityEngine.UI.Button>("BountyHunterButton").Click());
		World.Run(0.5f);
		Assert.Equal("Rookie", screen.titleText.text);
		Assert.Equal("15", screen.priceText.text);
		Assert.True(screen.findGangButton.interactable);

		int food = Skorepina.Currency.Food.Amount;
		Assert.True(screen.findGangButton.Click());
		World.Run(0.5f);
		Assert.Equal(food - 15, Skorepina.Currency.Food.Amount);
		Assert.True(screen.gangPanel.panel.activeSelf);
		Assert.Equal("RAT 0, RAT 0", screen.gangPanel.gangText.text);

		screen.gangPanel.FightTapped();
		Assert.Equal("Battle", SceneManager.GetActiveScene().name);
		Assert.Equal(new[] { "RAT", "RAT" }, Transporter.EnemyBuild.Select(c => c.Type));
		Assert.Equal(2, Transporter.PlayerBuild.Count);
		Assert.Equal(20, (int)Transporter.RewardGold);
		Assert.Equal(1, (int)Transporter.RewardCardRare);
		Assert.Equal("SinglePlayer", Transporter.ReturnSceneName);

		int gold = Skorepina.Currency.Gold.Amount, dust = Skorepina.Currency.Dust.Amount, deck = PlayerCards.Instance.CardDeck.Count;
		NextRandomValueLow(false);
		ReturnFromBattle(true);
		screen = Get<BountyHunterScreen>("BountyHunterScreen");
		Assert.True(screen.panel.activeSelf);
		Assert.False(Get<MainScreen_SinglePlayer>("MainScreen").panel.activeSelf);
		Assert.Equal(1, Skorepina.Stats.gangsDefeated.Overall);
		Assert.Equal("1", screen.gangDefeatedText.text);
		Assert.Equal(gold + 20, Skorepina.Currency.Gold.Amount);
		Assert.Equal(dust + 4, Skorepina.Currency.Dust.Amount);
		Assert.Equal(deck + 1, PlayerCards.Instance.CardDeck.Count);
		Assert.Contains("RewardPanel - +20 GOLD", World.Output);
		Assert.False(Transporter.BattleFoughtCurrently);
		Assert.Equal("1. Hunter 1", screen.leaderboard.entriesText.text);
		Assert.Contains("CardGotFromBountyHunter RAT 0", PlayFabServer.GetUserData("dev-1", "WorldLog"));
	}

	[Fact]
	public void DarkPortalShowsFightsARichHerdForgesAndBuysEssence()
	{
		Enter("RAT");
		DarkPortalScreen screen = Get<DarkPortalScreen>("DarkPortalScreen");
		screen.Show();
		World.Run(0.5f);
		Assert.Equal(10000, screen.progressBar.valueMax);
		Assert.Equal("0 / 10000", screen.progressBar.valueText.text);
		Assert.False(screen.forgeButton.interactable);
		Assert.Equal("100", screen.richHerdPriceText.text);
		Assert.Equal("Paladin, Osiris, Blob", screen.summonCardNameText.text);

		Skorepina.Currency.Gems.Amount += 1000;
		World.Run(0.5f);
		screen.BuyDarkEssenceTapped();
		Assert.Equal("Buy 1000 dark essence for 1000 gems?", ImmortalUI.Instance.confirmationScreen.questionText.text);
		ImmortalUI.Instance.confirmationScreen.ConfirmTapped();
		World.Run(0.5f);
		Assert.Equal(1000, Master.DarkEssences);
		Assert.Equal(300, Skorepina.Currency.Gems.Amount);
		Assert.Equal("1000 / 10000", screen.progressBar.valueText.text);

		Master.UpdateDarkEssences(10000);
		screen.Show();
		int deck = PlayerCards.Instance.CardDeck.Count;
		Assert.True(screen.forgeButton.Click());
		Assert.Equal(0, Master.DarkEssences);
		Assert.Equal(deck + 1, PlayerCards.Instance.CardDeck.Count);
		Assert.Contains(PlayerCards.Instance.CardDeck.Last().Type, new[] { "PALADIN", "OSIRIS", "BLOB" });

		Assert.True(screen.fightRichHerdButton.Click());
		World.Run(0.5f);
		Assert.Equal(200, Skorepina.Currency.Gems.Amount);
		Assert.Equal(1, Master.RichHordeFound);
		Assert.Equal("Battle", SceneManager.GetActiveScene().name);
		Assert.True(Transporter.IsRichHerd && Transporter.ReturnToDarkPortal && Transporter.AllowLastStand);
		Assert.Equal(8, Transporter.EnemyBuild.Count(c => c.Type == "NECROMANCER"));
	}

	[Fact]
	public void AWonHerdReturnsToThePortalWithItsRewardsALostOneWithNone()
	{
		Enter("RAT");
		Assert.True(Get<UnityEngine.UI.Button>("DarkPortalButton").Click());
		DarkPortalScreen portal = Get<DarkPortalScreen>("DarkPortalScreen");
		Assert.True(Get<UnityEngine.UI.Button>("FightHerdButton").Click());
		ReturnFromBattle(true);

		DarkPortalRewardsScreen rewards = Get<DarkPortalRewardsScreen>("DarkPortalRewardsScreen");
		portal = Get<DarkPortalScreen>("DarkPortalScreen");
		Assert.True(rewards.panel.activeSelf && portal.panel.activeSelf);
		Assert.InRange(Master.DarkEssences, 37, 42);
		Assert.Equal("" + Master.DarkEssences, rewards.rewardText_DarkEssence.text);
		Assert.Equal(Master.DarkEssences + " / 10000", portal.progressBar.valueText.text);
		Assert.Contains("RewardPanel - +" + Master.DarkEssences + " Dark Essence", World.Output);
		GameObject[] shown = { rewards.rewardGO_XP, rewards.rewardGO_Gold, rewards.rewardGO_Gems, rewards.rewardGO_Food, rewards.rewardGO_Ticket, rewards.rewardGO_Token };
		Assert.Single(shown, go => go.activeSelf);
		Assert.False(Transporter.BattleFoughtCurrently || Transporter.ReturnToDarkPortal);
		Assert.True(Get<UnityEngine.UI.Button>("DarkPortalRewardsOk").Click());
		Assert.True(portal.panel.activeSelf && !rewards.panel.activeSelf);

		int essences = Master.DarkEssences, gold = Skorepina.Currency.Gold.Amount, panels = Printed("RewardPanel");
		Assert.True(Get<UnityEngine.UI.Button>("FightHerdButton").Click());
		ReturnFromBattle(false);
		portal = Get<DarkPortalScreen>("DarkPortalScreen");
		Assert.True(portal.panel.activeSelf);
		Assert.False(Get<DarkPortalRewardsScreen>("DarkPortalRewardsScreen").panel.activeSelf);
		Assert.Equal(essences, Master.DarkEssences);
		Assert.Equal(gold, Skorepina.Currency.Gold.Amount);
		Assert.Equal(panels, Printed("RewardPanel"));
		Assert.False(Transporter.BattleFoughtCurrently || Transporter.ReturnToDarkPortal);
	}

	[Fact]
	public void TimeKeeperClosesThePortalAndCountsDownToItsOpening()
	{
		World.Start(offsetDays: OffsetTo(4, 12));
		Master.UpdateDarkEssences(500);
		SceneManager.LoadScene("SinglePlayer");
		World.Run(0.5f);

		TimeKeeper keeper = Get<TimeKeeper>("DarkPortalTimeKeeper");
		Assert.True(keeper.closedGO.activeSelf && !keeper.openedGO.activeSelf);
		Assert.True(keeper.button.Disabled);
		Assert.False(Get<UnityEngine.UI.Button>("DarkPortalButton").interactable);
		Assert.Equal(0, Master.DarkEssences);
		int left = Seconds(keeper.closedTime.text);
		Assert.InRange(left, 12 * 3600 - 10, 12 * 3600);
		World.Run(3f);
		Assert.InRange(Seconds(keeper.closedTime.text), left - 4, left - 2);
	}

	[Fact]
	public void TitlesFollowTheThresholdsAndAreLoggedOnceWhenEarned()
	{
		Enter();
		BountyHunterScreen screen = Get<BountyHunterScreen>("BountyHunterScreen");
		Advertisement.Ready = false;
		try
		{
			// gangs defeated before the win, the title after it, the title logged by that win
			var cases = new[] { Tuple.Create(5, "Tracker", (string)null), Tuple.Create(20, "Pathfinder", (string)null),
				Tuple.Create(100, "Manhunter", "Vice"), Tuple.Create(101, "Manhunter", (string)null),
				Tuple.Create(1000, "Veteran Hunter", "Bounty Hunter"), Tuple.Create(30000, "Hunter of Hunters", "God Hunter") };
			foreach (var c in cases)
			{
				Skorepina.Stats.gangsDefeated.Add(c.Item1 - Skorepina.Stats.gangsDefeated.Overall);
				Transporter.BattleFoughtCurrently = Transporter.BattleWon = true;
				int logged = Printed("GotNewBountyHunterTitle");
				screen.Show();
				screen.Hide();
				World.Run(0.5f);
				Assert.Equal(c.Item2, screen.titleText.text);
				string[] lines = World.Output.Split('\n').Where(l => l.Contains("GotNewBountyHunterTitle")).Skip(logged).ToArray();
				Assert.Equal(c.Item3 == null ? new string[0] : new[] { "WorldLoggerDWL - GotNewBountyHunterTitle " + c.Item3 }, lines.Select(l => l.TrimEnd()));
			}
			Assert.Contains("GotNewBountyHunterTitle Vice\nGotNewBountyHunterTitle Bounty Hunter\n", PlayFabServer.GetUserData("dev-1", "WorldLog"));
		}
		finally
		{
			Advertisement.Ready = true;
		}
	}

	[Fact]
	public void WinsAreDoubledOnlyByAFinishedAd()
	{
		Enter();
		BountyHunterScreen screen = Get<BountyHunterScreen>("BountyHunterScreen");
		RewardDobler dobler = screen.rewardDobler;
		// the ad's result, whether the double is tapped, the ad ready at the tap, the gold multiplier
		var cases = new[] { Tuple.Create(ShowResult.Finished, true, true, 2), Tuple.Create(ShowResult.Skipped, true, true, 1),
			Tuple.Create(ShowResult.Failed, true, true, 1), Tuple.Create(ShowResult.Finished, false, true, 1),
			Tuple.Create(ShowResult.Finished, true, false, 1) };
		try
		{
			foreach (var c in cases)
			{
				Advertisement.NextResult = c.Item1;
				Transporter.BattleFoughtCurrently = Transporter.BattleWon = true;
				Transporter.RewardGold = 40;
				int gold = Skorepina.Currency.Gold.Amount;
				NextRandomValueLow(true);
				screen.Show();
				screen.Hide();
				Assert.True(dobler.panel.activeSelf);
				Assert.Equal("80", dobler.goldText.text);
				Assert.Equal(gold, Skorepina.Currency.Gold.Amount);
				Advertisement.Ready = c.Item3;
				if (c.Item2) dobler.DoubleTapped(); else dobler.NoThanksTapped();
				Advertisement.Ready = true;
				World.Run(0.5f);
				Assert.False(dobler.panel.activeSelf);
				Assert.Equal(gold + 40 * c.Item4, Skorepina.Currency.Gold.Amount);
				Assert.False(Transporter.BattleFoughtCurrently);
			}

			// A lost battle only clears the transporter.
			Transporter.BattleFoughtCurrently = true;
			Transporter.RewardGold = 40;
			int before = Skorepina.Currency.Gold.Amount;
			screen.Show();
			Assert.Equal(before, Skorepina.Currency.Gold.Amount);
			Assert.False(Transporter.BattleFoughtCurrently || dobler.panel.activeSelf);
		}
		finally
		{
			Advertisement.NextResult = ShowResult.Finished;
			Advertisement.Ready = true;
		}
	}

	[Fact]
	public void EssenceIsCappedAtTheForgeThresholdAndTooFewGemsBuyNothing()
	{
		Enter("RAT");
		Master.UpdateDarkEssences(9980);
		Get<DarkPortalScreen>("DarkPortalScreen").FightRichHerdTapped();
		World.Run(0.5f);
		ReturnFromBattle(true);
		Assert.Equal(10000, Master.DarkEssences);
		Assert.Equal("20", Get<DarkPortalRewardsScreen>("DarkPortalRewardsScreen").rewardText_DarkEssence.text);

		DarkPortalScreen screen = Get<DarkPortalScreen>("DarkPortalScreen");
		ConfirmationScreen confirmation = ImmortalUI.Instance.confirmationScreen;
		screen.BuyDarkEssenceTapped();
		confirmation.CancelTapped();
		Assert.False(confirmation.panel.activeSelf);
		int hits = Printed("[Audio] BattleHit");
		screen.BuyDarkEssenceTapped();
		confirmation.ConfirmTapped();
		World.Run(0.5f);
		Assert.Equal(hits + 1, Printed("[Audio] BattleHit"));
		Assert.Equal(200, Skorepina.Currency.Gems.Amount);
		Assert.Equal(10000, Master.DarkEssences);
	}

	[Fact]
	public void ModesSwitchedOffInTheTitleDataAreClosedAndTheirTapsOpenNothing()
	{
		World.Start();
		PlayFabServer.SetTitleData("BountyHunterEnabled", "false");
		PlayFabServer.SetTitleData("DarkPortalEnabled", "false");
		World.Start("dev-1", World.Store, OffsetTo(5, 12));
		SceneManager.LoadScene("SinglePlayer");
		World.Run(0.5f);
		SinglePlayerGui gui = SinglePlayerManager.Instance.gui;
		Assert.True(gui.bountyHunterClosedGO.activeSelf && gui.bountyHunterButton.Closed);
		Assert.True(gui.darkPortalClosedGO.activeSelf && gui.darkPortalButton.Closed);
		Assert.False(Get<UnityEngine.UI.Button>("BountyHunterButton").Click());
		Assert.False(Get<UnityEngine.UI.Button>("DarkPortalButton").Click());
		World.Run(2f);
		Assert.False(Get<UnityEngine.UI.Button>("DarkPortalButton").Click());
		Assert.True(gui.mainScreen.panel.activeSelf);
		Assert.False(gui.bountyHunterScreen.panel.activeSelf || gui.darkPortalScreen.panel.activeSelf);
	}

	[Fact]
	public void ForgeSummonsOnlyEnabledCards()
	{
		World.Start();
		PlayFabServer.SetTitleData("DarkPortalOsirisEnabled", "false");
		World.Start("dev-1", World.Store, OffsetTo(5, 12));
		SceneManager.LoadScene("SinglePlayer");
		World.Run(0.5f);
		DarkPortalScreen screen = Get<DarkPortalScreen>("DarkPortalScreen");
		screen.Show();
		Assert.Equal("Paladin, Blob", screen.summonCardNameText.text);

		UnityEngine.Random.InitState(5);
		var summoned = new HashSet<string>();
		for (int i = 0; i < 30; i++)
		{
			screen.ForgeTapped();
			summoned.Add(PlayerCards.Instance.CardDeck.Last().Type);
		}
		Assert.Equal(new[] { "BLOB", "PALADIN" }, summoned.OrderBy(t => t));
	}

	[Theory]
	// cycle day, hour, days offset of the title, open, seconds to the change
	[InlineData(4, 18, 0, false, 6 * 3600)]
	[InlineData(5, 0.5, 0, true, 2 * 86400 - 1800)]
	[InlineData(6, 20, 0, true, 4 * 3600)]
	[InlineData(0, 12, 0, false, 4 * 86400 + 12 * 3600)]
	[InlineData(5, 12, 1, false, 12 * 3600)]
	[InlineData(6, 12, 1, true, 36 * 3600)]
	public void PortalIsOpenTwoDaysInSevenAndCountsDownToTheChange(int day, double hour, int daysOffset, bool open, int seconds)
	{
		World.Start();
		PlayFabServer.SetTitleData("DarkPortalDaysOffset", "" + daysOffset);
		World.Start("dev-1", World.Store, OffsetTo(day, hour));
		SceneManager.LoadScene("SinglePlayer");
		World.Run(0.5f);

		TimeKeeper keeper = Get<TimeKeeper>("DarkPortalTimeKeeper");
		Assert.Equal(open, keeper.openedGO.activeSelf);
		Assert.Equal(!open, keeper.closedGO.activeSelf);
		Assert.Equal(!open, keeper.button.Disabled);
		string text = keeper.openedTime.text;
		int left = text.Contains("d ") ? int.Parse(text.Split('d')[0]) * 86400 + Seconds(text.Split(' ')[1]) : Seconds(text);
		Assert.InRange(left, seconds - 10, seconds);
	}

	[Theory]
	// the last closed or open day of the cycle, ten seconds before its end (the last positive count rounds to 1)
	[InlineData(4, false)]
	[InlineData(6, true)]
	public void CountdownPassingTheChangeOpensOrClosesThePortal(int day, bool open)
	{
		World.Start(offsetDays: OffsetTo(day, 24 - 10.0 / 3600));
		SceneManager.LoadScene("SinglePlayer");
		World.Run(0.5f);
		TimeKeeper keeper = Get<TimeKeeper>("DarkPortalTimeKeeper");
		Assert.Equal(open, keeper.openedGO.activeSelf);

		World.Run(15f);
		Assert.Equal(!open, keeper.openedGO.activeSelf);
		Assert.Equal(open, keeper.closedGO.activeSelf && keeper.button.Disabled);
		Assert.StartsWith(open ? "4d 23:59:" : "1d 23:59:", keeper.openedTime.text);
	}
}
