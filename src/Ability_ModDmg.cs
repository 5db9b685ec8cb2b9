using UnityEngine;

/// <summary>
/// Adds damage to cards of the owner's side or subtracts it from cards of the other side.
/// </summary>
public class Ability_ModDmg : AbstractCardAbility {

    /// <summary>
    /// One class covers both raising damage on the owner's side and lowering it on the other side;
    /// the add flag chosen by the factory sets the side, the sound, and the icon's sign. SubTarget,
    /// for example, finds the nearest enemy, which taunt can restrict, calls SubDMG, and shows
    /// "-amount" one unit below the card.
    /// </summary>
    private int amount;
    private bool add;
    private ABILITY_AOF aof;

    /// <summary>
    /// Selects the icon pool from FastPoolManager.
    /// </summary>
    private int iconPoolID = 5;

    private Ability_ModDmg() {}

    public static Ability_ModDmg AddSelf(BattleCard card, int amount) {
        return Create(card, amount, true, ABILITY_AOF.SELF);
    }

    public static Ability_ModDmg AddRandom(BattleCard card, int amount) {
        return Create(card, amount, true, ABILITY_AOF.RANDOM);
    }

    public static Ability_ModDmg AddAll(BattleCard card, int amount) {
        return Create(card, amount, true, ABILITY_AOF.ALL);
    }

    public static Ability_ModDmg SubTarget(BattleCard card, int amount) {
        return Create(card, amount, false, ABILITY_AOF.TARGET);
    }

    public static Ability_ModDmg SubRandom(BattleCard card, int amount) {
        return Create(card, amount, false, ABILITY_AOF.RANDOM);
    }

    public static Ability_ModDmg SubAll(BattleCard card, int amount) {
        return Create(card, amount, false, ABILITY_AOF.ALL);
    }

    private static Ability_ModDmg Create(BattleCard card, int amount, bool add, ABILITY_AOF aof) {
        Ability_ModDmg ab = new Ability_ModDmg ();
        ab.Card = card;
        ab.amount = amount;
        ab.add = add;
        ab.aof = aof;
        return ab;
    }

    public override void ApplyAbility() {
        BattleObserver observer = BattleManager.Instance.battleDirector.battleObserver;
        // add picks the owner's side and subtract picks the other side. Only RANDOM and ALL use
        // this value; SELF uses the card itself and TARGET uses GetTargetCard.
        PLAYER_SIDE side = add ? BattleObserver.SideOf(Card) : BattleObserver.OtherSide(Card);

        switch (aof)
        {
            case ABILITY_AOF.SELF:
                PerformModDmg(Card);
                break;

            case ABILITY_AOF.TARGET:
                // GetTargetCard always looks at the other side, and only the subtracting factory
                // sets TARGET.
                var cardTargetTarget = observer.GetTargetCard(Card, false);
                if (cardTargetTarget != null) {
                    PerformModDmg(cardTargetTarget);
                }
                break;

            case ABILITY_AOF.RANDOM:
                var cardTargetRandom = observer.GetRandomBattleCard(side);
                if (cardTargetRandom != null) {
                    PerformModDmg(cardTargetRandom);
                }
                break;

            case ABILITY_AOF.ALL:
                // An empty side skips the loop, so no change, sound or icon occurs.
                foreach (var card in observer.GetAllBattleCards(side)) {
                    PerformModDmg(card);
                }
                break;

            default:
                Debug.Log("Unknown ABILITY_AOF: " + aof.ToString());
                break;
        }
    }

    private void PerformModDmg(BattleCard targetCard) {
        // Adding plays the consume sound and subtracting plays the hit sound, the same pair used
        // by the heal and hit abilities.
        if (add) {
            AudioMaster.Instance.PlayAbility_Consume();
            targetCard.AddDMG(amount);
        } else {
            AudioMaster.Instance.PlayAbility_Hit();
            targetCard.SubDMG(amount);
        }

        AbilityIcon icon = FastPoolManager.GetPool(iconPoolID).FastInstantiate<AbilityIcon>(BattleManager.Instance.UI.abilityIconParent);
        icon.transform.position = targetCard.transform.position + new Vector3(0.0f, -1.0f, 0.0f);
        // With amount 3 the icon reads "+3" when adding and "-3" when subtracting.
        icon.Show((add ? "+" : "-") + amount);
    }
}
