/*
 * Heals cards on the owner's side in one of three modes, chosen by a factory because the
 * constructor is private. ApplyAbility resolves the targets for the mode, and PerformHeal plays a
 * sound, heals the card, and shows a pooled icon reading "+amount" one unit above the card.
 */
using UnityEngine;

/// <summary>
/// Heals cards of the owner's own side.
/// </summary>
public class Ability_Heal : AbstractCardAbility {

    private int amount;
    private ABILITY_AOF aof;

    /// <summary>
    /// Selects the icon pool from FastPoolManager.
    /// </summary>
    private int iconPoolID = 3;

    private Ability_Heal() {}

    public static Ability_Heal Self(BattleCard card, int amount) {
        // The factories only ever set SELF, RANDOM or ALL, so the default branch cannot be reached
        // through them.
        return Create(card, amount, ABILITY_AOF.SELF);
    }

    public static Ability_Heal Random(BattleCard card, int amount) {
        return Create(card, amount, ABILITY_AOF.RANDOM);
    }

    public static Ability_Heal All(BattleCard card, int amount) {
        return Create(card, amount, ABILITY_AOF.ALL);
    }

    private static Ability_Heal Create(BattleCard card, int amount, ABILITY_AOF aof) {
        Ability_Heal ab = new Ability_Heal ();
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
                PerformHeal(Card);
                break;

            // An empty side yields null, and then nothing happens; for example, Random with amount
            // 5 and no cards on the side plays no sound.
            case ABILITY_AOF.RANDOM:
                var cardTargetRandom = observer.GetRandomBattleCard(side);
                if (cardTargetRandom != null) {
                    PerformHeal(cardTargetRandom);
                }
                break;

            case ABILITY_AOF.ALL:
                // On an empty side the loop does not run, so no heal, sound or icon occurs.
                foreach (var card in observer.GetAllBattleCards(side)) {
                    PerformHeal(card);
                }
                break;

            default:
                Debug.Log("Unknown ABILITY_AOF: " + aof.ToString());
                break;
        }
    }

    private void PerformHeal(BattleCard targetCard) {
        AudioMaster.Instance.PlayAbility_Consume();
        targetCard.Heal(amount);

        AbilityIcon icon = FastPoolManager.GetPool(iconPoolID).FastInstantiate<AbilityIcon>(BattleManager.Instance.UI.abilityIconParent);
        // Heal icons appear one unit above the card, armor icons at its center and damage icons
        // one unit below.
        icon.transform.position = targetCard.transform.position + new Vector3(0.0f, 1.0f, 0.0f);
        icon.Show("+" + amount);
    }
}
