/*
 * Switches the single-player menu between its screens and shows or lifts the closed state of the
 * bounty hunter and dark portal. Each Show method first runs HideAll and then opens the one screen
 * it names, so these calls leave one screen open. SinglePlayerManager picks the screen on start
 * and sets both closed states once PlayFabMaster has loaded.
 */
using UnityEngine;

public class SinglePlayerGui : MonoBehaviour {
    public MainScreen_SinglePlayer mainScreen;
    public MapScreen mapScreen;
    public CampaignQuestScreen[] questScreens;
    public BountyHunterScreen bountyHunterScreen;
    public DarkPortalScreen darkPortalScreen;

    public GameObject bountyHunterClosedGO;
    public MenuButton bountyHunterButton;

    public GameObject darkPortalClosedGO;
    public MenuButton darkPortalButton;

    public void ShowMainScreen() {
        HideAll();
        mainScreen.Show();
    }

    public void ShowMapScreen() {
        HideAll();
        mapScreen.Show();
    }

    /// <summary>
    /// questIndex is zero-based: SinglePlayerManager passes FoughtQuest minus one.
    /// </summary>
    public void ShowCampaignQuestScreen(int questIndex) {
        HideAll();
        questScreens[questIndex].Show();
    }

    public void ShowBountyHunterScreen() {
        HideAll();
        bountyHunterScreen.Show();
    }

    public void ShowDarkPortalScreen() {
        HideAll();
        darkPortalScreen.Show();
    }

    private void HideAll() {
        mainScreen.Hide();
        mapScreen.Hide();
        foreach (CampaignQuestScreen screen in questScreens)
            screen.Hide();
        bountyHunterScreen.Hide();
        darkPortalScreen.Hide();
    }

    // The overlay and the button's Closed flag are set together; false reopens.
    public void CloseBountyHunter(bool close) {
        bountyHunterClosedGO.SetActive(close);
        bountyHunterButton.Closed = close;
    }

    /// <summary>
    /// Same pairing as the bounty hunter: the overlay and the button's Closed flag.
    /// </summary>
    public void CloseDarkPortal(bool close) {
        darkPortalClosedGO.SetActive(close);
        darkPortalButton.Closed = close;
    }
}
