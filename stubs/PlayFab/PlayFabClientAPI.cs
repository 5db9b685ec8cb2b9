// Stands in for PlayFab's client API: each call is served by PlayFabServer and answered on a later engine frame.
using System;
using System.Collections.Generic;
using System.Linq;
using PlayFab.ClientModels;
using PlayFab.Internal;
using UnityEngine;

namespace PlayFab {
	public static class PlayFabClientAPI {
		/// <summary>
		/// TitleId, OS and AndroidDevice are ignored; only the device id and CreateAccount reach
		/// the login.
		/// </summary>
		public static void LoginWithAndroidDeviceID(LoginWithAndroidDeviceIDRequest request, Action<LoginResult> resultCallback, Action<PlayFabError> errorCallback) {
			LoginDevice(request.AndroidDeviceId, request.CreateAccount, resultCallback, errorCallback);
		}

		public static void LoginWithIOSDeviceID(LoginWithIOSDeviceIDRequest request, Action<LoginResult> resultCallback, Action<PlayFabError> errorCallback) {
			LoginDevice(request.DeviceId, request.CreateAccount, resultCallback, errorCallback);
		}

		// No Facebook account is linked to any player here.
		public static void LoginWithFacebook(LoginWithFacebookRequest request, Action<LoginResult> resultCallback, Action<PlayFabError> errorCallback) {
			Reply(resultCallback, errorCallback, Error(PlayFabErrorCode.AccountNotFound, "User not found"));
		}

		public static void GetCloudScriptUrl(GetCloudScriptUrlRequest request, Action<GetCloudScriptUrlResult> resultCallback, Action<PlayFabError> errorCallback) {
			Serve(resultCallback, errorCallback, p => new GetCloudScriptUrlResult());
		}

		public static void GetTitleData(GetTitleDataRequest request, Action<GetTitleDataResult> resultCallback, Action<PlayFabError> errorCallback) {
			Serve(resultCallback, errorCallback, p => new GetTitleDataResult { Data = Pick(PlayFabServer.Data.TitleData, request.Keys) });
		}

		public static void GetUserData(GetUserDataRequest request, Action<GetUserDataResult> resultCallback, Action<PlayFabError> errorCallback) {
			Serve(resultCallback, errorCallback, p => new GetUserDataResult {
				Data = Pick(p.Data, request.Keys).ToDictionary(kv => kv.Key, kv => new UserDataRecord { Value = kv.Value })
			});
		}

		public static void UpdateUserData(UpdateUserDataRequest request, Action<UpdateUserDataResult> resultCallback, Action<PlayFabError> errorCallback) {
			// request.Permission is ignored here, while PlayFab stores a permission with each key.
			Serve(resultCallback, errorCallback, p => {
				if (request.Data != null)
					foreach (KeyValuePair<string, string> kv in request.Data)
						if (kv.Value == null) p.Data.Remove(kv.Key); else p.Data[kv.Key] = kv.Value;
				PlayFabServer.Save();
				return new UpdateUserDataResult();
			});
		}

		public static void GetUserInventory(GetUserInventoryRequest request, Action<GetUserInventoryResult> resultCallback, Action<PlayFabError> errorCallback) {
			Serve(resultCallback, errorCallback, p => new GetUserInventoryResult { VirtualCurrency = new Dictionary<string, int>(p.VirtualCurrency) });
		}

		public static void AddUserVirtualCurrency(AddUserVirtualCurrencyRequest request, Action<ModifyUserVirtualCurrencyResult> resultCallback, Action<PlayFabError> errorCallback) {
			Serve(resultCallback, errorCallback, p => ModifyCurrency(p, request.VirtualCurrency, request.Amount));
		}

		public static void SubtractUserVirtualCurrency(SubtractUserVirtualCurrencyRequest request, Action<ModifyUserVirtualCurrencyResult> resultCallback, Action<PlayFabError> errorCallback) {
			Serve(resultCallback, errorCallback, p => ModifyCurrency(p, request.VirtualCurrency, -request.Amount));
		}

		public static void GetAccountInfo(GetAccountInfoRequest request, Action<GetAccountInfoResult> resultCallback, Action<PlayFabError> errorCallback) {
			Serve(resultCallback, errorCallback, p => new GetAccountInfoResult {
				AccountInfo = new UserAccountInfo { PlayFabId = PlayFabServer.IdOf(p), TitleInfo = new UserTitleInfo { DisplayName = p.DisplayName } }
			});
		}

		public static void UpdateUserTitleDisplayName(UpdateUserTitleDisplayNameRequest request, Action<UpdateUserTitleDisplayNameResult> resultCallback, Action<PlayFabError> errorCallback) {
			Serve(resultCallback, errorCallback, p => {
				if (PlayFabServer.Data.Players.Values.Any(q => q != p && string.Equals(q.DisplayName, request.DisplayName, StringComparison.OrdinalIgnoreCase)))
					return Error(PlayFabErrorCode.NameNotAvailable, "Name not available");
				p.DisplayName = request.DisplayName;
				PlayFabServer.Save();
				return new UpdateUserTitleDisplayNameResult { DisplayName = p.DisplayName };
			});
		}

		public static void GetUserStatistics(GetUserStatisticsRequest request, Action<GetUserStatisticsResult> resultCallback, Action<PlayFabError> errorCallback) {
			Serve(resultCallback, errorCallback, p => new GetUserStatisticsResult { UserStatistics = new Dictionary<string, int>(p.Statistics) });
		}

		public static void UpdateUserStatistics(UpdateUserStatisticsRequest request, Action<UpdateUserStatisticsResult> resultCallback, Action<PlayFabError> errorCallback) {
			Serve(resultCallback, errorCallback, p => {
				foreach (KeyValuePair<string, int> kv in request.UserStatistics) p.Statistics[kv.Key] = kv.Value;
				PlayFabServer.Save();
				return new UpdateUserStatisticsResult();
			});
		}

		// Players holding the statistic, highest first; Position counts from 0.
		public static void GetLeaderboard(GetLeaderboardRequest request, Action<GetLeaderboardResult> resultCallback, Action<PlayFabError> errorCallback) {
			Serve(resultCallback, errorCallback, p => new GetLeaderboardResult {
				Leaderboard = PlayFabServer.Data.Players.Where(kv => kv.Value.Statistics.ContainsKey(request.StatisticName))
					.OrderByDescending(kv => kv.Value.Statistics[request.StatisticName]).ThenBy(kv => kv.Key)
					.Select((kv, i) => new PlayerLeaderboardEntry { DisplayName = kv.Value.DisplayName, StatValue = kv.Value.Statistics[request.StatisticName], Position = i })
					.Skip(request.StartPosition).Take(request.MaxResultsCount ?? 100).ToList()
			});
		}

		/// <summary>
		/// The time is the host's start plus TimeOffset plus engine realtime, so it can be shifted;
		/// PlayFab reports its server's current UTC time.
		/// </summary>
		public static void GetTime(GetTimeRequest request, Action<GetTimeResult> resultCallback, Action<PlayFabError> errorCallback) {
			Serve(resultCallback, errorCallback, p => new GetTimeResult { Time = PlayFabServer.started + PlayFabServer.TimeOffset + TimeSpan.FromSeconds(EngineLoop.realtime) });
		}

		private static void LoginDevice(string deviceId, bool createAccount, Action<LoginResult> resultCallback, Action<PlayFabError> errorCallback) {
			PlayerRecord p = PlayFabServer.Find(deviceId, false);
			bool created = p == null && createAccount;
			if (created) {
				p = PlayFabServer.Find(deviceId, true);
				PlayFabServer.Save();
			}
			object answer;
			if (p == null) answer = Error(PlayFabErrorCode.AccountNotFound, "User not found");
			else if (p.Banned) answer = Error(PlayFabErrorCode.AccountBanned, "The account making this request is currently banned");
			else {
				PlayFabServer.session = p;
				answer = new LoginResult { PlayFabId = PlayFabServer.IdOf(p), NewlyCreated = created };
			}
			Reply(resultCallback, errorCallback, answer);
		}

		private static object ModifyCurrency(PlayerRecord p, string code, int change) {
			int balance;
			if (!p.VirtualCurrency.TryGetValue(code, out balance))
				return Error(PlayFabErrorCode.InvalidVirtualCurrency, "Invalid virtual currency " + code);
			if (balance + change < 0)
				return Error(PlayFabErrorCode.InsufficientFunds, "Insufficient funds: " + balance + " " + code);
			p.VirtualCurrency[code] = balance + change;
			PlayFabServer.Save();
			return new ModifyUserVirtualCurrencyResult();
		}

		private static Dictionary<string, string> Pick(Dictionary<string, string> all, List<string> keys) {
			if (keys == null || keys.Count == 0) return new Dictionary<string, string>(all);
			return keys.Distinct().Where(all.ContainsKey).ToDictionary(k => k, k => all[k]);
		}

		private static PlayFabError Error(PlayFabErrorCode code, string message) {
			return new PlayFabError { Error = code, ErrorMessage = message, HttpCode = code == PlayFabErrorCode.NotAuthenticated ? 401 : 400 };
		}

		// Runs the call for the logged-in player now; work gives the result or a PlayFabError.
		private static void Serve<T>(Action<T> resultCallback, Action<PlayFabError> errorCallback, Func<PlayerRecord, object> work) {
			PlayFabServer.Refresh();
			PlayerRecord p = PlayFabServer.session;
			Reply(resultCallback, errorCallback, p == null ? Error(PlayFabErrorCode.NotAuthenticated, "Must be logged in to call this method") : work(p));
		}

		// The answer reaches the caller on the next engine frame, never inside the call.
		private static void Reply<T>(Action<T> resultCallback, Action<PlayFabError> errorCallback, object answer) {
			EngineLoop.Post(() => {
				PlayFabError error = answer as PlayFabError;
				if (error != null) {
					if (errorCallback != null) errorCallback(error);
				} else if (resultCallback != null) resultCallback((T)answer);
			});
		}
	}
}
