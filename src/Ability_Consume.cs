/*
 * Consumes a random card on its own side: it picks a card other than the owner, kills it, and
 * gives the owner that card's HP and DMG, then shows two pooled icons with the gains. Random is
 * the only factory, so aof is always RANDOM. ApplyAbility picks the target and PerformConsume
 * applies the effects.
 */
using UnityEngine;

public class Ability_Consume : AbstractCardAbility
{
    private ABILITY_AOF aof;
    private Ability_Consume() {
    }

    public static Ability_Consume Random(BattleCard card)
    {
        return new Ability_Consume
        {
            Card = card,
            aof = ABILITY_AOF.RANDOM,
        };
    }

    public override void ApplyAbility()
    {
        PLAYER_SIDE ownSide = Card.Slot.side == BattleCardSlot.SIDE.PLAYER ? PLAYER_SIDE.PLAYER : PLAYER_SIDE.OPPONENT;
        BattleCard targetCard;
        int retryCount;
        switch (aof)
        {
            case ABILITY_AOF.RANDOM:
                retryCount = 0;
                // The owner is on its own side, so the draw can return it; the loop redraws while
                // it does, and once retryCount reaches 100 the ability does nothing.
                do
                {
                    targetCard = BattleManager.Instance.battleDirector.battleObserver.GetRandomBattleCard(ownSide);
                    retryCount++;
                } while (targetCard != null && targetCard.Equals(Card) && retryCount < 100);

                //Perform on the card, if its not the owner card (endless loop)
                if (targetCard != null && retryCount < 100)
                {
                    PerformConsume(targetCard);
                }
                break;
            default:
                Debug.Log("Unknown ABILITY_AOF: " + aof.ToString());
                break;
        }
    }

    private void PerformConsume(BattleCard targetCard) {
        AudioMaster.Instance.PlayAbility_Consume();

        // These stats are read before the kill call; for example, a 4 HP / 3 DMG target gives the
        // owner +4 max HP, a heal of 4, +3 DMG and a shield of 7.
        int heal = targetCard.HP;
        int dmgBonus = targetCard.DMG;
        targetCard.InstaKill(Card, false);
            
        Card.AddMaxHP(heal);
        Card.Heal(heal);
        Card.AddDMG(dmgBonus);
        Card.RefreshTaunt();
        Card.AddShield(7);

        //Show icon
        AbilityIcon icon = FastPoolManager.GetPool(healIconPoolID).FastInstantiate<AbilityIcon>(BattleManager.Instance.UI.abilityIconParent);
        icon.transform.position = Card.transform.position + new Vector3(0.0f, 1.0f, 0.0f);
        icon.Show("+" + heal);

        icon = FastPoolManager.GetPool(dmgIconPoolID).FastInstantiate<AbilityIcon>(BattleManager.Instance.UI.abilityIconParent);
        icon.transform.position = Card.transform.position + new Vector3(0.0f, -1.0f, 0.0f);
        icon.Show("+" + dmgBonus);
    }

    /// <summary>
    /// These IDs select which FastPoolManager pools supply the heal and damage icons.
    /// </summary>
    private int healIconPoolID = 3;
    private int dmgIconPoolID = 5;
}
