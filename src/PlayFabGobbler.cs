using System;
using UnityEngine;
using PlayFab;
using PlayFab.ClientModels;

/// <summary>
/// Sends user data updates. A failure goes to the caller's error callback, if given, else it is reported here.
/// </summary>
public class PlayFabGobbler : MonoBehaviour
{
	public static PlayFabGobbler Instance { get; private set; }

	private void Awake()
	{
		Instance = this;
		DontDestroyOnLoad(gameObject);
	}

	public void UpdateUserData(UpdateUserDataRequest request, Action<UpdateUserDataResult> onSuccess, Action<PlayFabError> onFail = null)
	{
		PlayFabClientAPI.UpdateUserData(request, onSuccess, onFail ?? UpdateUserDataFail);
	}

	private void UpdateUserDataFail(PlayFabError error)
	{
		Debug.Log("PlayFabGobbler - UpdateUserData failed. Error: " + error.Error + " ErrorMessage: " + error.ErrorMessage + " HttpCode: " + error.HttpCode);
		BrivaVia.Skorepina.TriggerPlayFabError();
	}
}
