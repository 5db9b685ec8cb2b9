using System;
using UnityEngine;
using PlayFab;
using PlayFab.ClientModels;

/// <summary>
/// Sends user data updates. Its callers give no error callback: a failure is reported here.
/// </summary>
public class PlayFabGobbler : MonoBehaviour
{
	public static PlayFabGobbler Instance { get; private set; }

	private void Awake()
	{
		Instance = this;
		DontDestroyOnLoad(gameObject);
	}

	public void UpdateUserData(UpdateUserDataRequest request, Action<UpdateUserDataResult> onSuccess)
	{
		PlayFabClientAPI.UpdateUserData(request, onSuccess, UpdateUserDataFail);
	}

	private void UpdateUserDataFail(PlayFabError error)
	{
		Debug.Log("PlayFabGobbler - UpdateUserData failed. Error: " + error.Error + " ErrorMessage: " + error.ErrorMessage + " HttpCode: " + error.HttpCode);
		BrivaVia.Skorepina.TriggerPlayFabError();
	}
}
