/*
 * Signs the player in to PlayFab and collects the checks that decide how the login went. If a
 * Facebook session exists it is used; otherwise the cached device ID is. A successful sign-in fans
 * out parallel requests for title data, user data, inventory, account info and, after cloud script
 * setup, server time, and hands each result to the matching participant list. The version,
 * multiple-login, soft-ban and behaviour checks answer through events that each set one of four
 * flags. Once all four are set, a single gate raises progress to 1 and reports the collected
 * LOGIN_STAUS. It may also start a delayed login validation that is re-run when the app resumes.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using PlayFab;
using PlayFab.Internal;
using PlayFab.ClientModels;
using Facebook.Unity;


namespace BrivaVia {
	/// <summary>
	/// Result record handed to OnLoginSuccessEvent; each property is filled by one check callback,
	/// and being a struct the event receives a copy of the values at gate time.
	/// </summary>
	public struct LOGIN_STAUS {
		public enum PLAYER_BEHAVIOUR {FINE, SUSPICIOUS, CHEATER}
		public bool VERSION_OK {get;set;}
		public bool MULTIPLE_LOGIN_DETECTION_OK {get;set;}
		public PLAYER_BEHAVIOUR BEHAVIOUR {get;set;}
		public bool SOFT_BANNED {get;set;}
	}

	public class PlayFabLogin : MonoBehaviour {
		public event Action<LOGIN_STAUS> OnLoginSuccessEvent;
		public event Action<string> OnLoginFailEvent;
		public event Action<string> OnAccountBannedEvent;
		public event Action<float> OnLoginProgressChangedEvent;

		/// <summary>
		/// Progress only moves forward: equal or lower values are ignored, so a late 0.33 after
		/// 0.66 raises nothing and listeners see a rising sequence.
		/// </summary>
		private void TriggerProgress(float progress) {
			 if (this.progress < progress) {
				 this.progress = progress;
				 if (OnLoginProgressChangedEvent != null) OnLoginProgressChangedEvent(this.progress);
			 }
		}

		/// <summary>
		/// PreLogin and the gate use these three directly, so they must be assigned before Login is
		/// called.
		/// </summary>
		public VersionDetection versionDetection;
		public MultipleLoginDetection multipleLoginDetection;
		public SoftBanDetection softBanDetection;

		/// <summary>
		/// Runs from 0 to 1 and reaches 1 only when the gate opens; OnApplicationPause reads
		/// progress &gt;= 1 as "login completed".
		/// </summary>
		private float progress = 0;

		private BehaviouralMonitor behaviouralMonitor;
		/// <summary>
		/// Never yields null: a null assignment or unset field falls back to the instance from
		/// AlwaysFine(), so CheckPlayerBehaviour always has a monitor to hook.
		/// </summary>
		public BehaviouralMonitor BehaviouralMonitor {
			get {
				if (behaviouralMonitor == null) behaviouralMonitor = global::BehaviouralMonitor.AlwaysFine();
				return behaviouralMonitor;
			}
			set {
				if (value == null) 
						behaviouralMonitor = global::BehaviouralMonitor.AlwaysFine();
					else 
						behaviouralMonitor = value;
			}
		}

		/// <summary>
		/// The first read copies the device identifier into PlayerPrefs and saves it; later reads
		/// return the stored value, so the device login keeps the same ID on this install.
		/// </summary>
		private string UniqueID {
			get {
				string UniqueID;
				if (PlayerPrefs.HasKey("UniqueID"))
					UniqueID = PlayerPrefs.GetString("UniqueID");
				else {
					UniqueID = SystemInfo.deviceUniqueIdentifier;
					PlayerPrefs.SetString("UniqueID", UniqueID);
					PlayerPrefs.Save();
				}
				return UniqueID;
			}
		}


		private bool initialized = false;
		/// <summary>
		/// Runs its body once per component: Login can be called again (for example after an
		/// invalid Facebook token), and repeating these registrations would add participants twice
		/// and double every check callback.
		/// </summary>
		private void PreLogin() {
			if (!initialized) {
				initialized = true;

				AddLoginParticipantTitle(versionDetection);
				AddLoginParticipantUser(multipleLoginDetection);
				AddLoginParticipantServerTime(multipleLoginDetection);
				AddLoginParticipantUser(softBanDetection);

				Skorepina.PreLogin();
				versionDetection.OnVersionPassed += VersionPassed;
				versionDetection.OnVersionFailed += VersionFailed;

				multipleLoginDetection.OnMultipleLoginPassed += MultipleLoginPassed;
				multipleLoginDetection.OnMultipleLoginDetected += MultipleLoginDetected;

				softBanDetection.SoftBannedEvent += SoftBanned;
			}
		}

		/// <summary>
		/// Each data result is passed to every entry in insertion order; List.Add does not skip
		/// duplicates, so a participant added twice is notified twice.
		/// </summary>
		private List<IPlayFabLoginParticipantTitle> loginParticipantsTitle = new List<IPlayFabLoginParticipantTitle>();
		public void AddLoginParticipantTitle(IPlayFabLoginParticipantTitle participant) {
			loginParticipantsTitle.Add(participant);
		}
		public void RemoveLoginParticipantTitle(IPlayFabLoginParticipantTitle participant) {
			loginParticipantsTitle.Remove(participant);
		}

		private List<IPlayFabLoginParticipantUser> loginParticipantsUser = new List<IPlayFabLoginParticipantUser>();
		public void AddLoginParticipantUser(IPlayFabLoginParticipantUser participant) {
			loginParticipantsUser.Add(participant);
		}
		public void RemoveLoginParticipantUser(IPlayFabLoginParticipantUser participant) {
			loginParticipantsUser.Remove(participant);
		}

		private List<IPlayFabLoginParticipantServerTime> loginParticipantsServerTime = new List<IPlayFabLoginParticipantServerTime>();
		public void AddLoginParticipantServerTime(IPlayFabLoginParticipantServerTime participant) {
			loginParticipantsServerTime.Add(participant);
		}
		public void RemoveLoginParticipantServerTime(IPlayFabLoginParticipantServerTime participant) {
			loginParticipantsServerTime.Remove(participant);
		}

		private List<IPlayFabLoginParticipantInventory> loginParticipantsInventory = new List<IPlayFabLoginParticipantInventory>();
		public void AddLoginParticipantInventory(IPlayFabLoginParticipantInventory participant) {
			loginParticipantsInventory.Add(participant);
		}
		public void RemoveLoginParticipantInventory(IPlayFabLoginParticipantInventory participant) {
			loginParticipantsInventory.Remove(participant);
		}

		private List<IPlayFabLoginParticipantAccount> loginParticipantsAccount = new List<IPlayFabLoginParticipantAccount>();
		public void AddLoginParticipantAccount(IPlayFabLoginParticipantAccount participant) {
			loginParticipantsAccount.Add(participant);
		}
		public void RemoveLoginParticipantAccount(IPlayFabLoginParticipantAccount participant) {
			loginParticipantsAccount.Remove(participant);
		}

		/// <summary>
		/// Resets progress for a fresh attempt, then either initializes the Facebook SDK first or
		/// goes straight to choosing a login path.
		/// </summary>
		public void Login() {
			progress = 0;
			TriggerProgress(0f);
			PreLogin();
			Debug.Log("Skorepina.Login - FB initialized: "+FB.IsInitialized);
			if (!FB.IsInitialized) {
				FB.Init(InitDoneFB);
			} else {
				LoginChoice();
			}
		}

		/// <summary>
		/// Waits one second before choosing; Invoke looks the method up by name, so renaming
		/// LoginChoice would stop this call without a compile error.
		/// </summary>
		private void InitDoneFB() {
			Invoke("LoginChoice", 1f);
		}

		/// <summary>
		/// An active Facebook session takes priority; otherwise the device path is used.
		/// </summary>
		private void LoginChoice() {
			Debug.Log("Skorepina.Login - LoginChoice() - PF login with fb = FB.IsLoggedIn: "+FB.IsLoggedIn);
			if (FB.IsLoggedIn) {
				Login_Facebook();
			} else {
				LoginDevice();	
			}
		}

		/// <summary>
		/// Every platform goes through the Android device-ID request here.
		/// </summary>
		private void LoginDevice() {
			Login_Android();
		}


		private void Login_iOS() {
            PlayFabClientAPI.LoginWithIOSDeviceID(new LoginWithIOSDeviceIDRequest() { 
				TitleId = PlayFabSettings.TitleId, 
				CreateAccount = true ,
				DeviceId = UniqueID,
				OS = SystemInfo.operatingSystem,
				DeviceModel = SystemInfo.deviceModel
			}, OnLoginSuccess, OnLoginError);      
		}


		/// <summary>
		/// CreateAccount is true, so an unknown device ID creates a new PlayFab account instead of
		/// failing.
		/// </summary>
		private void Login_Android() {
			PlayFabClientAPI.LoginWithAndroidDeviceID(new LoginWithAndroidDeviceIDRequest() { 
				TitleId = PlayFabSettings.TitleId, 
				CreateAccount = true,
				AndroidDeviceId = UniqueID,
				OS = SystemInfo.operatingSystem,
				AndroidDevice = SystemInfo.deviceModel
			}, OnLoginSuccess, OnLoginError);  
		}


		private void Login_Editor() {
			Login_Android();
		}


		/// <summary>
		/// CreateAccount is false, so a Facebook user with no linked account gets AccountNotFound,
		/// which OnLoginError answers by falling back to device login.
		/// </summary>
		private void Login_Facebook() {
			PlayFabClientAPI.LoginWithFacebook(new LoginWithFacebookRequest { 
				AccessToken = AccessToken.CurrentAccessToken.TokenString,
				TitleId = PlayFabSettings.TitleId,
				CreateAccount = false
			}, OnLoginSuccess, OnLoginError);
		}

						
		/// <summary>
		/// Clears all four gate flags before starting the requests, so a repeated login cannot open
		/// the gate on stale answers. The requests run concurrently and may finish in any order;
		/// the gate waits for all four check callbacks.
		/// </summary>
		private void OnLoginSuccess(LoginResult result) {
			Debug.Log("PlayFabLogin - Login successful. ID: "+result.PlayFabId+", New: "+result.NewlyCreated);

			TriggerProgress(0.33f);

			versionCheckPassed = false;
			multipleLoginPassed = false;
			multipleLoginDetection.Reset();
			softBanPassed = false;
			playerBehaviourPassed = false;
			InitCloudScript();
			CheckPlayerBehaviour();
			LoadTitleData();
			LoadUserData();
			LoadInventory();
			LoadAccount();
		}
		
		/// <summary>
		/// AccountNotFound retries with the device ID, AccountBanned and generic errors are
		/// reported to their events, and an invalid Facebook token clears the session and restarts
		/// the whole Login.
		/// </summary>
		private void OnLoginError(PlayFabError error) {
			Debug.Log("PlayFabLogin - Login failed. Error: "+error.Error+", ErrorMessage: "+error.ErrorMessage);
			if (error.Error == PlayFabErrorCode.AccountNotFound) { 
				LoginDevice();
			} else if (error.Error == PlayFabErrorCode.AccountBanned) {
				if (OnAccountBannedEvent != null)
					OnAccountBannedEvent(error.ErrorMessage);
			} else if (error.Error == PlayFabErrorCode.InvalidFacebookToken) {
				Debug.Log("PlayFabLogin - Invalid Focebook Token. FB.Logout() and trying new Login()!");
				// Logging out first means the retried Login reaches LoginChoice with the Facebook
				// session cleared.
				FB.LogOut();
				Login();
			} else {
				if (OnLoginFailEvent != null)
					OnLoginFailEvent("PlayFabLogin - Can not log in PlayFab. Error: "+error.ErrorMessage);
			}
		}

		/// <summary>
		/// Server time is requested only after this succeeds, so a cloud script failure also means
		/// the server-time participants never hear back.
		/// </summary>
		private void InitCloudScript() {
			PlayFabClientAPI.GetCloudScriptUrl(new GetCloudScriptUrlRequest {
				Version = 1,
				Testing = false
			}, GetCloudScriptUrlSuccess, GetCloudScriptUrlFail);
		}

		private void GetCloudScriptUrlSuccess(GetCloudScriptUrlResult result) {
			Debug.Log("PlayFabLogin - CloudScript initialized");
			TriggerProgress(0.66f);
			LoadServerTime();
		}
		
		private void GetCloudScriptUrlFail(PlayFabError error) {
			Debug.Log("PlayFabLogin - CloudScript initialization failed. Error: "+error.ErrorMessage);
			if (OnLoginFailEvent != null) OnLoginFailEvent("PlayFabLogin - CloudScript initialization failed. Error: "+error.ErrorMessage);
		}


		/// <summary>
		/// Called on every login attempt; each result handler below unhooks again, so subscriptions
		/// do not pile up across logins.
		/// </summary>
		private void HookMonitor() {
			BehaviouralMonitor.PlayerFineEvent += PlayerBehaviourFine;
			BehaviouralMonitor.PlayerSuspiciousEvent += PlayerBehaviourSuspicious;
			BehaviouralMonitor.PlayerCheaterEvent += PlayerBehaviourCheater;
			BehaviouralMonitor.CheckFailedEvent += PlayerBehaviourCheckFailed;
		}
		private void UnhookMonitor() {
			BehaviouralMonitor.PlayerFineEvent -= PlayerBehaviourFine;
			BehaviouralMonitor.PlayerSuspiciousEvent -= PlayerBehaviourSuspicious;
			BehaviouralMonitor.PlayerCheaterEvent -= PlayerBehaviourCheater;
			BehaviouralMonitor.CheckFailedEvent -= PlayerBehaviourCheckFailed;
		}
		/// <summary>
		/// Hooking before the check means a result raised synchronously inside CheckPlayerBehaviour
		/// is still caught.
		/// </summary>
		private void CheckPlayerBehaviour() {
			HookMonitor();
			BehaviouralMonitor.CheckPlayerBehaviour();
		}


		/// <summary>
		/// Fine, suspicious and cheater all count as a finished check and only differ in the
		/// recorded BEHAVIOUR; the gate opens for any of them.
		/// </summary>
		private void PlayerBehaviourFine() {
			Debug.Log("PlayFabLogin - Player Behaviour is Fine!");
			UnhookMonitor();
			loginStatus.BEHAVIOUR = LOGIN_STAUS.PLAYER_BEHAVIOUR.FINE;
			playerBehaviourPassed = true;
			TryPassGate_LoginSuccessful();
		}
		private void PlayerBehaviourSuspicious() {
			Debug.Log("PlayFabLogin - Player Behaviour is Suspicious!");
			UnhookMonitor();
			loginStatus.BEHAVIOUR = LOGIN_STAUS.PLAYER_BEHAVIOUR.SUSPICIOUS;
			playerBehaviourPassed = true;
			TryPassGate_LoginSuccessful();
		}
		private void PlayerBehaviourCheater() {
			Debug.Log("PlayFabLogin - Player Behaviour is Cheater!");
			UnhookMonitor();
			loginStatus.BEHAVIOUR = LOGIN_STAUS.PLAYER_BEHAVIOUR.CHEATER;
			playerBehaviourPassed = true;
			TryPassGate_LoginSuccessful();
		}
		/// <summary>
		/// Reports failure without setting playerBehaviourPassed, so the gate for this attempt
		/// stays closed.
		/// </summary>
		private void PlayerBehaviourCheckFailed(string error) {
			Debug.Log("PlayFabLogin - Player behaviour check failed. Error: "+error);
			UnhookMonitor();
			if (OnLoginFailEvent != null) OnLoginFailEvent("PlayFabLogin - Player behaviour check failed. Error: "+error);
		}


		/// <summary>
		/// Merges the keys from every title participant into one request; repeated keys are not
		/// removed.
		/// </summary>
		private void LoadTitleData() {
			GetTitleDataRequest request = new GetTitleDataRequest ();
			request.Keys = new List<string>();
			foreach (IPlayFabLoginParticipantTitle participant in loginParticipantsTitle) {
				request.Keys.AddRange(participant.GetTitleDataKeys());
			}
			PlayFabClientAPI.GetTitleData(request, TitleDataReceived, TitleDataFailed);
		}

		private void TitleDataReceived(GetTitleDataResult result) {
			foreach (IPlayFabLoginParticipantTitle participant in loginParticipantsTitle) {
				participant.TitleDataReceived(result);
			}
		}

		private void TitleDataFailed(PlayFabError error) {
			Debug.Log("PlayFabLogin - TitleDataFailed - Error: "+error.Error+", message: "+error.ErrorMessage+", code: "+error.HttpCode);
			if (OnLoginFailEvent != null) OnLoginFailEvent("PlayFabLogin - TitleDataFailed - Error: "+error.Error+", message: "+error.ErrorMessage+", code: "+error.HttpCode);
		}


		private void LoadUserData() {
			GetUserDataRequest request = new GetUserDataRequest ();
			PlayFabClientAPI.GetUserData(request, UserDataReceived, UserDataFailed);
		}

		private void UserDataReceived(GetUserDataResult result) {
			foreach (IPlayFabLoginParticipantUser participant in loginParticipantsUser) {
				participant.UserDataReceived(result);
			}
		}

		private void UserDataFailed(PlayFabError error) {
			Debug.Log("PlayFabLogin - UserDataFailed - Error: "+error.Error+", message: "+error.ErrorMessage+", code: "+error.HttpCode);
			if (OnLoginFailEvent != null) OnLoginFailEvent("PlayFabLogin - UserDataFailed - Error: "+error.Error+", message: "+error.ErrorMessage+", code: "+error.HttpCode);
		}


		private void LoadInventory() {
			GetUserInventoryRequest request = new GetUserInventoryRequest();
			PlayFabClientAPI.GetUserInventory(request, GetUserInventorySuccess, GetUserInventoryFail);
		}
		
		private void GetUserInventorySuccess(GetUserInventoryResult result) {
			foreach (IPlayFabLoginParticipantInventory participant in loginParticipantsInventory) {
				participant.InventoryReceived(result);
			}
		}
		
		private void GetUserInventoryFail(PlayFabError error) {
			Debug.Log("PlayFabLogin - GetUserInventoryFail - Error: "+error.Error+" ErrorMessage: "+error.ErrorMessage+", code: "+error.HttpCode);
			if (OnLoginFailEvent != null) OnLoginFailEvent("PlayFabLogin - GetUserInventoryFail - Error: "+error.Error+" ErrorMessage: "+error.ErrorMessage+", code: "+error.HttpCode);
		}


		private void LoadAccount() {
			GetAccountInfoRequest request = new GetAccountInfoRequest();
			PlayFabClientAPI.GetAccountInfo(request, GetAccountInfoSuccess, GetAccountInfoFail);
		}
		
		/// <summary>
		/// Stores the ID and name on Skorepina.Account before notifying participants, so they can
		/// read it; a null or empty display name is stored as String.Empty.
		/// </summary>
		private void GetAccountInfoSuccess(GetAccountInfoResult result) {
			Skorepina.Account.PlayFabId = result.AccountInfo.PlayFabId;
			Skorepina.Account.PlayerName = (!String.IsNullOrEmpty(result.AccountInfo.TitleInfo.DisplayName))?result.AccountInfo.TitleInfo.DisplayName:String.Empty;
			foreach (IPlayFabLoginParticipantAccount participant in loginParticipantsAccount) {
				participant.AccountInfoReceived(result);
			}
		}
		
		private void GetAccountInfoFail(PlayFabError error) {
			Debug.Log("PlayFabLogin - GetAccountInfoFail - Error: "+error.Error+" ErrorMessage: "+error.ErrorMessage+", code: "+error.HttpCode);
			if (OnLoginFailEvent != null) OnLoginFailEvent("PlayFabLogin - GetAccountInfoFail - Error: "+error.Error+" ErrorMessage: "+error.ErrorMessage+", code: "+error.HttpCode);
		}


		private void LoadServerTime() {
			Skorepina.ServerTime.GetServerTime(OnServerTime);
		}

		/// <summary>
		/// A null time is treated as failure; otherwise progress moves to 0.95 and each server-time
		/// participant gets the value.
		/// </summary>
		private void OnServerTime(DateTime? serverTime) {
			if (serverTime.HasValue) {
				TriggerProgress(0.95f);
				foreach (IPlayFabLoginParticipantServerTime participant in loginParticipantsServerTime) {
					participant.ServerTimeReceived(serverTime.Value);
				}
			} else {
				Debug.Log("PlayFabLogin - OnServerTime - Can not acquire ServerTime");
				if (OnLoginFailEvent != null) OnLoginFailEvent("PlayFabLogin - OnServerTime - Can not acquire ServerTime");
			}
		}


		/// <summary>
		/// "Passed" here means the check has answered, not that it succeeded; the outcome itself is
		/// kept in loginStatus.
		/// </summary>
		private bool versionCheckPassed = false,
					 multipleLoginPassed = false,
					 softBanPassed = false,
					 playerBehaviourPassed = false;

		LOGIN_STAUS loginStatus = new LOGIN_STAUS();

		private void VersionPassed() {
			loginStatus.VERSION_OK = true;
			versionCheckPassed = true;
			TryPassGate_LoginSuccessful();
		}
		/// <summary>
		/// An old version still sets versionCheckPassed, so the gate opens and subscribers decide
		/// what to do with VERSION_OK false.
		/// </summary>
		private void VersionFailed() {
			Debug.Log("PlayFabLogin - Old version detected!");
			loginStatus.VERSION_OK = false;
			versionCheckPassed = true;
			TryPassGate_LoginSuccessful();
		}
		
		private void MultipleLoginPassed() {
			loginStatus.MULTIPLE_LOGIN_DETECTION_OK = true;
			multipleLoginPassed = true;
			TryPassGate_LoginSuccessful();
		}
		private void MultipleLoginDetected() {
			Debug.Log("PlayFabLogin - Multiple logins detected!");
			loginStatus.MULTIPLE_LOGIN_DETECTION_OK = false;
			multipleLoginPassed = true;
			TryPassGate_LoginSuccessful();
		}

		/// <summary>
		/// Both outcomes finish the soft-ban check; only SOFT_BANNED differs.
		/// </summary>
		private void SoftBanned(bool softBanned) {
			if (softBanned) {
				Debug.Log("PlayFabLogin - SoftBanned!");
				loginStatus.SOFT_BANNED = true;
				softBanPassed = true;
				TryPassGate_LoginSuccessful();
			} else {
				loginStatus.SOFT_BANNED = false;
				softBanPassed = true;
				TryPassGate_LoginSuccessful();
			}
		}

		/// <summary>
		/// Called after every check answer and does nothing until all four flags are true. For
		/// example, with version and both user-data checks done but behaviour pending it returns;
		/// the behaviour callback then opens it.
		/// </summary>
		private void TryPassGate_LoginSuccessful() {
			Debug.Log("PlayFabLogin - TryPassGate() - multipleLoginPassed: "+multipleLoginPassed+", versionCheckPassed: "+versionCheckPassed+", playerBehaviourPassed: "+playerBehaviourPassed+", softBanPassed: "+softBanPassed);
			if (multipleLoginPassed && versionCheckPassed && playerBehaviourPassed && softBanPassed) {

				TriggerProgress(1f);

				// setting login start data for MultipleLoginDetection when available
				if (loginStatus.MULTIPLE_LOGIN_DETECTION_OK) {
					multipleLoginDetection.MarkPlayerAsLoggedIn(false);
					ValidateLogin();
				}

				if (OnLoginSuccessEvent != null) OnLoginSuccessEvent(loginStatus);
			}
		}


		/// <summary>
		/// Seconds ValidateLogin waits before asking MultipleLoginDetection to confirm the login.
		/// </summary>
		public float loginValidationDelay = 5f;
		
		private bool loginValidated;
		private bool loginValid;

		private List<Action<bool>> validatedLoginActions = new List<Action<bool>>();
		
		/// <summary>
		/// Clearing loginValidated makes CallAfterLoginValidated queue callers until the new result
		/// arrives, instead of answering with the previous one.
		/// </summary>
		private void ValidateLogin() {
			loginValidated = false;
			loginValid = false;

			Debug.Log("Skorepina.Login - ValidateLogin() - Starting login validation");
			Invoke("ValidateLoginDelayed", loginValidationDelay);
		}

		private void ValidateLoginDelayed() {
			Debug.Log("Skorepina.Login - ValidateLoginCoroutine() - Wait is over. Let's validate login now.");
			multipleLoginDetection.ValidateLogin(LoginValidated);
		}
		
		/// <summary>
		/// Sets the flags before running the queue, then clears it, so each queued action runs once
		/// and later callers are answered immediately.
		/// </summary>
		private void LoginValidated(bool isLoginValid) {
			loginValid = isLoginValid;
			loginValidated = true;
			Debug.Log("Skorepina.Login - LoginValidated() - Login validated. LoginValid:"+loginValid);
			foreach (Action<bool> OnLoginValidatedAction in validatedLoginActions) {
				OnLoginValidatedAction(loginValid);
			}
			validatedLoginActions.Clear();
		}
		
		/// <summary>
		/// Runs the action at once if a result is known; otherwise queues it for LoginValidated.
		/// </summary>
		public void CallAfterLoginValidated(Action<bool> OnLoginValidatedAction) {
			if (loginValidated) {
				Debug.Log("Skorepina.Login - CallAfterLoginValidated() - Login already validated. LoginValid:"+loginValid);
				OnLoginValidatedAction(loginValid);
			} else {
				Debug.Log("Skorepina.Login - CallAfterLoginValidated() - Validation in progress. Results coming in a moment.");
				validatedLoginActions.Add(OnLoginValidatedAction);
			}
		}

		private void Update() {
			// Unity also reports the Android back button as Escape, so pressing back quits here.
			if (Input.GetKey(KeyCode.Escape)) {
				Debug.Log("Skorepina.Login - Update - Key 'Escape' detected. Quitting app");
				Application.Quit();
			}
		}

		/// <summary>
		/// Skips the first resume notification so app start-up is not treated as a return from
		/// background.
		/// </summary>
		private bool initialOnAppPause = true;
		private void OnApplicationPause(bool pauseStatus) {
			if (pauseStatus) {
				Debug.Log("Skorepina.Login - OnApplicationPause - Application paused");
			} else {
				if (initialOnAppPause) {
					Debug.Log("Skorepina.Login - OnApplicationPause - Application just started. 'initialOnAppPause' set as false now");
					initialOnAppPause = false;
				} else if (progress >= 1f) {
					Debug.Log("Skorepina.Login - OnApplicationPause - Application resumed. Re-validating login");
					ValidateLogin();
					CallAfterLoginValidated(LoginRevalidated);
				}
			}
		}
		/// <summary>
		/// An invalid login on resume closes the app; a valid one only logs.
		/// </summary>
		private void LoginRevalidated(bool isLoginValid) {
			if (isLoginValid) {
				Debug.Log("Skorepina.Login - LoginRevalidated - Login is valid");
			} else {
				Debug.Log("Skorepina.Login - LoginRevalidated - Login is NOT valid. Quitting app.");
				Application.Quit();
			}
		}
		
		/// <summary>
		/// Marks the player logged out only when the latest validation succeeded.
		/// </summary>
		private void OnApplicationQuit() {
			if (loginValid) {
				Debug.Log("Skorepina.Login - OnApplicationQuit - Login is valid - Logging player out");
				multipleLoginDetection.MarkPlayerAsLoggedOut();
			} else {
				Debug.Log("Skorepina.Login - OnApplicationQuit - Login is not valid");
			}
		}
	}
}
