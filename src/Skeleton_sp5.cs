// SKELETON (to be replaced): compiling placeholders for the sp5 part.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;
using BrivaVia;

public class ConfirmationScreen : MonoBehaviour
{
    public void Show(string text, Action onConfirm, Action onCancel) { }
}

public class MenuButton : MonoBehaviour
{
    public bool Closed { get; set; }
    public bool Disabled { get; set; }
    public bool Locked { get; set; }
}

public class EnergyBar : MonoBehaviour
{
    public int valueMin;
    public int valueMax;
    public int valueCurrent;
}

public class GangPanel : MonoBehaviour { public void Show(List<CardDefinition> gang, GangReward reward) { } }

public class BountyHunterLeaderboard : MonoBehaviour { public void Refresh() { } }

public class RewardDobler : MonoBehaviour
{
    public void Show(int gold, int gems, int dust, int xp, Action<bool> onChosen) { }
}

public class WorldLoggerDWL : MonoBehaviour
{
    public static WorldLoggerDWL Instance { get; set; }
    public void Log_CardGotFromDarkPortal(CardDefinition card) { }
    public void Log_TokenGotFromDarkPortal(TokenDefinition token) { }
    public void Log_CardGotFromBountyHunter(CardDefinition card) { }
    public void Log_TokenGotFromBountyHunter(TokenDefinition token) { }
    public void Log_GotNewBountyHunterTitle(string title) { }
}

public class BlessingsManager : MonoBehaviour
{
    public static BlessingsManager Instance { get; set; }
    public float Blessing_BHEntryMult { get; set; }
}

public class UnityAdsManager : MonoBehaviour
{
    public static UnityAdsManager Instance { get; set; }
    public bool IsAdReady() { return default; }
    public void ShowAd(Action<UnityEngine.Advertisements.ShowResult> onResult) { }
}
