using UnityEngine;

/// <summary>
/// Adds armor to cards of the owner's own side.
/// </summary>
public class Ability_ModArmor : AbstractCardAbility {

    /// <summary>
    /// Adds armor to cards on the owner's side in the SELF, RANDOM or ALL mode chosen by a factory.
    /// Each target gets a sound, the armor, and a pooled "+amount" icon drawn at the card's center.
    /// </summary>
    private int amount;
    private ABILITY_AOF aof;

    /// <summary>
    /// Selects the icon pool from FastPoolManager.
    /// </summary>
    private int iconPoolID = 4;

    private Ability_ModArmor() {}

    public static Ability_ModArmor AddSelf(BattleCard card, int amount) {
        return Create(card, amount, ABILITY_AOF.SELF);
    }

    public static Ability_ModArmor AddRandom(BattleCard card, int amount) {
        return Create(card, amount, ABILITY_AOF.RANDOM);
    }

    public static Ability_ModArmor AddAll(BattleCard card, int amount) {
        return Create(card, amount, ABILITY_AOF.ALL);
    }

    private static Ability_ModArmor Create(BattleCard card, int amount, ABILITY_AOF aof) {
        Ability_ModArmor ab = new Ability_ModArmor ();
        ab.Card = card;
        ab.amount = amount;
        ab.aof = aof;
        return ab;
    }

    public override void ApplyAbility() {
        BattleObserver observer = BattleManager.Instance.battleDirector.battleObserver;
        PLAYER_SIDE side = BattleObserver.SideOf(Card);

        switch (aof)
        {
            case ABILITY_AOF.SELF:
                PerformAddArmor(Card);
                break;

            case ABILITY_AOF.RANDOM:
                // Null when the side has no cards, and then nothing is applied.
                var cardTargetRandom = observer.GetRandomBattleCard(side);
                if (cardTargetRandom != null) {
                    PerformAddArmor(cardTargetRandom);
                }
                break;

            case ABILITY_AOF.ALL:
                foreach (var card in observer.GetAllBattleCards(side)) {
                    PerformAddArmor(card);
                }
                break;

            default:
                Debug.Log("Unknown ABILITY_AOF: " + aof.ToString());
                break;
        }
    }

    private void PerformAddArmor(BattleCard targetCard) {
        AudioMaster.Instance.PlayAbility_Consume();
        targetCard.AddArmor(amount);

        AbilityIcon icon = FastPoolManager.GetPool(iconPoolID).FastInstantiate<AbilityIcon>(BattleManager.Instance.UI.abilityIconParent);
        // The icon sits at the card's center with no offset.
        icon.transform.position = targetCard.transform.position;
        icon.Show("+" + amount);
    }
}
