/*
 * Builds the boot scene's account and UI core: the PlayFabMaster object, PlayFabGobbler, the Login
 * object, and ImmortalUI with its info and connection panels, which the other boot groups attach
 * to.
 */
using UnityEngine;
using BrivaVia;

namespace Host
{
	public static partial class Scenes
	{
		// Components are added in the order their Awake needs: each one's Instance or the
		// components it looks up exist before they are read.
		static partial void Boot_Login()
		{
			GameObject master = Obj("PlayFabMaster");
			master.AddComponent<CheatAttemptLogger>();
			master.AddComponent<PlayFabDataLoader>();
			master.AddComponent<PlayFabDataSaver>();
			// PlayFabMaster is added last, after CheatAttemptLogger, the loader and the saver;
			// Program.Start then waits on its CallAfterEverythingIsLoaded.
			master.AddComponent<PlayFabMaster>();

			Add<PlayFabGobbler>("PlayFabGobbler");

			GameObject loginObject = Obj("Login");
			// Account, login and the three detectors share the Login object, and the account is
			// pointed at the login.
			PlayFabAccount account = loginObject.AddComponent<PlayFabAccount>();
			PlayFabLogin login = loginObject.AddComponent<PlayFabLogin>();
			login.versionDetection = loginObject.AddComponent<VersionDetection>();
			login.multipleLoginDetection = loginObject.AddComponent<MultipleLoginDetection>();
			login.softBanDetection = loginObject.AddComponent<SoftBanDetection>();
			account.Login = login;
			loginObject.AddComponent<Skorepina>();

			ImmortalUI ui = Add<ImmortalUI>("ImmortalUI");
			InfoPanel info = Add<InfoPanel>("InfoPanel", ui.transform);
			info.panel = Panel("InfoPanelWindow", info.transform);
			info.titleText = Txt("InfoPanelTitle", info.panel.transform);
			info.descriptionText = Txt("InfoPanelText", info.panel.transform);
			ui.infoPanel = info;
			ConnectionSoftPanel soft = Add<ConnectionSoftPanel>("ConnectionSoftPanel", ui.transform);
			soft.panel = Panel("ConnectionSoftPanelWindow", soft.transform);
			ui.connectionSoftPanel = soft;
		}
	}
}
