/*
 * Tests that boot the game for one device, load the multiplayer scene and then check its screens,
 * labels, raided log and raids market. Each test optionally puts a retaliation log on the server
 * and lets the engine run before looking up components by object name. The assertions look at
 * which panels are active, the closed overlays, the arena labels, the log text, the ruby stats,
 * the server copy of the log and the market items. World holds static game state, and its assembly
 * attribute runs these tests one at a time.
 */
using System.Collections.Generic;
using System.Linq;
using PlayFab;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using BrivaVia;
using Xunit;

/// <summary>The multiplayer screens, arena labels, raided log and raids market.</summary>
public class MultiPlayerTests
{
	const string Device = "dev-mp";
	/// <summary>
	/// Fields are new flag, lord flag, rubies and name, and any further pipe stays part of the
	/// name. Bob (30) and Ann (12) are new, giving 42 rubies.
	/// </summary>
	const string Log = "True|True|30|Bob\nFalse|False|5|Old\nTrue|False|12|Ann|the Bold\n";

	/// <summary>
	/// Looked up on every use instead of being cached.
	/// </summary>
	static PlayFabDataSaver Saver { get { return PlayFabMaster.Instance.GetComponent<PlayFabDataSaver>(); } }

	// Logs in (with this retaliation log on the server, if given) and opens the multiplayer scene.
	static MultiPlayerGUI Enter(string retaliationLog = null)
	{
		World.Start(Device);
		if (retaliationLog != null)
		{
			// Written before the scene loads, so the raids screen finds it.
			PlayFabServer.SetUserData(Device, "RetaliationLog", retaliationLog);
		}
		SceneManager.LoadScene("MultiPlayer");
		// Lets the scene finish loading before components are looked up.
		World.Run(0.5f);
		return World.Get<MultiPlayerGUI>("MultiPlayerGUI");
	}

	/// <summary>
	/// Active panels in a fixed order, separated by spaces, for example "main". Gives an empty
	/// string when none is open.
	/// </summary>
	static string OpenPanels(MultiPlayerGUI gui)
	{
		string open = string.Empty;
		if (gui.mainScreen.panel.activeSelf) open += "main ";
		if (gui.arenaScreen.panel.activeSelf) open += "arena ";
		if (gui.raidsScreen.panel.activeSelf) open += "raids ";
		if (gui.raidingWorldScreen.panel.activeSelf) open += "world ";
		return open.Trim();
	}

	[Fact]
	public void EachScreenOpensAloneAndClosingSetsOverlayAndButton()
	{
		MultiPlayerGUI gui = Enter();
		gui.ShowArena();
		Assert.Equal("arena", OpenPanels(gui));

		gui.CloseArena(true);
		Assert.True(gui.arenaClosedGO.activeSelf && gui.arenaButton.Closed);
		Assert.False(gui.arenaButton.GetComponent<Button>().interactable);
		gui.CloseArena(false);
		Assert.False(gui.arenaClosedGO.activeSelf || gui.arenaButton.Closed);
		gui.CloseRaids(true);
		Assert.True(gui.raidsClosedGO.activeSelf && gui.raidsButton.Closed);
	}

	[Fact]
	public void AnArenaSwitchedOffInTheTitleDataIsClosedAndItsTapOpensNothing()
	{
		World.Start(Device);
		PlayFabServer.SetTitleData("ArenaEnabled", "false");
		// Restarts on the same store so the changed title data is read at login.
		World.Start(Device, World.Store);
		SceneManager.LoadScene("MultiPlayer");
		World.Run(0.5f);
		MultiPlayerGUI gui = World.Get<MultiPlayerGUI>("MultiPlayerGUI");
		Assert.True(gui.arenaClosedGO.activeSelf && gui.arenaButton.Closed);
		// The closed button's click returns false and leaves only the main panel open.
		Assert.False(gui.arenaButton.GetComponent<Button>().Click());
		Assert.Equal("main", OpenPanels(gui));
		Assert.False(gui.raidsClosedGO.activeSelf || gui.raidsButton.Closed);
		Assert.True(gui.raidsButton.GetComponent<Button>().Click());
		Assert.Equal("raids", OpenPanels(gui));
	}

	[Fact]
	public void ArenaLabelsFollowTheEntriesWhileShown()
	{
		MultiPlayerGUI gui = Enter();
		gui.ShowArena();
		Text entries = World.Get<Text>("ArenaEntriesText");
		Text gems = World.Get<Text>("ArenaEntriesGemsText");
		// Nothing used yet: 5/5 and 20 gems.
		Assert.Equal("5/5", entries.text);
		Assert.Equal("20", gems.text);

		Saver.UpdateArenaEntries(6);
		// Six used entries show 0/5, not a negative count, and the gem price doubles to 40.
		Assert.Equal("0/5", entries.text);
		Assert.Equal("40", gems.text);

		gui.ShowMainScreen();
		Saver.UpdateArenaEntries(2);
		// The labels do not refresh while the arena is hidden, and showing it again gives 5 - 2 =
		// 3.
		Assert.Equal("0/5", entries.text);
		gui.ShowArena();
		Assert.Equal("3/5", entries.text);
		Assert.Equal("20", gems.text);
	}

	[Fact]
	public void RaidedLogListsNewRaidsOnceAndCountsTheirRubies()
	{
		MultiPlayerGUI gui = Enter(Log);
		int robbed = Skorepina.Stats.rubiesRobbedOf.Overall;
		gui.ShowRaidsScreen();
		World.Run(0.5f);
		RaidedLog log = World.Get<RaidedLog>("RaidedLog");
		Assert.True(log.panel.activeSelf);
		// Only new entries appear, listed newest first. Lords show as "Warlord" in green and the
		// others as "Warlady" in red.
		Assert.Equal("<color=#FF7979>Warlady Ann|the Bold</color> raided you and stole 12 rubies.\n"
			+ "<color=#55C912>Warlord Bob</color> raided you and stole 30 rubies.\n", log.logText.text);
		Assert.Equal(robbed + 42, Skorepina.Stats.rubiesRobbedOf.Overall);
		Assert.Equal(Log.Replace("True|T", "False|T").Replace("True|F", "False|F"),
			PlayFabServer.GetUserData(Device, "RetaliationLog"));

		log.Hide();
		gui.ShowRaidsScreen();
		World.Run(0.5f);
		Assert.False(log.panel.activeSelf);
		Assert.Equal(robbed + 42, Skorepina.Stats.rubiesRobbedOf.Overall);
	}

	[Fact]
	public void RaidsMarketMarksSoldOutItemsAndOpensWithItsTween()
	{
		Enter();
		Saver.UpdateRaidsMarketSoldOut(new List<int> { 1 });
		RaidsMarket market = World.Get<RaidsMarket>("RaidsMarket");
		market.Show();
		Assert.True(market.panel.activeSelf && market.showTween.IsObjectOpened());
		// Sold-out index 1 marks the middle item of the three and disables its buy button.
		Assert.Equal(new[] { false, true, false }, market.items.Select(i => i.soldOutGO.activeSelf).ToArray());
		Assert.Equal(new[] { true, false, true }, market.items.Select(i => i.buyButton.interactable).ToArray());

		World.Get<Button>("RaidsMarketClose").onClick.Invoke();
		Assert.False(market.panel.activeSelf);
		Saver.UpdateRaidsMarketSoldOut(new List<int>());
		market.Show();
		Assert.True(market.showTween.IsObjectOpened());
		Assert.True(market.items.All(i => !i.soldOutGO.activeSelf && i.buyButton.interactable));
	}

	[Fact]
	public void OnlyTheLastShownScreenIsOpen()
	{
		MultiPlayerGUI gui = Enter();
		Assert.Equal("main", OpenPanels(gui));
		gui.ShowRaidingWorldScreen("warlord-7");
		Assert.Equal("world", OpenPanels(gui));
		Assert.Equal("warlord-7", gui.raidingWorldScreen.WarlordID);
		gui.ShowRaidsScreen();
		Assert.Equal("raids", OpenPanels(gui));
		gui.ShowRaidingWorldScreen();
		// Without an argument the screen's warlord ID is empty.
		Assert.Equal("", gui.raidingWorldScreen.WarlordID);
		gui.ShowMainScreen();
		Assert.Equal("main", OpenPanels(gui));
	}

	[Fact]
	public void LogTextIsReadBackAsWritten()
	{
		RetaliationLogger logger = new RetaliationLogger(Log);
		Assert.Equal(3, logger.logItems.Count);
		RetaliationLogger.RetaliationLogItem ann = logger.logItems[2];
		Assert.True(ann.NewLog && !ann.IsLord);
		Assert.Equal(12, ann.RubiesStolen);
		Assert.Equal("Ann|the Bold", ann.WarlordName);
		Assert.Equal(Log, logger.SerializeLog());
		// Null or empty text gives no items.
		Assert.Empty(new RetaliationLogger(null).logItems);
		Assert.Empty(new RetaliationLogger("").logItems);
	}

	[Fact]
	public void RaidedLogStaysClosedWithoutALog()
	{
		MultiPlayerGUI gui = Enter();
		gui.ShowRaidsScreen();
		World.Run(0.5f);
		Assert.True(gui.raidsScreen.panel.activeSelf);
		Assert.False(World.Get<RaidedLog>("RaidedLog").panel.activeSelf);
		// When there was no log, nothing is written back.
		Assert.Null(PlayFabServer.GetUserData(Device, "RetaliationLog"));
	}
}
