using UnityEngine;

public class SinglePlayerManager : MonoBehaviour {
    public SinglePlayerGui gui;
    public DarkPortalRewardsScreen darkPortalRewardsScreen;

    public static SinglePlayerManager Instance { get; private set; }

    public SinglePlayerGui Gui { get { return gui; } }

    void Awake() {
        Instance = this;
    }

    void Start() {
        // Back from a campaign battle its quest screen opens (and resolves it); from a herd battle the
        // portal's rewards; else the main screen.
        if (CampaignQuestScreen.FoughtQuest > 0 && BattleTransporter.Instance.BattleFoughtCurrently)
            gui.ShowCampaignQuestScreen(CampaignQuestScreen.FoughtQuest - 1);
        else if (BattleTransporter.Instance.BattleFoughtCurrently && BattleTransporter.Instance.ReturnToDarkPortal)
            darkPortalRewardsScreen.Show();
        else
            gui.ShowMainScreen();
    }
}
