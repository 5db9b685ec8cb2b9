using UnityEngine;

/// <summary>
/// The Battle scene's root: fills the slots from the transporter and starts the fight.
/// </summary>
public class BattleManager : MonoBehaviour
{
    public static BattleManager Instance { get; private set; }

    public BattleDirector battleDirector;
    public BattleUI UI { get; set; }
    public BattleCardSlot[] playerSlots;
    public BattleCardSlot[] enemySlots;
    // The builds are shuffled into the slots unless the scene keeps their order.
    public bool shuffleBuilds = true;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        AbstractBattlePreparer preparer = shuffleBuilds ? (AbstractBattlePreparer)new BattlePreparer_Random() : new BattlePreparer_Static();
        preparer.PrepareBattle();
        battleDirector.StartBattle();
    }
}
