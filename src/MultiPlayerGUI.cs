/*
 * Switches the multiplayer UI between four screens, hiding every screen before showing one so only
 * the chosen screen stays visible. Arena and raids can each be closed by toggling an overlay
 * object and their button's Closed flag, which Start applies once loading finishes.
 */
using UnityEngine;

public class MultiPlayerGUI : MonoBehaviour 
{
	public MainScreen_MultiPlayer mainScreen;
	public ArenaScreen arenaScreen;
	public RaidsScreen raidsScreen;
    public RaidingWorldScreen raidingWorldScreen;
    public MenuButton arenaFightButton;
	public MenuButton retaliationButton;
	public MenuButton enterRaidButton;
	public MenuButton searchingAttackButton;
	
	public GameObject arenaClosedGO;
	public MenuButton arenaButton;
	
	public GameObject raidsClosedGO;
	public MenuButton raidsButton;

	void Start()
	{
		// The title data's switches close the arena and the raids once everything is loaded.
		PlayFabMaster.Instance.CallAfterEverythingIsLoaded(() =>
		{
			// The enabled flags are negated because CloseArena and CloseRaids take true to mean
			// close.
			CloseArena(!PlayFabMaster.Instance.ArenaEnabled);
			CloseRaids(!PlayFabMaster.Instance.RaidsEnabled);
		});
	}

	public void ShowMainScreen()
	{
		HideAll();
		mainScreen.Show();

	}

	public void ShowArena()
	{
		HideAll();
		arenaScreen.Show();
	}

	public void ShowRaidsScreen()
	{
		HideAll();
		raidsScreen.Show();
	}

    /// <summary>
    /// The empty default warlordID is passed to RaidingWorldScreen.Show unchanged.
    /// </summary>
    public void ShowRaidingWorldScreen(string warlordID = "")
    {
        HideAll();
        raidingWorldScreen.Show(warlordID);
    }

	void HideAll()
	{
		mainScreen.Hide();
		arenaScreen.Hide();
		raidsScreen.Hide();
        raidingWorldScreen.Hide();
    }
    
    /// <summary>
    /// Sets the overlay and the button flag together so they match; false reopens the arena.
    /// </summary>
    public void CloseArena (bool close)
    {
		arenaClosedGO.SetActive(close);
		arenaButton.Closed = close;
    }
	
	public void CloseRaids (bool close)
	{
		raidsClosedGO.SetActive(close);
		raidsButton.Closed = close;
	}
}
