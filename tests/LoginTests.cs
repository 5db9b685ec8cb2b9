/*
 * Runs the game's login, load and save paths end to end through World, EngineLoop and
 * PlayFabServer, and checks the results on the server's user data, on PlayFabMaster and on the
 * info panel. Most tests start a session with World.Start, change server data or act in the game,
 * and let time pass with World.Run so requests complete. They then restart on the same World.Store
 * to see what a new session reads back. The multiple-login tests put two device ids on one account
 * through the stored UniqueID pref and check the device and timestamp keys. The rest call the
 * loader, the detection objects and the currency and stats accessors directly to check defaults,
 * parsing and gating.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using BrivaVia;
using CodeStage.AntiCheat.ObscuredTypes;
using PlayFab;
using PlayFab.ClientModels;
using UnityEngine;
using Xunit;

/// <summary>
/// Log in, load, save, multiple login, soft ban, currencies, cheat attempts.
/// </summary>
public class LoginTests
{
	/// <summary>
	/// User data key holding the device id of the session that holds the login; a quit or a logout
	/// writes "none" into it, as the tests below check.
	/// </summary>
	const string DeviceKey = "Skorepina_LoggedDeviceID";
	/// <summary>
	/// User data key for the login timestamp, rewritten every timestampingInterval while a
	/// validated session runs.
	/// </summary>
	const string StampKey = "Skorepina_LoggedTimestamp";

	static PlayFabLogin Login { get { return Skorepina.Account.Login; } }
	/// <summary>
	/// Saver and Loader are looked up on PlayFabMaster.Instance at each access, so after a restart
	/// they return the new session's components.
	/// </summary>
	static PlayFabDataSaver Saver { get { return PlayFabMaster.Instance.GetComponent<PlayFabDataSaver>(); } }
	static PlayFabDataLoader Loader { get { return PlayFabMaster.Instance.GetComponent<PlayFabDataLoader>(); } }
	static InfoPanel Info { get { return ImmortalUI.Instance.infoPanel; } }

	static bool Loaded()
	{
		// Ends true only when CallAfterEverythingIsLoaded ran the action before returning, that is
		// when loading had already finished; an action queued for later leaves it false.
		bool loaded = false;
		PlayFabMaster.Instance.CallAfterEverythingIsLoaded(() => loaded = true);
		return loaded;
	}

	// A restart on a second device that holds the first one's login (its UniqueID pref).
	static void StartSecondDevice(double offsetDays = 0)
	{
		// Gives the second device its own prefs file, so dev-1's prefs stay as they are, and
		// plants dev-1's UniqueID in it so the login lands on dev-1's account.
		PlayerPrefs.FilePath = World.Store + ".dev-2.prefs.json";
		PlayerPrefs.SetString("UniqueID", "dev-1");
		PlayerPrefs.Save();
		// Uses the same server store; offsetDays moves the session's clock forward, which the
		// stale-stamp cases need.
		World.Start("dev-2", World.Store, offsetDays);
	}

	[Fact]
	public void NewDeviceLogsInAndLoads()
	{
		World.Start("dev-1");

		Assert.True(Loaded());
		// Reads the private progress field by reflection; it must have reached 1 once loading is
		// done.
		Assert.Equal(1f, (float)typeof(PlayFabLogin).GetField("progress", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Login));
		Assert.Contains("New: True", World.Output);
		Assert.Contains("Version OK: True, multiple login OK: True, behaviour: FINE, soft banned: False", World.Output);
		// A fresh login writes its own device id into the device key.
		Assert.Equal("dev-1", PlayFabServer.GetUserData("dev-1", DeviceKey));
		Assert.False(Info.panel.activeSelf);
	}

	[Fact]
	public void NewerServerVersionStopsTheLoadAndTellsThePlayer()
	{
		World.Start("dev-1");
		// A server version above the "1" that the app uploads as its own (see the soft ban test)
		// makes the next start stop before loading.
		PlayFabServer.SetTitleData("version_Android", "2");
		World.Start("dev-1", World.Store);

		Assert.False(Loaded());
		Assert.Contains("Old version detected", World.Output);
		Assert.True(Info.panel.activeSelf);
		Assert.Equal("New version", Info.titleText.text);
	}

	[Fact]
	public void ABannedAccountIsTold()
	{
		World.Start("dev-1");
		PlayFabServer.Ban("dev-1");
		World.Start("dev-1", World.Store);

		Assert.False(Loaded());
		Assert.Equal("Account banned", Info.titleText.text);
	}

	[Fact]
	public void LoadBringsTitleDataUserDataAndValorAndRunsWaitingActions()
	{
		World.Start("dev-1");
		PlayFabServer.SetTitleData("Arena_Season", "S9");
		PlayFabServer.SetTitleData("CardDraw1PriceGems", "77");
		PlayFabServer.SetUserData("dev-1", "PlayerLevel", "12");
		Saver.UpdateArenaSeasonValor("S9", 42);
		// The one-second run lets the valor save reach the server before the restart reads it
		// back.
		World.Run(1);
		World.Start("dev-1", World.Store);

		PlayFabMaster master = PlayFabMaster.Instance;
		Assert.Equal("S9", master.ArenaSeason);
		Assert.Equal(77, master.CardDraw1PriceGems);
		Assert.Equal(12, master.PlayerLevel);
		Assert.Equal(42, master.Valor);
		// After loading, a newly queued action runs at once and exactly once.
		int runs = 0;
		master.CallAfterEverythingIsLoaded(() => runs++);
		Assert.Equal(1, runs);
	}

	[Fact]
	public void ActionsWaitUntilEverythingIsLoadedThenRunOnce()
	{
		World.Start("dev-1");
		// Resetting the loop and rebuilding the Boot scene starts loading over, so the action
		// below is queued before loading finishes.
		EngineLoop.Reset();
		Host.Scenes.Build("Boot");
		int runs = 0;
		PlayFabMaster.Instance.CallAfterEverythingIsLoaded(() => runs++);
		Assert.Equal(0, runs);
		// Frames run until the action fires, with 30 as the limit; the two further seconds show it
		// does not run again.
		EngineLoop.RunUntil(() => runs > 0, 30);
		World.Run(2);
		Assert.Equal(1, runs);
	}

	[Fact]
	public void SavesComeBackAfterARestart()
	{
		World.Start("dev-1");
		Saver.UpdateData_PlayerLevel(5);
		PlayFabMaster.Instance.UpdateData_PlayerExp(120);
		Saver.UpdateCampaignStars(2, new[] { 3, 2, 1 });
		Saver.UpdateStarChestOpened_10(true);
		PlayFabMaster.Instance.UpdateQuestChestClaimed(3, true);
		Saver.UpdatePlayerName("Hero");
		World.Run(1);
		// Saves that succeed leave the soft connection panel hidden.
		Assert.False(ImmortalUI.Instance.connectionSoftPanel.panel.activeSelf);
		World.Start("dev-1", World.Store);

		PlayFabMaster master = PlayFabMaster.Instance;
		Assert.Equal(5, master.PlayerLevel);
		Assert.Equal(120, (int)master.Exp);
		Assert.Equal(new[] { 3, 2, 1 }, master.GetCampaignStars(2));
		// A campaign never saved reads back as 15 zero stars.
		Assert.Equal(new int[15], master.GetCampaignStars(1));
		Assert.True(master.StarChestOpened_10);
		// UpdateQuestChestClaimed(3, true) set index 2, so chests are numbered from 1 while the
		// array starts at 0.
		Assert.True(master.QuestChestsClaimed[2]);
		Assert.False(master.QuestChestsClaimed[0]);
		Assert.Equal("Hero", master.PlayerName);
	}

	[Fact]
	public void ANameAnotherPlayerHoldsIsRefused()
	{
		World.Start("dev-1");
		Saver.UpdatePlayerName("Hero");
		World.Run(1);
		// dev-3 is a new account on the same store.
		World.Start("dev-3", World.Store);
		// The lower-case "hero" is still refused while dev-1 holds "Hero", so the name check
		// ignores case, and the local name stays empty.
		Saver.UpdatePlayerName("hero");
		World.Run(1);

		Assert.Equal("", PlayFabMaster.Instance.PlayerName);
		Assert.Equal("Name not available", Info.titleText.text);
		Assert.False(ImmortalUI.Instance.connectionSoftPanel.panel.activeSelf);
	}

	[Fact]
	public void MultipleLoginIsDetectedWhileTheStampIsFresh()
	{
		World.Start("dev-1");
		StartSecondDevice();

		Assert.False(Loaded());
		// Both checks fail: the device key names dev-1, not dev-2, and dev-1's stamp is still
		// fresh.
		Assert.Contains("DeviceID failed. Timestamp failed.", World.Output);
		Assert.Equal("Playing elsewhere", Info.titleText.text);
		// The refused login leaves dev-1's device key in place.
		Assert.Equal("dev-1", PlayFabServer.GetUserData("dev-1", DeviceKey));
	}

	[Fact]
	public void MultipleLoginPassesAfterAQuitOrAnOldStamp()
	{
		World.Start("dev-1");
		World.Run(6); // validated: only a valid login is logged out
		// Quitting marks the player logged out and writes "none", so the second device then passes
		// and takes the key.
		EngineLoop.Quit();
		World.Run(1);
		Assert.Equal("none", PlayFabServer.GetUserData("dev-1", DeviceKey));
		StartSecondDevice();
		Assert.True(Loaded());
		Assert.Equal("dev-2", PlayFabServer.GetUserData("dev-1", DeviceKey));

		// An offset of 0.01 days, about 14.4 minutes, makes dev-2's stamp old enough for dev-1 to
		// pass on the timestamp although the device key names dev-2.
		World.Start("dev-1", World.Store, 0.01);
		Assert.True(Loaded());
		Assert.Contains("DeviceID failed. Timestamp passed.", World.Output);
	}

	[Fact]
	public void LoginIsValidatedAfterItsDelayAndStampedEveryInterval()
	{
		World.Start("dev-1");
		string stamp = PlayFabServer.GetUserData("dev-1", StampKey);
		bool? valid = null;
		Login.CallAfterLoginValidated(v => valid = v);
		// Half a second past the validation delay the callback has reported a valid login.
		World.Run(Login.loginValidationDelay + 0.5f);
		Assert.True(valid);

		// One timestamping interval later the stamp has been rewritten.
		World.Run(Login.multipleLoginDetection.timestampingInterval);
		Assert.NotEqual(stamp, PlayFabServer.GetUserData("dev-1", StampKey));
	}

	[Fact]
	public void ALogoutDuringTheIntervalIsNotStampedOver()
	{
		World.Start("dev-1");
		World.Run(6);
		// After a logout, the next interval's stamp must not write the device id back over "none".
		Login.multipleLoginDetection.MarkPlayerAsLoggedOut();
		World.Run(Login.multipleLoginDetection.timestampingInterval + 1);
		Assert.Equal("none", PlayFabServer.GetUserData("dev-1", DeviceKey));
	}

	[Fact]
	public void FailedStampsRaiseTheErrorOnlyPastTheirAllowance()
	{
		World.Start("dev-1");
		World.Run(6);
		PlayFabServer.Open(null); // nobody logged in any more: the time and the stamp fail
		int interval = Login.multipleLoginDetection.timestampingInterval;
		World.Run(interval + 1); // two failures: the time and its save
		// Two failures stay within the allowance, so no error panel shows yet.
		Assert.False(Info.panel.activeSelf);
		// The next interval's failures go past it and raise the connection error.
		World.Run(interval);
		Assert.Equal("Connection problem", Info.titleText.text);
	}

	[Fact]
	public void AResumeRevalidatesAndQuitsWhenAnotherDeviceHoldsTheLogin()
	{
		World.Start("dev-1");
		World.Run(6);
		// The device key is changed while the session runs; the pause and resume make it validate
		// again, find the mismatch and request a quit.
		PlayFabServer.SetUserData("dev-1", DeviceKey, "dev-9");
		EngineLoop.Pause(true);
		EngineLoop.Pause(false);
		World.Run(6);

		Assert.True(EngineLoop.QuitRequested);
		Assert.Contains("Login is NOT valid. Quitting app.", World.Output);
	}

	[Fact]
	public void AnotherHostTakingTheAccountWhilePausedIsSeenAtResumeAndTheGameQuits()
	{
		World.Start("dev-1");
		World.Run(6);
		string stamp = PlayFabServer.GetUserData("dev-1", StampKey);
		EngineLoop.Pause(true);
		World.Run(700); // no frames: no stamps
		Assert.Equal(stamp, PlayFabServer.GetUserData("dev-1", StampKey));
		// another host on the store takes the account
		File.WriteAllText(World.Store, File.ReadAllText(World.Store).Replace(DeviceKey + "\": \"dev-1", DeviceKey + "\": \"dev-2"));
		EngineLoop.Pause(false);
		World.Run(6);

		Assert.True(EngineLoop.QuitRequested);
		Assert.Contains("Login is NOT valid. Quitting app.", World.Output);
		// The quitting session does not write its own id back over dev-2.
		Assert.Equal("dev-2", PlayFabServer.GetUserData("dev-1", DeviceKey));
	}

	[Fact]
	public void EscapeQuits()
	{
		World.Start("dev-1");
		// One frame with Escape held is enough to request the quit.
		EngineLoop.HoldKey(KeyCode.Escape);
		EngineLoop.Frame();
		Assert.True(EngineLoop.QuitRequested);
	}

	[Fact]
	public void SoftBanIsSeenAtTheNextLoginAndTheVersionIsUploaded()
	{
		World.Start("dev-1");
		// Both the soft ban flag and the uploaded version are read back by the next login.
		Login.softBanDetection.SetSoftBan(true);
		Login.versionDetection.UploadCurrentVersion();
		World.Run(1);
		World.Start("dev-1", World.Store);

		Assert.Contains("soft banned: True", World.Output);
		Assert.Equal("1", PlayFabServer.GetUserData("dev-1", "currentVersion"));
	}

	[Fact]
	public void CurrencyChangesReachTheServer()
	{
		World.Start("dev-1");
		int changes = 0;
		Skorepina.Currency.Gold.CurrencyChanged += () => changes++;
		Skorepina.Currency.Gold.Amount += 100;
		Skorepina.Currency.Gems.Amount -= 50;
		World.Run(1);
		// Only the Gold change raises Gold's event, and just once.
		Assert.Equal(1, changes);
		World.Start("dev-1", World.Store);

		// The amounts imply 5000 Gold and 300 Gems at the start: after +100 and -50 they read 5100
		// and 250, while the untouched Food keeps its 60.
		Assert.Equal(5100, Skorepina.Currency.Gold.Amount);
		Assert.Equal(250, Skorepina.Currency.Gems.Amount);
		Assert.Equal(60, Skorepina.Currency.Food.Amount);
	}

	[Fact]
	public void SubtractCurrencyAnswersWhetherTheServerTookIt()
	{
		World.Start("dev-1");
		List<bool> answers = new List<bool>();
		// Asking for 61 of the 60 Food is refused and answers false with the amount unchanged; the
		// 20 below is taken, leaving 40, which survives a restart.
		Skorepina.Currency.Food.SubtractCurrency(61, answers.Add);
		World.Run(1);
		Assert.Equal(60, Skorepina.Currency.Food.Amount);
		Skorepina.Currency.Food.SubtractCurrency(20, answers.Add);
		World.Run(1);

		Assert.Equal(new[] { false, true }, answers);
		Assert.Equal(40, Skorepina.Currency.Food.Amount);
		World.Start("dev-1", World.Store);
		Assert.Equal(40, Skorepina.Currency.Food.Amount);
	}

	[Fact]
	public void CheatAttemptsAreCountedAndReportedUnlessFlagged()
	{
		World.Start("dev-1");
		// Reads the private static key of ObscuredInt by reflection and checks it against a fixed
		// value.
		Assert.Equal(476359, typeof(ObscuredInt).GetField("cryptoKey", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null));
		CheatAttemptLogger logger = PlayFabMaster.Instance.GetComponent<CheatAttemptLogger>();
		logger.CheatAttempted();
		// An unflagged player's attempt is reported to analytics, here with an empty player name.
		Assert.Contains("[Analytics] CheatAttempt {PlayerName=, PlayerID=", World.Output);
		Saver.UpdateCheaterFlag(true);
		World.Run(1);
		World.Start("dev-1", World.Store);
		logger = PlayFabMaster.Instance.GetComponent<CheatAttemptLogger>();
		// The first attempt's count survived the restart.
		Assert.Equal(1, Skorepina.Stats.cheatAttempts.Overall);

		logger.CheatAttempted();
		World.Run(1);
		Assert.Equal(2, Skorepina.Stats.cheatAttempts.Overall);
		// Once the cheater flag is saved, attempts are still counted but not reported; this check
		// holds only because World.Output carries just the current session's text.
		Assert.DoesNotContain("[Analytics] CheatAttempt", World.Output);
	}

	[Fact]
	public void DailyStatsCountFromTheServersDay()
	{
		World.Start("dev-1");
		Skorepina.Stats.gangsDefeated.Add(2);
		World.Run(1);
		World.Start("dev-1", World.Store);
		Assert.Equal(2, Skorepina.Stats.gangsDefeated.Daily);

		// A start one day later sets the daily count back to 0 while the overall count keeps its
		// 2, so one more gang makes 3 overall and 1 daily.
		World.Start("dev-1", World.Store, 1);
		Assert.Equal(0, Skorepina.Stats.gangsDefeated.Daily);
		Skorepina.Stats.gangsDefeated.Add(1);
		Assert.Equal(3, Skorepina.Stats.gangsDefeated.Overall);
		Assert.Equal(1, Skorepina.Stats.gangsDefeated.Daily);
	}

	[Fact]
	public void ANewServerDayIsAnnounced()
	{
		World.Start("dev-1");
		int days = 0;
		PlayFabMaster.Instance.NewDayStarted += () => days++;
		// The first check finds the same server day and announces nothing; moving the server clock
		// a day makes the next check raise NewDayStarted once.
		World.Run(PlayFabMaster.Instance.newDayCheckInterval + 1);
		Assert.Equal(0, days);
		PlayFabServer.TimeOffset = TimeSpan.FromDays(1);
		World.Run(PlayFabMaster.Instance.newDayCheckInterval + 1);
		Assert.Equal(1, days);
	}

	[Fact]
	public void LoaderDefaultsDescribeANewPlayer()
	{
		World.Start("dev-1");
		// Empty title and user data must give the new-player defaults checked below, such as
		// 999999 gems per token draw and the minimum date as the raids shield expiration.
		Loader.TitleDataReceived(new GetTitleDataResult { Data = new Dictionary<string, string>() });
		Loader.UserDataReceived(new GetUserDataResult { Data = new Dictionary<string, UserDataRecord>() });

		PlayFabMaster master = PlayFabMaster.Instance;
		Assert.True(master.CasinoEnabled);
		Assert.False(master.DarkPortalPaladinEnabled);
		Assert.Equal(999999, master.TokenDrawPriceGems);
		Assert.Equal("", master.ArenaSeason);
		Assert.True(master.IsLord);
		Assert.Equal(1, master.RubyMineLvl);
		Assert.Equal(new bool[15], master.QuestChestsClaimed);
		Assert.Equal(DateTime.MinValue.ToBinary(), master.RaidsShieldExpiration);
	}

	[Fact]
	public void TitleDecimalsAreReadWithADotOnACommaDevice()
	{
		World.Start("dev-1");
		// Version "0.5" is below the app's own, so the load goes on.
		PlayFabServer.SetTitleData("version_Android", "0.5");
		PlayFabServer.SetTitleData("GemsSaleMult", "1.5");
		CultureInfo culture = CultureInfo.CurrentCulture;
		// Under de-DE a comma is the decimal separator, yet "1.5" must still read as 1.5, so title
		// decimals are parsed with a dot whatever the culture.
		CultureInfo.CurrentCulture = new CultureInfo("de-DE");
		try {
			World.Start("dev-1", World.Store);
		} finally {
			// Restores the culture even if the start throws, so later tests do not run under
			// de-DE.
			CultureInfo.CurrentCulture = culture;
		}

		Assert.True(Loaded());
		Assert.Equal(1.5f, PlayFabMaster.Instance.GemsSaleMult);
	}

	[Fact]
	public void AMalformedValueAppliesNoneOfItsBatch()
	{
		World.Start("dev-1");
		// "yes" is not a valid bool, so the whole batch throws and the valid "5" for SpinPriceGems
		// is not applied either.
		Dictionary<string, string> title = new Dictionary<string, string> { { "SpinPriceGems", "5" }, { "CasinoEnabled", "yes" } };
		Assert.Throws<FormatException>(() => Loader.TitleDataReceived(new GetTitleDataResult { Data = title }));
		Dictionary<string, UserDataRecord> user = new Dictionary<string, UserDataRecord> {
			{ "PlayerLevel", new UserDataRecord { Value = "9" } }, { "BazaarDealIDs", new UserDataRecord { Value = "1;;2" } } };
		// The empty entry in "1;;2" makes the user batch fail as well, so its valid "9" for
		// PlayerLevel is dropped too.
		Assert.Throws<FormatException>(() => Loader.UserDataReceived(new GetUserDataResult { Data = user }));

		// Both values keep what they held before the failed batches: 20 spin gems and level 1.
		Assert.Equal(20, PlayFabMaster.Instance.SpinPriceGemsInit);
		Assert.Equal(1, PlayFabMaster.Instance.PlayerLevel);
	}

	[Fact]
	public void MultipleLoginGatePassesOnceBothInputsArriveInEitherOrder()
	{
		World.Start("dev-1");
		MultipleLoginDetection detection = Login.multipleLoginDetection;
		// User data naming another device, with a stamp taken now.
		GetUserDataResult data = new GetUserDataResult { Data = new Dictionary<string, UserDataRecord> {
			{ DeviceKey, new UserDataRecord { Value = "dev-7" } },
			{ StampKey, new UserDataRecord { Value = "" + DateTime.UtcNow.ToBinary() } } } };
		int passed = 0, detected = 0;
		detection.OnMultipleLoginPassed = () => passed++;
		detection.OnMultipleLoginDetected = () => detected++;

		// Reset clears both inputs; the server time alone decides nothing, and detection fires
		// once the user data completes the pair.
		detection.Reset();
		detection.ServerTimeReceived(DateTime.UtcNow);
		Assert.Equal(0, detected);
		detection.UserDataReceived(data);
		Assert.Equal(1, detected);

		// In the other order, a server time 12 minutes past the stamp makes it stale, so the gate
		// passes despite the other device id.
		detection.Reset();
		detection.UserDataReceived(data);
		detection.ServerTimeReceived(DateTime.UtcNow.AddMinutes(12));
		Assert.Equal(1, passed);
	}

	[Fact]
	public void AFailedSaveTellsThePlayer()
	{
		World.Start("dev-1");
		PlayFabServer.Open(null); // nobody logged in any more
		Saver.UpdateData_PlayerLevel(3);
		World.Run(1);

		// A failed save shows the connection error in the info panel, not in the soft panel.
		Assert.Equal("Connection problem", Info.titleText.text);
		Assert.False(ImmortalUI.Instance.connectionSoftPanel.panel.activeSelf);
	}
}
