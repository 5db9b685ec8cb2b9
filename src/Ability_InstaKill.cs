/*
 * Kills one opposing card outright. The Target factory takes the card the battle observer reports
 * as this card's target, and the Random factory takes a random card from the other side. Both
 * paths do nothing when no card is found. PerformInstaKill plays the hit sound and then kills the
 * card.
 */
using UnityEngine;

public class Ability_InstaKill : AbstractCardAbility
{
    private ABILITY_AOF aof;
    private Ability_InstaKill() {
    }

    public static Ability_InstaKill Random(BattleCard card)
    {
        return new Ability_InstaKill
        {
            Card = card,
            aof = ABILITY_AOF.RANDOM,
        };
    }

    public static Ability_InstaKill Target(BattleCard card)
    {
        return new Ability_InstaKill
        {
            Card = card,
            aof = ABILITY_AOF.TARGET,
        };
    }

    public override void ApplyAbility()
    {
        // Only the RANDOM case uses opponentSide; the TARGET case asks the observer with the owner
        // card itself.
        PLAYER_SIDE opponentSide = Card.Slot.side == BattleCardSlot.SIDE.PLAYER ? PLAYER_SIDE.OPPONENT : PLAYER_SIDE.PLAYER;
        switch (aof)
        {
            case ABILITY_AOF.TARGET:
                BattleCard targetCard = BattleManager.Instance.battleDirector.battleObserver.GetTargetCard(Card);
                if (targetCard != null)
                {
                    PerformInstaKill(targetCard);
                }
                break;
            case ABILITY_AOF.RANDOM:
                BattleCard randomCard = BattleManager.Instance.battleDirector.battleObserver.GetRandomBattleCard(opponentSide);
                if (randomCard != null)
                {
                    PerformInstaKill(randomCard);
                }
                break;
            default:
                Debug.Log("Unknown ABILITY_AOF: " + aof.ToString());
                break;
        }
    }

    private void PerformInstaKill(BattleCard targetCard) {
        AudioMaster.Instance.PlayAbility_Hit();
        // Here the second argument is true, while the consume ability passes false.
        targetCard.InstaKill(Card, true);
    }
}
