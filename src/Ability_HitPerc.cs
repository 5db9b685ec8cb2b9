using UnityEngine;

/// <summary>
/// Hits the other side's target for a share of its current HP.
/// </summary>
public class Ability_HitPerc : AbstractCardAbility {

    /// <summary>
    /// The amount is handed to HitPerc unchanged, together with this card as the attacker.
    /// </summary>
    private float amount;
    private ABILITY_AOF aof;

    private Ability_HitPerc() {}

    /// <summary>
    /// This is the only factory, so aof is always TARGET.
    /// </summary>
    public static Ability_HitPerc Target(BattleCard card, float amount) {
        Ability_HitPerc ab = new Ability_HitPerc ();
        ab.Card = card;
        ab.amount = amount;
        ab.aof = ABILITY_AOF.TARGET;
        return ab;
    }

    public override void ApplyAbility() {
        switch (aof)
        {
            case ABILITY_AOF.TARGET:
                // Passing false keeps taunt in force; with no target found, no sound plays.
                var cardTargetTarget = BattleManager.Instance.battleDirector.battleObserver.GetTargetCard(Card, false);
                if (cardTargetTarget != null) {
                    AudioMaster.Instance.PlayAbility_Hit();
                    cardTargetTarget.HitPerc(Card, amount);
                }
                break;

            default:
                Debug.Log("Unknown ABILITY_AOF: " + aof.ToString());
                break;
        }
    }
}
