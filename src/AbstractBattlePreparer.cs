using System.Collections.Generic;

/// <summary>
/// Puts the builds' cards into the battle slots, in build order; slots past a build stay empty.
/// </summary>
public abstract class AbstractBattlePreparer
{
    public abstract void PrepareBattle();

    protected void FillPlayerSlots(List<CardDefinition> build)
    {
        FillSlots(BattleManager.Instance.playerSlots, build);
    }

    protected void FillEnemySlots(List<CardDefinition> build)
    {
        FillSlots(BattleManager.Instance.enemySlots, build);
    }

    private void FillSlots(BattleCardSlot[] slots, List<CardDefinition> build)
    {
        for (int i = 0; i < slots.Length && i < build.Count; i++)
        {
            slots[i].BattleCard = CardFactory.Instance.CreateBattleCard(build[i]);
        }
    }
}
