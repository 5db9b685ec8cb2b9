using UnityEngine;

/// <summary>
/// Shuffles the Player/Enemy builds, prepares the SlotDefinitions and fills the empty Slot with blank cards
/// </summary>
public class BattlePreparer_Random : AbstractBattlePreparer
{
    public BattlePreparer_Random() {
    }

    public override void PrepareBattle()
    {
        // A new unseeded generator per call, so each battle gets a different order.
        System.Random random = new System.Random();

        //Shuffle the player and enemy builds
        random.Shuffle(BattleTransporter.Instance.PlayerBuild);
        // Shuffles the transported lists in place, so the slots below see the shuffled order.
        random.Shuffle(BattleTransporter.Instance.EnemyBuild);

        FillPlayerSlots(BattleTransporter.Instance.PlayerBuild);
        FillEnemySlots(BattleTransporter.Instance.EnemyBuild);
    }
}
