/*
 * Reads a soft-ban flag from the player's user data during login and reports it through
 * SoftBannedEvent; SetSoftBan writes the flag back as public user data. A missing key counts as
 * not banned.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using PlayFab;
using PlayFab.Internal;
using PlayFab.ClientModels;


namespace BrivaVia {
	public class SoftBanDetection : MonoBehaviour, IPlayFabLoginParticipantUser
	{
		private string SOFT_BAN_KEY = "SoftBan";
		
		public event Action<bool> SoftBannedEvent;
		
		/// <summary>
		/// bool.Parse accepts the "True"/"False" text SetSoftBan writes; any other value throws
		/// before the event is raised.
		/// </summary>
		public void UserDataReceived(GetUserDataResult result) {
            bool softBanned = false;
			if (result.Data.ContainsKey(SOFT_BAN_KEY)) {
				softBanned = bool.Parse(result.Data[SOFT_BAN_KEY].Value);
			}
			
			if (SoftBannedEvent != null) SoftBannedEvent(softBanned);
        }
		
		public void SetSoftBan(bool softBanned) {
			UpdateUserDataRequest request = new UpdateUserDataRequest();
			request.Data = new Dictionary<string, string>();
			request.Data.Add(SOFT_BAN_KEY, ""+softBanned);
			request.Permission = UserDataPermission.Public;
			PlayFabGobbler.Instance.UpdateUserData(request, UpdateUserDataSuccess);
		}
		
		private void UpdateUserDataSuccess(UpdateUserDataResult result) {
			
		}
		
		private void UpdateUserDataFail(PlayFabError error) {
			Debug.Log("SoftBanDetection - UpdateUserData failed. Error: "+error.Error+" ErrorMessage: "+error.ErrorMessage+" HttpCode: "+error.HttpCode);
			Skorepina.TriggerPlayFabError();
		}
		
	}
}
