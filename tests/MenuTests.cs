/*
 * Checks the main menu's card build, disenchantment and daily quest screens and the login
 * initialization with the same World and PlayFabServer harness, all on the one account named by
 * Device. Enter saves a deck, loads the MainMenu scene and runs half a second so the screens
 * exist. The tests then call the screens' tap handlers, step time with World.Run so saves reach
 * the server, and read the saved values back with Data. Picks in the card selection screen go by
 * the index it lists, which counts each card type still in the deck once.
 */
using System.Collections.Generic;
using System.Linq;
using PlayFab;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using BrivaVia;
using Xunit;

/// <summary>Card build, disenchantment, daily quests and the login initialization.</summary>
public class MenuTests
{
	const string Device = "dev-mm";

	/// <summary>
	/// Builds a level 0 card of the given type; cards of one type compare equal, which the
	/// disenchantment test relies on.
	/// </summary>
	static CardDefinition Card(string type) { return CardDefinition.FromData(type, 0, null); }
	static CardSelectionScreen Selection { get { return ImmortalUI.Instance.cardSelectionScreen; } }
	static MMGui Gui { get { return MMManager.Instance.Gui; } }
	static string Data(string key) { return PlayFabServer.GetUserData(Device, key); }

	// Logs in with these cards in the deck (saved) and opens the main menu.
	static void Enter(params string[] deck)
	{
		World.Start(Device);
		// true saves the deck to the server, so Data("CardDeck") shows it at once.
		PlayerCards.Instance.AddCardsToDeck(deck.Select(Card).ToList(), true);
		SceneManager.LoadScene("MainMenu");
		World.Run(0.5f);
	}

	static void Pick(int index)
	{
		Selection.CardTapped(index);
		World.Run(0.1f);
	}

	[Fact]
	public void CardBuildAddsSwapsAndRemovesThroughTheSelectionScreen()
	{
		Enter("RAT", "WOLF", "DRAGON");
		CardBuildScreen screen = Gui.cardBuildScreen;
		CardBuildSlot[] slots = screen.slots;
		screen.Show();
		// Slot 0 starts empty and tappable; slot 4 stays locked until level 8.
		Assert.True(slots[0].emptyGO.activeSelf && slots[0].button.interactable);
		Assert.True(slots[4].lockedGO.activeSelf);
		Assert.Equal("Unlocks at level 8", World.Get<Text>("CardBuildSlot4LockedText").text);

		slots[0].AddCardTapped();
		Assert.True(Selection.panel.activeSelf);
		// The list shows each deck card as "index: TYPE lvl level", one per line.
		Assert.Equal("0: RAT lvl 0\n1: WOLF lvl 0\n2: DRAGON lvl 0\n", Selection.cardsText.text);
		Pick(0);
		Assert.False(Selection.panel.activeSelf);
		Assert.True(slots[0].filledGO.activeSelf);
		Assert.NotNull(slots[0].cardHolder.GetComponentInChildren<CardPreview>());
		// RAT has left the deck, so index 0 now picks WOLF for slot 1.
		slots[1].AddCardTapped();
		Pick(0);

		// In edit mode slot 0 has no remove button, filled slot 1 has one, and empty slot 2 is not
		// editable.
		screen.EnableEditSlots();
		Assert.True(slots[0].editSlotGO.activeSelf);
		Assert.False(slots[0].removeCardGO.activeSelf);
		Assert.True(slots[1].removeCardGO.activeSelf);
		Assert.False(slots[2].editSlotGO.activeSelf);
		// Editing lists only the cards left in the deck, here DRAGON; picking it sends RAT back to
		// the deck, and removing slot 1 sends WOLF back.
		slots[0].EditCardTapped();
		Assert.Equal("0: DRAGON lvl 0\n", Selection.cardsText.text);
		Pick(0);
		slots[1].RemoveCardTapped();
		Assert.False(slots[1].editSlotGO.activeSelf);

		// Hiding saves both lists as "TYPE,level" entries joined by ";".
		screen.Hide();
		World.Run(0.5f);
		Assert.Equal("DRAGON,0", Data("CardBuild"));
		Assert.Equal("RAT,0;WOLF,0", Data("CardDeck"));
	}

	[Fact]
	public void DisenchantingRemovesTheChosenCopiesAndGrantsTheirDust()
	{
		Enter("RAT", "RAT", "RAT", "WOLF");
		DisenchantmentChamber chamber = World.Get<DisenchantmentChamber>("DisenchantmentChamber");
		int dust = Skorepina.Currency.Dust.Amount;
		chamber.Show();
		chamber.ChooseCardTapped();
		// The three RAT copies appear as one entry.
		Assert.Equal("0: RAT lvl 0\n1: WOLF lvl 0\n", Selection.cardsText.text);
		Pick(0);
		Assert.Equal(Card("RAT"), chamber.slot.Definition);
		Assert.False(chamber.slot.emptyGO.activeSelf);
		// All three copies start chosen, worth 15 dust, so 5 per RAT at level 0; one step less
		// gives 2 copies and 10 dust.
		Assert.Equal("3x", chamber.cardsCountText.text);
		Assert.Equal("15", chamber.dustAmountText.text);

		chamber.LessCardsTapped();
		Assert.Equal("2x", chamber.cardsCountText.text);
		chamber.DisenchantTapped();
		World.Run(0.5f);
		Assert.Equal(dust + 10, Skorepina.Currency.Dust.Amount);
		Assert.Contains("RewardPanel - +10 DUST", World.Output);
		// One RAT is left in the deck and the slot is cleared.
		Assert.Equal("RAT,0;WOLF,0", Data("CardDeck"));
		Assert.Null(chamber.slot.Definition);
		Assert.Equal("0", chamber.dustAmountText.text);
	}

	[Fact]
	public void ACompletedDailyQuestIsClaimedForShredsAndXp()
	{
		Enter();
		Skorepina.Stats.gangsDefeated.Add(3);
		DailyQuestsScreen screen = Gui.dailyQuestsScreen;
		screen.Show();
		World.Run(0.5f);
		DailyQuest quest = screen.quests[0];
		Assert.True(quest.completeGO.activeSelf && quest.unclaimedGO.activeSelf);
		// Three gangs complete quest 0, while quest 1 needs 10 and shows 3/10.
		Assert.Equal("3/10", screen.quests[1].progressText.text);
		Assert.Equal("Defeat 10 gangs today", World.Get<Text>("DailyQuest1Goal").text);
		int shreds = Skorepina.Currency.TicketShreds.Amount;
		int exp = (int)PlayFabMaster.Instance.Exp;

		quest.ClaimTapped();
		World.Run(0.5f);
		Assert.True(quest.claimedGO.activeSelf && !quest.unclaimedGO.activeSelf);
		// Claiming gives 2 ticket shreds and 1000 xp and saves quest index 0 in the claimed list.
		Assert.Equal(shreds + 2, Skorepina.Currency.TicketShreds.Amount);
		Assert.Equal(exp + 1000, (int)PlayFabMaster.Instance.Exp);
		Assert.Equal("0", Data("ClaimedDailyQuests"));
		Assert.Equal((shreds + 2) + "/10", World.Get<TicketShredsLabel>("TicketShredsLabel").label.text);
	}

	[Fact]
	public void LoginInitializationLogsTheLanguageAndUploadsTheVersion()
	{
		World.Start(Device);
		// Within a second and a half the initialization logs the language, uploads version "1" and
		// shows no info panel.
		World.Run(1.5f);
		Assert.Contains("[Analytics] Login {Language=English}", World.Output);
		Assert.Contains("Login Initialized", World.Output);
		Assert.Equal("1", Data("currentVersion"));
		Assert.False(ImmortalUI.Instance.infoPanel.panel.activeSelf);
	}

	[Fact]
	public void TooManyCardsWarningOnlyAbove1000()
	{
		World.Start(Device);
		// Exactly 1000 cards give no warning; 1001 open the info panel with the count.
		PlayFabServer.SetUserData(Device, "CardDeck", string.Join(";", Enumerable.Repeat("RAT,0", 1000)));
		World.Start(Device, World.Store);
		World.Run(1.5f);
		Assert.False(ImmortalUI.Instance.infoPanel.panel.activeSelf);

		PlayFabServer.SetUserData(Device, "CardDeck", string.Join(";", Enumerable.Repeat("RAT,0", 1001)));
		World.Start(Device, World.Store);
		World.Run(1.5f);
		Assert.True(ImmortalUI.Instance.infoPanel.panel.activeSelf);
		Assert.Contains("You hold 1001 cards", ImmortalUI.Instance.infoPanel.descriptionText.text);
	}

	[Fact]
	public void SlotsUnlockAtTheirLevelAndPastTheBuildAreEmpty()
	{
		Enter("RAT", "WOLF");
		PlayerCards.Instance.MoveCardFromDeckToBuild(Card("RAT"), 0, false);
		PlayerCards.Instance.MoveCardFromDeckToBuild(Card("WOLF"), 1, false);
		// At level 5 slots 0 to 3 are open and slot 4 is locked; a filled slot outside edit mode
		// cannot be tapped.
		PlayFabMaster.Instance._SetPlayerLevel(5);
		CardBuildSlot[] slots = Gui.cardBuildScreen.slots;
		Gui.cardBuildScreen.Show();
		Assert.True(slots[1].filledGO.activeSelf && !slots[1].button.interactable);
		Assert.True(slots[2].emptyGO.activeSelf && slots[2].unlockedGO.activeSelf);
		Assert.True(slots[3].unlockedGO.activeSelf);
		Assert.True(slots[4].lockedGO.activeSelf && !slots[4].button.interactable);
	}

	[Fact]
	public void BuildIsSavedOnHideOnlyWhenChanged()
	{
		Enter("RAT", "WOLF");
		CardBuildScreen screen = Gui.cardBuildScreen;
		// false moves the card without saving, so the server build stays empty.
		PlayerCards.Instance.MoveCardFromDeckToBuild(Card("RAT"), 0, false);
		screen.Show();
		// Showing and hiding with no change writes nothing.
		screen.Hide();
		World.Run(0.5f);
		Assert.Equal("", Data("CardBuild"));

		screen.Show();
		screen.slots[1].AddCardTapped();
		Pick(0);
		// Adding WOLF marks the build dirty; the hide saves it and clears the flag.
		Assert.True(screen.IsCardBuildDirty);
		screen.Hide();
		World.Run(0.5f);
		Assert.Equal("RAT,0;WOLF,0", Data("CardBuild"));
		Assert.False(screen.IsCardBuildDirty);
	}

	[Fact]
	public void SelectionTapsOutsideTheListAndCancelChooseNothing()
	{
		Enter("RAT");
		CardBuildSlot slot = Gui.cardBuildScreen.slots[0];
		Gui.cardBuildScreen.Show();
		slot.AddCardTapped();
		// With one card, index 1 picks nothing: it is logged and the screen stays open.
		Pick(1);
		Assert.Contains("CardSelectionScreen - no card at 1", World.Output);
		Assert.True(Selection.panel.activeSelf);
		// Cancel closes the screen and leaves the build and the slot empty.
		Selection.CancelTapped();
		Assert.False(Selection.panel.activeSelf);
		Assert.Empty(PlayerCards.Instance.CardBuild);
		Assert.True(slot.emptyGO.activeSelf);
	}

	[Fact]
	public void CopiesStayBetweenOneAndTheCopiesHeld()
	{
		Enter("WOLF", "WOLF");
		DisenchantmentChamber chamber = World.Get<DisenchantmentChamber>("DisenchantmentChamber");
		chamber.Show();
		// Disenchanting with no card chosen changes nothing.
		chamber.DisenchantTapped();
		Assert.Equal("WOLF,0;WOLF,0", Data("CardDeck"));
		chamber.ChooseCardTapped();
		Pick(0);
		// With both copies chosen the more button is off and a tap keeps 2x; two less taps stop at
		// 1x, worth 20 dust for one WOLF, with the less button off.
		Assert.False(chamber.moreCardsButton.interactable);
		chamber.MoreCardsTapped();
		Assert.Equal("2x", chamber.cardsCountText.text);
		chamber.LessCardsTapped();
		chamber.LessCardsTapped();
		Assert.Equal("1x", chamber.cardsCountText.text);
		Assert.Equal("20", chamber.dustAmountText.text);
		Assert.False(chamber.lessCardsButton.interactable);
		Assert.True(chamber.moreCardsButton.interactable);
	}

	[Fact]
	public void AQuestIsClaimedOncePerServerDay()
	{
		Enter();
		Skorepina.Stats.gangsDefeated.Add(3);
		DailyQuestsScreen screen = Gui.dailyQuestsScreen;
		screen.Show();
		World.Run(0.5f);
		int shreds = Skorepina.Currency.TicketShreds.Amount;
		screen.quests[0].ClaimTapped();
		// A second tap on the claimed quest grants nothing more.
		screen.quests[0].ClaimTapped();
		World.Run(0.5f);
		Assert.Equal(shreds + 2, Skorepina.Currency.TicketShreds.Amount);

		// A new visit restores the claim.
		SceneManager.LoadScene("MainMenu");
		World.Run(0.5f);
		Gui.dailyQuestsScreen.Show();
		Assert.True(Gui.dailyQuestsScreen.quests[0].claimedGO.activeSelf);

		// The next server day lets it be claimed again.
		PlayFabServer.TimeOffset = System.TimeSpan.FromDays(1);
		// With the server a day ahead, 61 seconds let the new-day check clear the saved claims and
		// the quest's claimed state.
		World.Run(61f);
		Assert.Equal("", Data("ClaimedDailyQuests"));
		Assert.False(Gui.dailyQuestsScreen.quests[0].Claimed);
		// The daily gang count restarted with the day, so 3 more gangs are needed before the
		// second claim brings the gain to 4 shreds.
		Skorepina.Stats.gangsDefeated.Add(3);
		Gui.dailyQuestsScreen.quests[0].ClaimTapped();
		World.Run(0.5f);
		Assert.Equal(shreds + 4, Skorepina.Currency.TicketShreds.Amount);

		// So does a session on a later day (than the session's last login stamp); one on the same day keeps the claim.
		World.Run(180f);
		// A restart one day ahead, the day of the last claim, keeps "0"; two days ahead the saved
		// claims are cleared.
		World.Start(Device, World.Store, 1);
		Assert.Equal("0", Data("ClaimedDailyQuests"));
		World.Start(Device, World.Store, 2);
		Assert.Equal("", Data("ClaimedDailyQuests"));
	}
}
