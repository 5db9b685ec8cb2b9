/*
 * Holds one battle's handoff as a scene-surviving singleton. A screen clears it, fills both builds
 * and the return scene, then loads the Battle scene. The outcome and rewards are read back from
 * the same object, and Clear resets every field to its empty value.
 */
using System.Collections.Generic;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Carries a battle's builds and settings into the Battle scene and its result back out.
/// </summary>
public class BattleTransporter : MonoBehaviour
{
    public static BattleTransporter Instance { get; private set; }

    public List<CardDefinition> PlayerBuild { get; set; }
    public List<CardDefinition> EnemyBuild { get; set; }
    public string ReturnSceneName { get; set; }
    public bool ReturnToDarkPortal { get; set; }
    public bool AllowLastStand { get; set; }
    public bool IsRichHerd { get; set; }
    public bool BattleFoughtCurrently { get; set; }
    public bool BattleWon { get; set; }
    /// <summary>
    /// Only this class can set these, and here only Clear writes them, resetting them to zero.
    /// </summary>
    public int ExtraGemsSpentInBattle { get; private set; }
    public int ExtraAdsViewedInBattle { get; private set; }
    public int PlayerCardsKilled { get; set; }
    /// <summary>
    /// ObscuredInt is the anti-cheat library's masked integer; plain ints convert to it implicitly,
    /// as Clear's zero assignments show.
    /// </summary>
    public ObscuredInt RewardGold { get; set; }
    public ObscuredInt RewardGems { get; set; }
    public ObscuredInt RewardDust { get; set; }
    public ObscuredInt RewardXP { get; set; }
    public ObscuredInt RewardTokens { get; set; }
    public ObscuredInt RewardCardRare { get; set; }
    public ObscuredInt RewardCardEpic { get; set; }
    public ObscuredInt RewardCardLegendary { get; set; }

    void Awake()
    {
        Instance = this;
        DontDestroyOnLoad(gameObject);
        // Clearing on Awake gives both builds empty lists, so no reader meets null before the
        // first battle is set up.
        Clear();
    }

    public void Clear()
    {
        PlayerBuild = new List<CardDefinition>();
        EnemyBuild = new List<CardDefinition>();
        ReturnSceneName = null;
        ReturnToDarkPortal = false;
        AllowLastStand = false;
        IsRichHerd = false;
        BattleFoughtCurrently = false;
        BattleWon = false;
        ExtraGemsSpentInBattle = 0;
        ExtraAdsViewedInBattle = 0;
        PlayerCardsKilled = 0;
        RewardGold = 0;
        RewardGems = 0;
        RewardDust = 0;
        RewardXP = 0;
        RewardTokens = 0;
        RewardCardRare = 0;
        RewardCardEpic = 0;
        RewardCardLegendary = 0;
    }
}
