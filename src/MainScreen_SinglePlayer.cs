/*
 * Shows the single-player main screen, applying the background and refreshing the tribute panel
 * before activating it.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainScreen_SinglePlayer : MonoBehaviour {
    public GameObject panel;
    public BackgroundChanger backgroundChanger;
    public TributePanel tributePanel;

    public void Show() {
        backgroundChanger.Apply();
        tributePanel.Refresh();
        panel.SetActive(true);
    }

    public void Hide() {
        panel.SetActive(false);
    }
}
