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
        // Back from a battle the screen that started it opens (and resolves it): a campaign quest,
        // the dark portal (a won herd's rewards over it) or the bounty hunter; else the main screen.
        BattleTransporter transporter = BattleTransporter.Instance;
        if (CampaignQuestScreen.FoughtQuest > 0 && transporter.BattleFoughtCurrently)
            gui.ShowCampaignQuestScreen(CampaignQuestScreen.FoughtQuest - 1);
        else if (transporter.BattleFoughtCurrently && transporter.ReturnToDarkPortal) {
            // A lost herd pays nothing.
            if (transporter.BattleWon)
                darkPortalRewardsScreen.Show();
            else
                transporter.Clear();
            gui.ShowDarkPortalScreen();
        }
        else if (transporter.BattleFoughtCurrently)
            gui.ShowBountyHunterScreen();
        else
            gui.ShowMainScreen();

        PlayFabMaster.Instance.CallAfterEverythingIsLoaded(() => {
            gui.CloseBountyHunter(!PlayFabMaster.Instance.BountyHunterEnabled);
            gui.CloseDarkPortal(!PlayFabMaster.Instance.DarkPortalEnabled);
        });
    }
}
