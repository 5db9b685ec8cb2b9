using UnityEngine;

public class SinglePlayerManager : MonoBehaviour {
    public SinglePlayerGui gui;

    public static SinglePlayerManager Instance { get; private set; }

    public SinglePlayerGui Gui { get { return gui; } }

    void Awake() {
        Instance = this;
    }

    void Start() {
        // Back from a campaign battle its quest screen opens (and resolves it); else the main screen.
        if (CampaignQuestScreen.FoughtQuest > 0 && BattleTransporter.Instance.BattleFoughtCurrently)
            gui.ShowCampaignQuestScreen(CampaignQuestScreen.FoughtQuest - 1);
        else
            gui.ShowMainScreen();
    }
}
