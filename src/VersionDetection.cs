using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using PlayFab;
using PlayFab.Internal;
using PlayFab.ClientModels;

#pragma warning disable 0067

public class VersionDetection : MonoBehaviour, IPlayFabLoginParticipantTitle {
	public Action OnVersionPassed;
	public Action OnVersionFailed;

	public float version = 1f;

	public string ServerVersionKey_iOS = "version_iOS";
	public string ServerVersionKey_Android = "version_Android";
	public string ServerVersionKey_Current = "currentVersion";

	public List<string> GetTitleDataKeys() {
		return new List<string>() {ServerVersionKey_iOS, ServerVersionKey_Android};
	}

	public void TitleDataReceived(GetTitleDataResult result) {
		float serverVersion = 0;
#if UNITY_IOS
		serverVersion = float.Parse(result.Data[ServerVersionKey_iOS], CultureInfo.InvariantCulture);
#else
		serverVersion = float.Parse(result.Data[ServerVersionKey_Android], CultureInfo.InvariantCulture);
#endif
		
		if (version >= serverVersion) {
			if (OnVersionPassed != null) OnVersionPassed();
		} else {
			if (OnVersionFailed != null) OnVersionFailed();
		}
	}

	public void UploadCurrentVersion() {
		UpdateUserDataRequest request = new UpdateUserDataRequest();
		request.Data = new Dictionary<string, string>();
		request.Data.Add(ServerVersionKey_Current, version.ToString(CultureInfo.InvariantCulture));
		request.Permission = UserDataPermission.Public;
		PlayFabGobbler.Instance.UpdateUserData(request, UpdateUserDataSuccess);
	}
	
	private void UpdateUserDataSuccess(UpdateUserDataResult result) {
		
	}
	
	private void UpdateUserDataFail(PlayFabError error) {
		Debug.Log("VersionDetection - UpdateUserData failed. Error: "+error.Error+" ErrorMessage: "+error.ErrorMessage+" HttpCode: "+error.HttpCode);
	}
}
