// SKELETON (to be replaced): compiling placeholders for the mm part.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;
using BrivaVia;

public class CardSelectionOption
{
    public static CardSelectionOption CardDisenchant(bool a, bool b) { return default; }
    public static CardSelectionOption DeckOnlyDefaultAll() { return default; }
}

public class CardSelectionScreen : MonoBehaviour
{
    public void Show(CardSelectionOption option, Action<CardDefinition> onSelected, Action onCancel) { }
}

public class MMManager : MonoBehaviour
{
    public static MMManager Instance { get; set; }
    public MMGui Gui { get; set; }
}

public class MMGui : MonoBehaviour
{
    public DailyQuestsScreen dailyQuestsScreen;
    public CardBuildScreen cardBuildScreen;
}

public class DailyQuestsScreen : MonoBehaviour
{
    public int shredsExchangeAmount;
}

public class MainScreen_MultiPlayer : MonoBehaviour { public void Show() { } public void Hide() { } }

public class ArenaScreen : MonoBehaviour { public void Show() { } public void Hide() { } }

public class RaidsScreen : MonoBehaviour { public void Show() { } public void Hide() { } }

public class RaidingWorldScreen : MonoBehaviour { public void Show(string warlordID) { } public void Hide() { } }

public class RaidsMarketItem : MonoBehaviour { public void Refresh() { } }

public class DisenchantmentSlot : MonoBehaviour
{
    public CardDefinition Definition { get; set; }
    public void Refresh(CardDefinition cd) { }
}

public class RuntimeStat : MonoBehaviour
{
    public StatValue GetStat() { return default; }
}

public class RetaliationLogger
{
    public List<RetaliationLogItem> logItems;
    public string SerializeLog() { return default; }

    public class RetaliationLogItem
    {
        public bool NewLog { get; set; }
        public int RubiesStolen { get; set; }
        public bool IsLord { get; set; }
        public string WarlordName { get; set; }
    }
}
