/*
 * Tests the battle code by building the Battle scene through World.Start and
 * SceneManager.LoadScene on the stub engine's simulated frames, so every wait is game time at 0.05
 * s a frame. Most tests call Arena, which switches BattleManager off before any frame runs, then
 * place cards by hand through Put and drive hits, attacks and abilities directly. One test instead
 * fills BattleTransporter builds and lets the scene fight on its own until the transporter reports
 * the result. Watch registers a BattleHpWatcher with NotificationCenter to record HP-change
 * senders, and the audio checks read "[Audio]" lines from World.Output.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>Counts the "BattleCardHpChanged" notifications it gets and keeps their senders.</summary>
public class BattleHpWatcher : MonoBehaviour
{
	/// <summary>
	/// One entry per notification, in arrival order, so a test can use Single() to prove exactly
	/// one was sent.
	/// </summary>
	public List<GameObject> senders = new List<GameObject>();
	/// <summary>
	/// Its name is the notification name Watch passes to AddObserver.
	/// </summary>
	void BattleCardHpChanged(GameObject sender) { senders.Add(sender); }
}

/// <summary>Battle cards, the Battle scene, targeting and moves, hits, abilities, the description.</summary>
public class BattleTests
{
	static TokenDefinition Tok(string type, int lvl = 2) { return TokenDefinition.FromData(type, lvl); }
	static CardDefinition Card(string type, int lvl = 0, params TokenDefinition[] tokens) { return CardDefinition.FromData(type, lvl, tokens); }
	/// <summary>
	/// Both read the slot arrays of the current BattleManager.Instance, so they only work once the
	/// Battle scene is loaded; P is the player's side, E the opponent's.
	/// </summary>
	static BattleCardSlot P(int i) { return BattleManager.Instance.playerSlots[i]; }
	static BattleCardSlot E(int i) { return BattleManager.Instance.enemySlots[i]; }
	static BattleObserver Observer { get { return BattleManager.Instance.battleDirector.battleObserver; } }

	// The Battle scene as the host builds it, with its own fight held back: the rules are played by hand.
	static void Arena()
	{
		World.Start("dev-battle");
		SceneManager.LoadScene("Battle");
		// LoadScene builds the scene within the call and no frame has run yet, so EngineLoop never
		// gives the disabled manager Start or Update.
		BattleManager.Instance.enabled = false;
	}

	static BattleCard Put(BattleCardSlot slot, string type, int lvl = 0, params TokenDefinition[] tokens)
	{
		// The card is assigned through the slot; the first test checks that card.Slot then points
		// back to it.
		slot.BattleCard = CardFactory.Instance.CreateBattleCard(Card(type, lvl, tokens));
		return slot.BattleCard;
	}

	static void RunAttack(BattleCard card)
	{
		// The coroutine belongs to the battle director, not the card; 1.5 s is 30 frames, enough
		// for the attack to move, hit and return.
		BattleManager.Instance.battleDirector.StartCoroutine(card.Attack());
		World.Run(1.5f);
	}

	static void MakeReady(BattleCard card)
	{
		// One NextTurnAbility per cooldown turn, then a tap: a necromancer showing cooldown "3"
		// gets three calls before AbilityTapped.
		for (int i = 0; i < card.AbilityCooldown; i++) card.NextTurnAbility();
		card.AbilityTapped();
	}

	static BattleHpWatcher Watch()
	{
		// A new root object is active, so AddComponent activates the watcher at once, before it is
		// registered.
		BattleHpWatcher watcher = new GameObject("HpWatcher").AddComponent<BattleHpWatcher>();
		NotificationCenter.DefaultCenter.AddObserver(watcher, "BattleCardHpChanged");
		return watcher;
	}

	static BattleTransporter Fight(CardDefinition[] player, CardDefinition[] enemy)
	{
		BattleTransporter t = BattleTransporter.Instance;
		t.PlayerBuild = player.ToList();
		t.EnemyBuild = enemy.ToList();
		// The builds and return scene are set before LoadScene because the scene is built within
		// that call; the same transporter is read again after the return to MainMenu.
		t.ReturnSceneName = "MainMenu";
		SceneManager.LoadScene("Battle");
		return t;
	}

	[Fact]
	public void BattleCardTakesItsRowAndTokensAndShowsThem()
	{
		Arena();
		// HP: 15 +6 (ENDURANCE) = 21, x1.3 (STURDINESS) = 27.3 -> 27; damage 3 +3 (POWER) = 6.
		BattleCard necro = Put(E(0), "NECROMANCER", 1, Tok("ENDURANCE"), Tok("STURDINESS"), Tok("POWER"));
		Assert.Same(E(0), necro.Slot);
		Assert.Equal(new[] { 27, 6, 4 }, new[] { (int)necro.HP, (int)necro.DMG, (int)necro.Initiative });
		CardUI ui = necro.UI;
		// Order: name, HP, damage, initiative, attack count, armor, stun.
		Assert.Equal(new[] { "Necromancer", "27", "6", "4", "1", "0", "0" },
			new[] { ui.nameText, ui.hpText, ui.damageText, ui.initiativeText, ui.attackCountText, ui.armorText, ui.stunText }.Select(t => t.text));
		Assert.Equal(new[] { true, true, false }, ui.stars.Select(s => s.activeSelf));
		Assert.True(ui.rarityFrames[(int)CARD_RARITY.EPIC].activeSelf);
		// Five token labels; slots without a token show an empty string.
		Assert.Equal(new[] { "ENDURANCE 2", "STURDINESS 2", "POWER 2", "", "" }, ui.tokenTexts.Select(t => t.text));
		Assert.Equal("NECROMANCER", ui.portraitImage.sprite.name);
		Assert.Equal("sprite_dmg", ui.abilityImage.sprite.name);
		Assert.True(ui.abilityPanel.activeSelf);
		Assert.Equal("3", ui.abilityCooldownText.text);
		// The ability button stays off while the cooldown runs.
		Assert.False(ui.abilityButton.interactable);

		BattleCard rat = Put(P(0), "RAT");
		Assert.False(rat.UI.abilityPanel.activeSelf);
		Assert.False(rat.UI.tokenTexts[1].gameObject.activeSelf);
		BattleHpWatcher watcher = Watch();
		// The rat starts at 10 HP, so a hit of 4 leaves "6" and sends one HP notification.
		rat.GotHit(necro, 4);
		Assert.Same(rat.gameObject, watcher.senders.Single());
		Assert.Equal("6", rat.UI.hpText.text);
		Assert.True(rat.UI.damagedMark.activeSelf);
		// GetComponentInChildren only finds components on active objects, so this finds the mark
		// currently shown.
		HitMark mark = BattleManager.Instance.UI.hitMarkParent.GetComponentInChildren<HitMark>();
		Assert.Equal("-4", mark.text.text);
		// Once hidden, the mark is back in its pool and shows the next hit.
		World.Run(1.1f);
		// 1.1 s is 22 frames.
		rat.GotHit(necro, 1);
		Assert.True(mark.gameObject.activeSelf && mark.text.text == "-1");
		AudioMaster.Instance.PlayCashManipulation();
		Assert.Contains("[Audio] CashManipulation", World.Output);

		// A deferred Destroy runs at the end of a frame; 0.1 s gives two, after which the
		// destroyed card compares equal to null through Object's == operator.
		CardFactory.Instance.DestroyBattleCard(rat.gameObject);
		World.Run(0.1f);
		Assert.True(rat == null);
	}

	[Fact]
	public void FightFromTheTransporterRunsTurnsAndReturnsTheResult()
	{
		World.Start("dev-battle");
		BattleTransporter t = Fight(new[] { Card("PALADIN") }, new[] { Card("NECROMANCER", 2) });
		// One frame of 0.05 s lets the newly built scene run Start.
		World.Run(0.05f);
		Assert.Equal("PlayerSlot1_Card", P(0).BattleCard.name);
		Assert.True(P(1).BattleCard == null && E(1).BattleCard == null);
		BattleCard paladin = P(0).BattleCard;
		BattleHpWatcher watcher = Watch();

		// At most 60 s, that is 1200 frames; RunUntil returns false if the fight is not over by
		// then.
		Assert.True(EngineLoop.RunUntil(() => t.BattleFoughtCurrently, 60f));
		// The necromancer (initiative 5) strikes before the paladin (4).
		Assert.Same(paladin.gameObject, watcher.senders.First());
		// The opponent raised its damage by itself when its cooldown ran out; the player never tapped.
		Assert.Contains("[Audio] AbilityConsume", World.Output);
		Assert.Contains("Battle - turn 5", World.Output);
		Assert.True(t.BattleWon);
		Assert.Equal(0, t.PlayerCardsKilled);
		Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);

		// Cleared and fought again: a lost battle counts the player's dead.
		t.Clear();
		Assert.False(t.BattleFoughtCurrently);
		Assert.Empty(t.PlayerBuild);
		Fight(new[] { Card("RAT") }, new[] { Card("PALADIN") });
		Assert.True(EngineLoop.RunUntil(() => t.BattleFoughtCurrently, 60f));
		Assert.False(t.BattleWon);
		Assert.Equal(1, t.PlayerCardsKilled);
		Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void TargetsNeighboursAndTheMoveThere()
	{
		Arena();
		BattleCard rat = Put(P(0), "RAT"), wolf = Put(P(1), "WOLF"), rat3 = Put(P(3), "RAT");
		BattleCard e0 = Put(E(0), "RAT"), e1 = Put(E(1), "RAT"), e2 = Put(E(2), "RAT"), paladin = Put(E(4), "PALADIN");
		// Without the second argument the rat's target is the paladin in slot 4; with true it is
		// the card facing its slot, and P(3), facing an empty E(3), gets e2.
		Assert.Same(paladin, Observer.GetTargetCard(rat));
		Assert.Same(e0, Observer.GetTargetCard(rat, true));
		Assert.Same(e2, Observer.GetTargetCard(rat3, true));
		// The wolf in slot 1 gets the card facing it and those on both sides.
		Assert.Equal(new[] { e0, e1, e2 }, Observer.GetTargetCards_Neighbours(wolf));
		Assert.Equal(new[] { e0, e1, e2, paladin }, Observer.GetTargetCards_All(rat));
		Assert.Equal(new[] { rat, wolf, rat3 }, Observer.GetAllBattleCards(PLAYER_SIDE.PLAYER));
		Assert.Contains(Observer.GetRandomBattleCard(PLAYER_SIDE.OPPONENT), Observer.GetAllBattleCards(PLAYER_SIDE.OPPONENT));
		// The three rats are equal and e0 is the expected one.
		Assert.Same(e0, Observer.GetWeakestBattleCard(PLAYER_SIDE.OPPONENT));

		Vector3 home = rat.transform.position;
		BattleCard hit = null;
		float distanceAtHit = -1f;
		bool back = false;
		// The first callback fires at the hit with the target card, the second once the attacker
		// is back; the test measures the distance inside the first.
		BattleManager.Instance.battleDirector.battleManipulator.AttackMoveCard(rat, e1, c => {
			hit = c;
			distanceAtHit = Vector3.Distance(c.transform.position, rat.transform.position);
		}, () => back = true);
		Assert.Null(hit);
		Assert.True(EngineLoop.RunUntil(() => hit != null, 1f));
		Assert.Same(e1, hit);
		Assert.InRange(distanceAtHit, 0f, 0.01f);
		Assert.False(back);
		// One second is 20 frames, enough for the way back.
		Assert.True(EngineLoop.RunUntil(() => back, 1f));
		Assert.True(Vector3.Distance(home, rat.transform.position) < 0.01f);
	}

	[Fact]
	public void MeleeSplashMassDeathRebirthAndStun()
	{
		Arena();
		BattleCard osiris = Put(P(1), "OSIRIS", 0, Tok("POWER"), Tok("ARMOR"));
		BattleCard dragon = Put(P(5), "DRAGON");
		BattleCard[] rats = Enumerable.Range(0, 4).Select(i => Put(E(i), "RAT")).ToArray();

		// Splash: the target facing slot 1 and its neighbours; POWER makes 5 + 3.
		RunAttack(osiris);
		// Each rat has 10 HP: the three splashed ones take 8 and keep 2, the fourth is untouched.
		Assert.Equal(new[] { 2, 2, 2, 10 }, rats.Select(r => (int)r.HP));
		RunAttack(dragon);
		// Only one rat is left, at 5 HP.
		Assert.Equal(new[] { 5 }, Observer.GetAllBattleCards(PLAYER_SIDE.OPPONENT).Select(r => (int)r.HP));
		Assert.True(E(0).BattleCard == null);
		// Opponent cards dying do not count as player losses.
		Assert.Equal(0, BattleTransporter.Instance.PlayerCardsKilled);
		// Melee: the last rat strikes the nearest card (osiris, armor 2 from its token).
		RunAttack(rats[3]);
		Assert.Equal(19, (int)osiris.HP);

		// 100 damage kills osiris, and its slot then holds a necromancer of row NECROMANCER_1 that
		// keeps the same token types.
		osiris.GotHit(rats[3], 100);
		BattleCard reborn = P(1).BattleCard;
		Assert.Equal(Google2u.Cards.rowIds.NECROMANCER_1, reborn.RowID);
		Assert.Equal(15, (int)reborn.HP);
		Assert.Equal(new[] { "POWER", "ARMOR" }, reborn.Tokens.Select(tk => tk.Type));
		Assert.Contains("[Audio] BattleRebirth", World.Output);

		dragon.Stun(2);
		// A stunned dragon's attack does nothing (the rat stays at 5) and uses up one stunned
		// turn, 2 to 1.
		RunAttack(dragon);
		Assert.Equal(5, (int)rats[3].HP);
		Assert.Equal(1, dragon.StunnedTurns);
		Assert.Equal("1", dragon.UI.stunText.text);

		rats[3].InstaKill(dragon, false);
		dragon.InstaKill(rats[3], false);
		// Only the dragon, a player card, counts; the rat's death does not.
		Assert.Equal(1, BattleTransporter.Instance.PlayerCardsKilled);
		Assert.Contains("[Audio] BattleDeath", World.Output);
	}

	[Fact]
	public void AbilityWorksAfterItsCooldownOnItsOwnSide()
	{
		Arena();
		BattleCard paladin = Put(P(0), "PALADIN"), mate = Put(P(1), "RAT"), foe = Put(E(0), "RAT");
		paladin.GotHit(foe, 30);
		paladin.GotHit(foe, 30);
		mate.GotHit(foe, 8);
		// The paladin is left at 5; the rat drops from 10 to 2.
		Assert.Equal(new[] { 5, 2 }, new[] { (int)paladin.HP, (int)mate.HP });

		MakeReady(paladin);
		Assert.True(paladin.IsAbilityApplicable());
		paladin.ApplyAbility();
		// Heals 5 self, 4 random, 3 all; armor 2 self, 1 random, 1 all: all on the paladin's side.
		Assert.Equal(22, paladin.HP + mate.HP);
		// The foe on the other side keeps 10 HP, no armor and damage 3.
		Assert.Equal(7, paladin.Armor + mate.Armor);
		Assert.Equal(new[] { 10, 0, 3 }, new[] { (int)foe.HP, (int)foe.Armor, (int)foe.DMG });
		Assert.Contains("[Audio] AbilityConsume", World.Output);
	}

	[Fact]
	public void DescriptionShowsTheCardAndFollowsIt()
	{
		Arena();
		BattleCard paladin = Put(P(0), "PALADIN"), rat = Put(E(0), "RAT");
		CardDescriptionScreen screen = ImmortalUI.Instance.cardDescriptionScreen;
		// Invoking onClick directly skips Button.Click's active and interactable check.
		paladin.UI.portraitButton.onClick.Invoke();
		Assert.True(screen.panel.activeSelf);
		Assert.Equal(new[] { "Paladin", paladin.Description, "25/25", "4", "2", "10" },
			new[] { screen.nameText, screen.descriptionText, screen.hpText, screen.damageText, screen.armorText, screen.shieldText }.Select(t => t.text));
		paladin.GotHit(rat, 5);
		Assert.Equal("22/25", screen.hpText.text);
		screen.Hide();

		paladin.CanShowDescription = false;
		paladin.ShowDescription();
		Assert.False(screen.panel.activeSelf);
		Assert.False(paladin.UI.portraitButton.enabled);
	}

	[Fact]
	public void Rule_ArmorThenShieldThenThornCap()
	{
		Arena();
		BattleCard paladin = Put(P(0), "PALADIN"), rat = Put(E(0), "RAT");
		Assert.Equal(10, paladin.GotHit(rat, 20));
		Assert.Equal(1, paladin.GotHit(rat, 1));
		Assert.Equal(11, paladin.GotHit(rat, 13, false, true));
		BattleCard mate = Put(P(1), "PALADIN");
		mate.SubShield(15); // more than its shield: none is left
		// With its shield gone, 13 damage costs the mate 11: two less, the paladin's armor of 2.
		Assert.Equal(11, mate.GotHit(rat, 13));
		rat.GotHit(paladin, 8);
		// With these flags a hit stops at 1 HP: from 2 HP it takes 1, then 0.
		Assert.Equal(1, rat.GotHit(paladin, 5, true, false, true, false));
		Assert.Equal(0, rat.GotHit(paladin, 5, true, false, true, false));
		Assert.Equal(1, (int)rat.HP);
	}

	[Fact]
	public void Rule_LeechAndThornsAreCapped()
	{
		Arena();
		BattleCard wolf = Put(P(0), "WOLF"), blob = Put(E(0), "BLOB");
		wolf.GotHit(blob, 6);
		// Two bites of 4: thorns reflect 2 of each, leech heals 2 of each.
		RunAttack(wolf);
		Assert.Equal(new[] { 6, 22 }, new[] { (int)wolf.HP, (int)blob.HP });
		// Thorns never kill: at 1 HP the first bite reflects nothing, the second leaves 1 before the leech.
		wolf.GotHit(blob, 5, true, true);
		RunAttack(wolf);
		Assert.Equal(new[] { 3, 14 }, new[] { (int)wolf.HP, (int)blob.HP });

		// Leech heals no more than the damage dealt: the rat has 1 HP left.
		CardFactory.Instance.DestroyBattleCard(blob.gameObject);
		BattleCard rat = Put(E(0), "RAT");
		// The rat drops from 10 to 1 HP.
		rat.GotHit(wolf, 9);
		RunAttack(wolf);
		// The wolf goes from 3 to 4: the leech gives back only the 1 HP actually taken.
		Assert.Equal(4, (int)wolf.HP);
		Assert.True(E(0).BattleCard == null);
	}

	[Fact]
	public void Rule_CrazyModeTurnsOnAtItsThresholdAndOffAboveIt()
	{
		Arena();
		BattleCard blob = Put(E(0), "BLOB"), rat = Put(P(0), "RAT");
		// The blob drops from 30 to 16, still above the threshold.
		blob.GotHit(rat, 14);
		Assert.Equal(new[] { 16, 3, 0 }, new[] { (int)blob.HP, (int)blob.DMG, (int)blob.Armor });
		Assert.False(blob.Taunt);
		// At 15 HP, damage goes from 3 to 6, armor from 0 to 2, and taunt comes on.
		blob.GotHit(rat, 1);
		Assert.Equal(new[] { 15, 6, 2 }, new[] { (int)blob.HP, (int)blob.DMG, (int)blob.Armor });
		Assert.True(blob.Taunt && blob.UI.tauntMark.activeSelf);
		blob.BreakTaunt();
		// BreakTaunt has no effect while crazy mode holds.
		Assert.True(blob.Taunt);
		// Back above the threshold at 16, everything reverts.
		blob.Heal(1);
		Assert.Equal(new[] { 16, 3, 0 }, new[] { (int)blob.HP, (int)blob.DMG, (int)blob.Armor });
		Assert.False(blob.Taunt || blob.UI.tauntMark.activeSelf);
	}

	[Fact]
	public void Rule_RebirthGetsNewTokensOfTheSameKind()
	{
		Arena();
		TokenDefinition[] tokens = { Tok("POWER"), Tok("ARMOR"), Tok("THORNS") };
		BattleCard osiris = Put(P(0), "OSIRIS", 0, tokens);
		osiris.InstaKill(osiris, false);
		BattleCard reborn = P(0).BattleCard;
		Assert.Equal(new[] { "POWER", "ARMOR", "THORNS" }, reborn.Tokens.Select(tk => tk.Type));
		// Same types as before but new token objects, none shared with the dead card.
		Assert.All(reborn.Tokens.Zip(tokens, (a, b) => !ReferenceEquals(a, b)), Assert.True);
		Assert.Equal(new[] { 15, 6, 2, 2 }, new[] { (int)reborn.HP, (int)reborn.DMG, (int)reborn.Armor, (int)reborn.Thorns });
		Assert.Equal(0, BattleTransporter.Instance.PlayerCardsKilled);
	}

	[Fact]
	public void Rule_CooldownActivationAndStun()
	{
		Arena();
		BattleCard necro = Put(P(0), "NECROMANCER", 2), rat = Put(P(1), "RAT");
		necro.AbilityTapped();
		Assert.False(necro.IsAbilityApplicable());
		necro.NextTurnAbility();
		necro.NextTurnAbility();
		necro.Stun(1);
		// The stunned turn does not count down: two turns take a cooldown of 3 to 1, and the third
		// leaves it at "1".
		necro.NextTurnAbility();
		Assert.Equal("1", necro.UI.abilityCooldownText.text);
		necro.Stun(0);
		// With the stun cleared, this turn reaches 0 and the button turns on.
		necro.NextTurnAbility();
		Assert.True(necro.UI.abilityButton.interactable);
		necro.UI.abilityButton.onClick.Invoke();
		Assert.True(necro.UI.abilityActivatedMark.activeSelf);
		Assert.False(necro.UI.abilityButton.interactable);
		necro.ApplyAbility();
		necro.NextTurnAbility();
		// After use, the next turn sets the cooldown back to 3 and clears the activated mark.
		Assert.Equal("3", necro.UI.abilityCooldownText.text);
		Assert.False(necro.UI.abilityActivatedMark.activeSelf);

		MakeReady(rat);
		// The rat has no ability, so even a full countdown and tap leave it not applicable.
		Assert.False(rat.IsAbilityApplicable());
	}

	[Fact]
	public void Rule_EachAbilityTakesItsSide()
	{
		Arena();
		BattleCard osiris = Put(P(0), "OSIRIS"), necro1 = Put(P(1), "NECROMANCER", 1), necro2 = Put(P(2), "NECROMANCER", 2);
		BattleCard dragon = Put(E(0), "DRAGON");
		// Hits 6 target, 5 random, 4 weakest, 3 all, then a quarter of the 12 left.
		MakeReady(osiris);
		osiris.ApplyAbility();
		// The dragon is down to 9 HP.
		Assert.Equal(9, (int)dragon.HP);
		// Damage: -2 -1 -1 on the dragon, +2 +1 +1 on the necromancer's own side.
		MakeReady(necro1);
		necro1.ApplyAbility();
		MakeReady(necro2);
		necro2.ApplyAbility();
		Assert.Equal(1, (int)dragon.DMG);
		Assert.Equal(5 + 3 + 4 + 2 + 1 + 3, osiris.DMG + necro1.DMG + necro2.DMG);
		Assert.Equal(20, (int)osiris.HP);

		BattleCard wolf = Put(E(1), "WOLF");
		MakeReady(wolf);
		wolf.ApplyAbility();
		// The wolf's stun hits every player card and not its own side.
		Assert.True(Observer.GetAllBattleCards(PLAYER_SIDE.PLAYER).All(c => c.StunnedTurns == 1));
		Assert.Equal(0, dragon.StunnedTurns);

		// Insta-kill: the target (osiris, reborn) and a random card of the player.
		UnityEngine.Random.InitState(2);
		MakeReady(dragon);
		dragon.ApplyAbility();
		// Of three player cards, two remain: one necromancer is gone and osiris is reborn in slot
		// 0.
		Assert.Equal(2, Observer.GetAllBattleCards(PLAYER_SIDE.PLAYER).Count);
		Assert.Equal(Google2u.Cards.rowIds.NECROMANCER_1, P(0).BattleCard.RowID);

		// Consume eats a card of its own side.
		BattleCard blob = Put(E(2), "BLOB");
		MakeReady(blob);
		blob.ApplyAbility();
		// The opponent's side drops from three cards to two, and the blob gets a shield of 7.
		Assert.Equal(2, Observer.GetAllBattleCards(PLAYER_SIDE.OPPONENT).Count);
		Assert.Equal(2, Observer.GetAllBattleCards(PLAYER_SIDE.PLAYER).Count);
		Assert.Equal(7, (int)blob.Shield);
	}
}
