// SKELETON (to be replaced): compiling placeholders for the battle part.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;
using BrivaVia;

public enum PLAYER_SIDE { PLAYER, OPPONENT }

public enum ABILITY_AOF { RANDOM, TARGET, ALL }

public class BattleCardSlot : MonoBehaviour
{
    public enum SIDE { PLAYER, OPPONENT }
    public SIDE side;
    public BattleCard BattleCard { get; set; }
}

public abstract class AbstractBattlePreparer
{
    public abstract void PrepareBattle();
    protected void FillPlayerSlots(List<CardDefinition> build) { }
    protected void FillEnemySlots(List<CardDefinition> build) { }
}

public static class RandomExtensions
{
    public static void Shuffle<T>(this System.Random random, IList<T> list) { }
}

public class BattleTransporter : MonoBehaviour
{
    public static BattleTransporter Instance { get; set; }
    public void Clear() { }
    public List<CardDefinition> PlayerBuild { get; set; }
    public List<CardDefinition> EnemyBuild { get; set; }
    public string ReturnSceneName { get; set; }
    public bool ReturnToDarkPortal { get; set; }
    public bool AllowLastStand { get; set; }
    public bool IsRichHerd { get; set; }
    public bool BattleFoughtCurrently { get; set; }
    public bool BattleWon { get; set; }
    public int ExtraGemsSpentInBattle { get; set; }
    public int ExtraAdsViewedInBattle { get; set; }
    public int PlayerCardsKilled { get; set; }
    public ObscuredInt RewardGold { get; set; }
    public ObscuredInt RewardGems { get; set; }
    public ObscuredInt RewardDust { get; set; }
    public ObscuredInt RewardXP { get; set; }
    public ObscuredInt RewardTokens { get; set; }
    public ObscuredInt RewardCardRare { get; set; }
    public ObscuredInt RewardCardEpic { get; set; }
    public ObscuredInt RewardCardLegendary { get; set; }
}

public class BattleManager : MonoBehaviour
{
    public static BattleManager Instance { get; set; }
    public BattleDirector battleDirector;
    public BattleUI UI { get; set; }
}

public class BattleDirector : MonoBehaviour
{
    public BattleObserver battleObserver;
    public BattleManipulator battleManipulator;
}

public class BattleObserver : MonoBehaviour
{
    public BattleCard GetTargetCard(BattleCard card, bool ignoresTaunt = false) { return default; }
    public BattleCard GetRandomBattleCard(PLAYER_SIDE side) { return default; }
    public List<BattleCard> GetAllBattleCards(PLAYER_SIDE side) { return default; }
    public List<BattleCard> GetTargetCards_Neighbours(BattleCard card) { return default; }
    public List<BattleCard> GetTargetCards_All(BattleCard card) { return default; }
}

public class BattleManipulator : MonoBehaviour
{
    public void AttackMoveCard(BattleCard attacker, BattleCard target, Action<BattleCard> onHit, Action onReturn) { }
}

public class BattleUI : MonoBehaviour
{
    public Transform abilityIconParent;
    public Transform hitMarkParent;
}

public class CardUI : MonoBehaviour
{
    public Button portraitButton;
    public void SetName(string name) { }
    public void SetHP(int hp) { }
    public void MarkHPAsDamaged(bool damaged) { }
    public void SetDamage(int dmg) { }
    public void SetInitiative(int initiative) { }
    public void SetPortrait(Sprite sprite) { }
    public void ShowStar(int lvl) { }
    public void SetRarity(CARD_RARITY rarity) { }
    public void ShowTokens(int tokenSlots, TokenDefinition[] tokens) { }
    public void SetAbilitySprite(Sprite sprite) { }
    public void SetAttackCount(int count) { }
    public void SetArmor(int armor) { }
    public void SetShield(int shield) { }
    public void SetThorns(int thorns) { }
    public void SetLifeLeech(int lifeLeech) { }
    public void SetTaunt(bool taunt) { }
    public void SetStunnedTurns(int turns) { }
    public void ShowAbility(bool show) { }
    public void SetAbilityCooldown(int cooldown) { }
    public void SetAbilityActivated(bool activated) { }
    public void SetAbilityInteractable(bool interactable) { }
}

public class MoveOnBCurve : MonoBehaviour { }

public class HitMark : MonoBehaviour
{
    public void Show(int dmg) { }
}

public class AbilityIcon : MonoBehaviour
{
    public void Show(string text) { }
}

public class NotificationCenter
{
    public static NotificationCenter DefaultCenter { get; set; }
    public void PostNotification(GameObject sender, string name) { }
}

public class AudioMaster : MonoBehaviour
{
    public static AudioMaster Instance { get; set; }
    public void PlayAbility_Hit() { }
    public void PlayAbility_Consume() { }
    public void PlayCashManipulation() { }
    public void PlayBattleHit() { }
    public void PlayBreakTaunt() { }
    public void PlayBattleDeath() { }
    public void PlayBattleRebirth() { }
}

public class Ability_Heal : AbstractCardAbility
{
    public static Ability_Heal Self(BattleCard card, int amount) { return default; }
    public static Ability_Heal Random(BattleCard card, int amount) { return default; }
    public static Ability_Heal All(BattleCard card, int amount) { return default; }
    public override void ApplyAbility() { }
}

public class Ability_Hit : AbstractCardAbility
{
    public static Ability_Hit Target(BattleCard card, int amount) { return default; }
    public static Ability_Hit Random(BattleCard card, int amount) { return default; }
    public static Ability_Hit Weakest(BattleCard card, int amount) { return default; }
    public static Ability_Hit All(BattleCard card, int amount) { return default; }
    public override void ApplyAbility() { }
}

public class Ability_ModDmg : AbstractCardAbility
{
    public static Ability_ModDmg AddSelf(BattleCard card, int amount) { return default; }
    public static Ability_ModDmg AddRandom(BattleCard card, int amount) { return default; }
    public static Ability_ModDmg AddAll(BattleCard card, int amount) { return default; }
    public static Ability_ModDmg SubTarget(BattleCard card, int amount) { return default; }
    public static Ability_ModDmg SubRandom(BattleCard card, int amount) { return default; }
    public static Ability_ModDmg SubAll(BattleCard card, int amount) { return default; }
    public override void ApplyAbility() { }
}

public class Ability_ModArmor : AbstractCardAbility
{
    public static Ability_ModArmor AddSelf(BattleCard card, int amount) { return default; }
    public static Ability_ModArmor AddRandom(BattleCard card, int amount) { return default; }
    public static Ability_ModArmor AddAll(BattleCard card, int amount) { return default; }
    public override void ApplyAbility() { }
}

public class Ability_HitPerc : AbstractCardAbility
{
    public static Ability_HitPerc Target(BattleCard card, float amount) { return default; }
    public override void ApplyAbility() { }
}

public class CardDescriptionScreen : MonoBehaviour
{
    public void Show(BattleCard card) { }
}
