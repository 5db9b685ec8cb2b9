using UnityEngine;

public class SinglePlayerGui : MonoBehaviour {
    public MainScreen_SinglePlayer mainScreen;
    public MapScreen mapScreen;
    public CampaignQuestScreen[] questScreens;

    public void ShowMainScreen() {
        HideAll();
        mainScreen.Show();
    }

    public void ShowMapScreen() {
        HideAll();
        mapScreen.Show();
    }

    public void ShowCampaignQuestScreen(int questIndex) {
        HideAll();
        questScreens[questIndex].Show();
    }

    private void HideAll() {
        mainScreen.Hide();
        mapScreen.Hide();
        foreach (CampaignQuestScreen screen in questScreens)
            screen.Hide();
    }
}
