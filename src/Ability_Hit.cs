using UnityEngine;

/// <summary>
/// Hits cards of the other side; armor, shield and thorns count as for an attack.
/// </summary>
public class Ability_Hit : AbstractCardAbility {

    /// <summary>
    /// Hits cards on the other side, with the target set by a factory. Each hit plays a sound and
    /// calls GotHit with this card as the attacker; no icon is shown.
    /// </summary>
    private int amount;
    private ABILITY_AOF aof;

    private Ability_Hit() {}

    public static Ability_Hit Target(BattleCard card, int amount) {
        return Create(card, amount, ABILITY_AOF.TARGET);
    }

    public static Ability_Hit Random(BattleCard card, int amount) {
        return Create(card, amount, ABILITY_AOF.RANDOM);
    }

    public static Ability_Hit Weakest(BattleCard card, int amount) {
        return Create(card, amount, ABILITY_AOF.WEAKEST);
    }

    public static Ability_Hit All(BattleCard card, int amount) {
        return Create(card, amount, ABILITY_AOF.ALL);
    }

    private static Ability_Hit Create(BattleCard card, int amount, ABILITY_AOF aof) {
        Ability_Hit ab = new Ability_Hit ();
        ab.Card = card;
        ab.amount = amount;
        ab.aof = aof;
        return ab;
    }

    public override void ApplyAbility() {
        BattleObserver observer = BattleManager.Instance.battleDirector.battleObserver;
        // Used by RANDOM, WEAKEST and ALL; TARGET finds its own side through GetTargetCard.
        PLAYER_SIDE side = BattleObserver.OtherSide(Card);

        switch (aof)
        {
            case ABILITY_AOF.TARGET:
                // Passing false keeps taunt in force: while the other side has a taunting card,
                // only taunting cards can be the target.
                var cardTargetTarget = observer.GetTargetCard(Card, false);
                if (cardTargetTarget != null) {
                    PerformHit(cardTargetTarget);
                }
                break;

            case ABILITY_AOF.RANDOM:
                var cardTargetRandom = observer.GetRandomBattleCard(side);
                if (cardTargetRandom != null) {
                    PerformHit(cardTargetRandom);
                }
                break;

            case ABILITY_AOF.WEAKEST:
                // The lowest-HP card is chosen; on a tie the first in slot order wins, because the
                // comparison is strict.
                var cardTargetWeakest = observer.GetWeakestBattleCard(side);
                if (cardTargetWeakest != null) {
                    PerformHit(cardTargetWeakest);
                }
                break;

            case ABILITY_AOF.ALL:
                // An empty side skips the loop, so no hit and no sound occur.
                foreach (var card in observer.GetAllBattleCards(side)) {
                    PerformHit(card);
                }
                break;

            default:
                Debug.Log("Unknown ABILITY_AOF: " + aof.ToString());
                break;
        }
    }

    private void PerformHit(BattleCard targetCard) {
        AudioMaster.Instance.PlayAbility_Hit();
        targetCard.GotHit(Card, amount);
    }
}
