// SKELETON (to be replaced): compiling placeholders for the sp7 part.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;
using BrivaVia;

public class SinglePlayerManager : MonoBehaviour
{
    public static SinglePlayerManager Instance { get; set; }
    public SinglePlayerGui Gui { get; set; }
}

public class SinglePlayerGui : MonoBehaviour
{
    public void ShowCampaignQuestScreen(int questIndex) { }
}

public class BackgroundChanger : MonoBehaviour { public void Apply() { } }

public class TributePanel : MonoBehaviour { public void Refresh() { } }

public class StarChest : MonoBehaviour
{
    public int Stars { get; set; }
    public void Refresh() { }
}

public class LevelEnemyDeck : MonoBehaviour { }
