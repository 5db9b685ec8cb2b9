/*
 * Builds a stun ability bound to one card and runs it against cards on the side opposite that
 * card's slot. Three static factories fix the area (the owner's target, one random card, or every
 * card) and the stun amount. ApplyAbility asks the battle observer for the matching cards and
 * passes each one to PerformStunOnCard, which plays a sound, stuns the card and places a pooled
 * effect at its position.
 */
using UnityEngine;

/// <summary>
/// Represents card's ability to stun other cards.
/// </summary>
public class Ability_Stun : AbstractCardAbility {

    private int amount;
    private ABILITY_AOF aof;

    //pool id for skill activate VFX
    private int iconPoolID = 15;

    /// <summary>
    /// Private so that instances come only from the factories, which set Card, amount and aof
    /// together.
    /// </summary>
    private Ability_Stun() {}

    public static Ability_Stun Target(BattleCard card, int amount) {
        Ability_Stun ab = new Ability_Stun ();
        ab.Card = card;
        ab.amount = amount;
        ab.aof = ABILITY_AOF.TARGET;
        return ab;
    }

    public static Ability_Stun Random(BattleCard card, int amount) {
        Ability_Stun ab = new Ability_Stun ();
        ab.Card = card;
        ab.amount = amount;
        ab.aof = ABILITY_AOF.RANDOM;

        return ab;
    }

    public static Ability_Stun All(BattleCard card, int amount) {
        Ability_Stun ab = new Ability_Stun ();
        ab.Card = card;
        ab.amount = amount;
        ab.aof = ABILITY_AOF.ALL;

        return ab;
    }

    /// <summary>
    /// Stun card
    /// </summary>
    public override void ApplyAbility() {

        // A card in a PLAYER slot aims at OPPONENT; a card in any other slot side aims at PLAYER.
        PLAYER_SIDE side = (Card.Slot.side == BattleCardSlot.SIDE.PLAYER) ? PLAYER_SIDE.OPPONENT : PLAYER_SIDE.PLAYER;

        switch (aof)
        {
            case ABILITY_AOF.TARGET:
                // When no target card comes back, nothing is stunned.
                var cardTargetTarget = BattleManager.Instance.battleDirector.battleObserver.GetTargetCard(Card, false);
                if (cardTargetTarget != null) {
                    PerformStunOnCard(cardTargetTarget, amount);
                }
                break;

            case ABILITY_AOF.RANDOM:
                var cardTargetRandom = BattleManager.Instance.battleDirector.battleObserver.GetRandomBattleCard(side);
                if (cardTargetRandom != null) {
                    PerformStunOnCard(cardTargetRandom, amount);
                }
                break;

            case ABILITY_AOF.ALL:
                // Every returned card is stunned with the same amount; an empty collection stuns
                // nothing.
                var cardTargetAll = BattleManager.Instance.battleDirector.battleObserver.GetAllBattleCards(side);
                foreach (var card in cardTargetAll) {
                    PerformStunOnCard(card, amount);
                }
                break;

            // An unhandled area value is only logged, and no card is affected.
            default:
                Debug.Log("Unknown ABILITY_AOF: " + aof.ToString());
                break;
        }

    }

    private void PerformStunOnCard(BattleCard targetCard, int amount) {
        AudioMaster.Instance.PlayAbility_Consume();
        targetCard.Stun(amount);

        //create pooled instance
        Transform skillActivatedPB = FastPoolManager.GetPool(iconPoolID, null, false).FastInstantiate<Transform>(null);
        // The pooled effect is created without a parent and moved to the stunned card's position.
        skillActivatedPB.position = targetCard.transform.position;
    }
}
