using UnityEngine;

/// <summary>
/// Prepares the slot definitions and fills the empty Slot with blank cards
/// </summary>
public class BattlePreparer_Static : AbstractBattlePreparer
{
    public BattlePreparer_Static()
    {

    }

    /// <summary>
    /// Keeps the builds in their stored order, unlike the random preparer.
    /// </summary>
    public override void PrepareBattle()
    {
        FillPlayerSlots(BattleTransporter.Instance.PlayerBuild);
        FillEnemySlots(BattleTransporter.Instance.EnemyBuild);
    }
}
