/*
 * Detects whether the account is in use on another device, using a device ID and a server-time
 * stamp kept in PlayFab user data. After login, user data and server time arrive in either order;
 * each sets a flag, and the check runs once both are set, raising OnMultipleLoginPassed or
 * OnMultipleLoginDetected. MarkPlayerAsLoggedIn writes this device's claim and starts a coroutine
 * that rewrites it every timestampingInterval seconds, counting failed writes.
 * MarkPlayerAsLoggedOut stops that loop and writes "none". ValidateLogin separately re-reads only
 * the device ID and answers queued callbacks.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using PlayFab;
using PlayFab.ClientModels;

namespace BrivaVia
{
	public class MultipleLoginDetection : MonoBehaviour, IPlayFabLoginParticipantServerTime, IPlayFabLoginParticipantUser
	{
		private string loggedDeviceID;
		/// <summary>
		/// Falls back to DateTime.MinValue when absent, so the stamp check then passes for any
		/// later server time.
		/// </summary>
		private DateTime loggedTimestamp;
		private DateTime serverNow;
		public Action OnMultipleLoginPassed;
		public Action OnMultipleLoginDetected;

		/// <summary>
		/// Both flags must be true before CheckMultipleLogin runs; Reset clears them for the next
		/// login.
		/// </summary>
		private bool userDataLoadedKey;
		private bool serverNowKey;
		private string LoggedDeviceIDKey = "Skorepina_LoggedDeviceID";
		private string LoggedTimestampKey = "Skorepina_LoggedTimestamp";
		/// <summary>
		/// True while the coroutine runs; StartTimestamping checks it so repeated calls never start
		/// a second loop.
		/// </summary>
		private bool timestamping;
		private int failedTimestamps;

		public int timestampingInterval = 3 * 60;
		/// <summary>
		/// With the 180-second interval, an active session rewrites its stamp well inside these 660
		/// seconds, so only a stale stamp lets another device through.
		/// </summary>
		public int minTimeToPassSinceLastTimestamp = 660;
		/// <summary>
		/// TimestampFailed compares with "&gt;", so with 2 the third consecutive failure raises the
		/// error.
		/// </summary>
		public int maxNumberOfFailedTimestampsAllowed = 2;

		/// <summary>
		/// Without this, a later single callback would find the other flag still set and rerun the
		/// check against stale data.
		/// </summary>
		public void Reset()
		{
			userDataLoadedKey = false;
			serverNowKey = false;
		}

		public void UserDataReceived(GetUserDataResult result)
		{
			if (result.Data.ContainsKey(LoggedDeviceIDKey))
			{
				loggedDeviceID = result.Data[LoggedDeviceIDKey].Value;
				Debug.Log("MultipleLoginDetection - UserDataReceived - '" + LoggedDeviceIDKey + "' = " + loggedDeviceID);
			}
			else
			{
				loggedDeviceID = string.Empty;
				Debug.Log("MultipleLoginDetection - UserDataReceived - Can not find '" + LoggedDeviceIDKey + "' in User data. Using: " + loggedDeviceID);
			}

			if (result.Data.ContainsKey(LoggedTimestampKey))
			{
				// Reverses the ToBinary text written by Save.
				loggedTimestamp = DateTime.FromBinary(long.Parse(result.Data[LoggedTimestampKey].Value));
				Debug.Log("MultipleLoginDetection - UserDataReceived - '" + LoggedTimestampKey + "' = " + loggedTimestamp.ToString());
			}
			else
			{
				loggedTimestamp = DateTime.MinValue;
				Debug.Log("MultipleLoginDetection - UserDataReceived - Can not find '" + LoggedTimestampKey + "' in User data. Using: " + loggedTimestamp.ToString());
			}

			Debug.Log("MultipleLoginDetection - Key acquired: userDataLoadedKey");
			userDataLoadedKey = true;

			// Either callback may come last; the gate runs the check only when both have arrived.
			TryPassGate_CheckMultipleLogin ();
		}

		public void ServerTimeReceived(DateTime serverTime)
		{
			serverNow = serverTime;
			serverNowKey = true;
			Debug.Log("MultipleLoginDetection - Key acquired: serverNowKey");
			TryPassGate_CheckMultipleLogin ();
		}

		private void TryPassGate_CheckMultipleLogin()
		{
			Debug.Log("MultipleLoginDetection - TryPassGate_CheckMultipleLogin - userDataLoadedKey: " + userDataLoadedKey + ", serverNowKey: " + serverNowKey);
			if (userDataLoadedKey && serverNowKey)
			{
				CheckMultipleLogin ();
			}
		}

		/// <summary>
		/// The stamp is consulted only when the device differs: stored stamp 12:00:00, server
		/// 12:10:00 gives limit 12:11:00, so detection fires; at 12:11:01 it passes.
		/// </summary>
		private void CheckMultipleLogin()
		{
			if (DoesDeviceIDPass ())
			{
				Debug.Log ("MultipleLoginDetection - CheckMultipleLogin - DeviceID passed.");
				if (OnMultipleLoginPassed != null) OnMultipleLoginPassed ();
			}
			else if (DoesTimestampPass())
			{
				Debug.Log ("MultipleLoginDetection - CheckMultipleLogin - DeviceID failed. Timestamp passed.");
				if (OnMultipleLoginPassed != null) OnMultipleLoginPassed ();
			}
			else
			{
				Debug.Log ("MultipleLoginDetection - CheckMultipleLogin - DeviceID failed. Timestamp failed.");
				if (OnMultipleLoginDetected != null) OnMultipleLoginDetected();
			}
		}

		private bool DoesDeviceIDPass()
		{
			string myDeviceID = SystemInfo.deviceUniqueIdentifier;

			// IsNullOrEmpty is tested before ToLower, so a null ID short-circuits before being
			// dereferenced; "none" is what logout writes.
			return myDeviceID.Equals (loggedDeviceID) 
				|| (String.IsNullOrEmpty(loggedDeviceID))
				|| ("none".Equals(loggedDeviceID.ToLower()));
		}

		private bool DoesTimestampPass()
		{
			DateTime limitTime = loggedTimestamp.AddSeconds(minTimeToPassSinceLastTimestamp);

			// Server time must be strictly later than the limit; equal counts as a fail.
			return (DateTime.Compare (serverNow, limitTime) > 0);
		}

		/// <summary>
		/// True fetches fresh server time asynchronously; false saves at once with the last known
		/// serverNow. StartTimestamping is a no-op while the loop already runs, so the coroutine
		/// calling this does not stack loops.
		/// </summary>
		public void MarkPlayerAsLoggedIn(bool updateServerTime = true)
		{
			if (updateServerTime) {
				Skorepina.ServerTime.GetServerTime (MarkPlayerAsLoggedInWithServerTime);
			} else {
				Save(SystemInfo.deviceUniqueIdentifier, serverNow);
			}

			StartTimestamping ();
		}

		private void MarkPlayerAsLoggedInWithServerTime(DateTime? serverTime)
		{
			if (serverTime.HasValue) {
				serverNow = serverTime.Value;
				Debug.Log ("MultipleLoginDetection - Saving player as Logged In");
				Save (SystemInfo.deviceUniqueIdentifier, serverNow);
			} else {
				Debug.Log ("MultipleLoginDetection - Can not acquire ServerTime. Saving with old ServerTime");
				// Keeps the device claim but with an old stamp, and counts as a failure: this save's
				// success does not reset the count.
				Save (SystemInfo.deviceUniqueIdentifier, serverNow, result => {});
				TimestampFailed ();
			}
		}

		public void MarkPlayerAsLoggedOut()
		{
			// Stops the loop, also during its wait; the next MarkPlayerAsLoggedIn starts it again.
			timestamping = false;
			StopAllCoroutines ();

			Debug.Log ("MultipleLoginDetection - Saving player as Logged Out");
			// Uses the last known serverNow; any device then passes the device check.
			Save("none", serverNow);
		}

		/// <summary>
		/// Both keys go in one public request; a given onSuccess replaces the default handler,
		/// while failures always reach UpdateUserDataFail.
		/// </summary>
		private void Save(string deviceID, DateTime serverTime, Action<UpdateUserDataResult> onSuccess = null)
		{
			UpdateUserDataRequest request = new UpdateUserDataRequest();
			request.Data = new Dictionary<string, string>();
			request.Data.Add (LoggedDeviceIDKey, deviceID);
			request.Data.Add (LoggedTimestampKey, "" + serverTime.ToBinary());
			request.Permission = UserDataPermission.Public;

			PlayFabGobbler.Instance.UpdateUserData (request, onSuccess ?? UpdateUserDataSuccess, UpdateUserDataFail);
		}

		private void UpdateUserDataSuccess(UpdateUserDataResult result)
		{
			Debug.Log ("MultipleLoginDetection - UpdateUserData succeeded");
			// A successful save with a fresh stamp resets the run of failures.
			failedTimestamps = 0;
		}

		/// <summary>
		/// Any failed write counts, including the logout and fallback saves.
		/// </summary>
		private void UpdateUserDataFail(PlayFabError error)
		{
			Debug.Log("MultipleLoginDetection - UpdateUserData failed. Error: " + error.Error.ToString() + " ErrorMessage: " + error.ErrorMessage + " HttpCode: " + error.HttpCode);
			TimestampFailed();
		}

		private void StartTimestamping()
		{
			if (!timestamping)
			{
				timestamping = true;
				Debug.Log ("MultipleLoginDetection - StartTimestamping - Timestamping started");
				StartCoroutine (TimestampingCoroutine ());
			}
		}

		/// <summary>
		/// Waits before the first stamp because MarkPlayerAsLoggedIn has just saved.
		/// </summary>
		private System.Collections.IEnumerator TimestampingCoroutine()
		{
			while (timestamping)
			{
				yield return new WaitForSeconds (timestampingInterval);
				Debug.Log ("MultipleLoginDetection - TimestampingCoroutine - Making timestamp NOW");
				MarkPlayerAsLoggedIn ();
			}
		}

		/// <summary>
		/// The count keeps rising until a default-handled save succeeds, so every failure past the
		/// limit triggers the error again.
		/// </summary>
		private void TimestampFailed()
		{
			failedTimestamps++;
			Debug.Log("MultipleLoginDetection - TimestampFailed - Failed timestamps: " + failedTimestamps + ", Max failures allowed: " + maxNumberOfFailedTimestampsAllowed);
			if (failedTimestamps > maxNumberOfFailedTimestampsAllowed)
			{
				Debug.Log ("MultipleLoginDetection - TimestampFailed - Too many timestamp failures. PlayFabError triggered.");
				Skorepina.TriggerPlayFabError ();
			}
		}

		/// <summary>
		/// Each ValidateLogin sends its own request, and the first reply answers every callback
		/// queued so far.
		/// </summary>
		private List<Action<bool>> onValidatedActions = new List<Action<bool>>();

		public void ValidateLogin(Action<bool> OnLoginValidatedAction)
		{
			onValidatedActions.Add (OnLoginValidatedAction);
			DoLoginValidation ();
		}

		private void DoLoginValidation()
		{
			GetUserDataRequest request = new GetUserDataRequest ();
			request.Keys = new List<string> ();
			request.Keys.Add (LoggedDeviceIDKey);

			// Fetches only the device key; loggedTimestamp keeps its earlier value.
			PlayFabClientAPI.GetUserData (request, UserDataReceivedValidation, UserDataFailedValidation);
		}

		private void UserDataReceivedValidation(GetUserDataResult result)
		{
			if (result.Data.ContainsKey(LoggedDeviceIDKey))
			{
				loggedDeviceID = result.Data[LoggedDeviceIDKey].Value;
				Debug.Log("MultipleLoginDetection - UserDataReceivedValidation - User data loaded - '" + LoggedDeviceIDKey + "' = " + loggedDeviceID);
			}
			else
			{
				loggedDeviceID = string.Empty;
				Debug.Log("MultipleLoginDetection - UserDataReceivedValidation - Can not find '" + LoggedDeviceIDKey + "' in User data. Using: " + loggedDeviceID);
			}

			// Validation has no timestamp grace: a different, non-"none" stored device fails.
			bool validated = DoesDeviceIDPass();

			Debug.Log ("MultipleLoginDetection - UserDataReceivedValidation - loggedDeviceID:" + loggedDeviceID + ", myDeviceID:" + SystemInfo.deviceUniqueIdentifier + ", LoginValid:" + validated);

			foreach (var a in onValidatedActions)
			{
				a (validated);
			}

			// Cleared after invoking so each callback runs once.
			onValidatedActions.Clear ();
		}

		private void UserDataFailedValidation(PlayFabError error)
		{
			Debug.Log("MultipleLoginDetection - UserDataFailedValidation - Failed to get user data. Error: " + error.Error.ToString() + ", message: " + error.ErrorMessage);

			foreach (var a in onValidatedActions)
			{
				// A failed read is reported as not validated.
				a (false);
			}

			onValidatedActions.Clear ();
		}
	}
}
