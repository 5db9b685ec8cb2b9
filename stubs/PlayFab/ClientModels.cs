// Stands in for PlayFab's client request and result models (those the game's calls use).
using System;
using System.Collections.Generic;

namespace PlayFab.ClientModels {
	/// <summary>
	/// Only Public here; PlayFab's enum also has Private.
	/// </summary>
	public enum UserDataPermission { Public }

	public class LoginWithAndroidDeviceIDRequest {
		public string TitleId;
		public bool CreateAccount;
		public string AndroidDeviceId;
		public string OS;
		public string AndroidDevice;
	}

	public class LoginWithIOSDeviceIDRequest {
		public string TitleId;
		public bool CreateAccount;
		public string DeviceId;
		public string OS;
		public string DeviceModel;
	}

	public class LoginWithFacebookRequest {
		public string AccessToken;
		public string TitleId;
		public bool CreateAccount;
	}

	/// <summary>
	/// Two fields only; PlayFab's login result also carries a SessionTicket.
	/// </summary>
	public class LoginResult {
		public string PlayFabId;
		public bool NewlyCreated;
	}

	public class GetCloudScriptUrlRequest {
		public int Version;
		public bool Testing;
	}

	/// <summary>
	/// No Url field here; PlayFab's result gives the address of the CloudScript endpoint.
	/// </summary>
	public class GetCloudScriptUrlResult { }

	public class GetTitleDataRequest { public List<string> Keys; }

	public class GetTitleDataResult { public Dictionary<string, string> Data; }

	public class GetUserDataRequest { public List<string> Keys; }

	public class GetUserDataResult { public Dictionary<string, UserDataRecord> Data; }

	public class UserDataRecord { public string Value; }

	public class UpdateUserDataRequest {
		public Dictionary<string, string> Data;
		public UserDataPermission Permission;
	}

	public class UpdateUserDataResult { }

	public class GetUserInventoryRequest { }

	public class GetUserInventoryResult { public Dictionary<string, int> VirtualCurrency; }

	public class AddUserVirtualCurrencyRequest {
		public string VirtualCurrency;
		public int Amount;
	}

	public class SubtractUserVirtualCurrencyRequest {
		public string VirtualCurrency;
		public int Amount;
	}

	/// <summary>
	/// Empty here; PlayFab's result reports the new balance.
	/// </summary>
	public class ModifyUserVirtualCurrencyResult { }

	public class GetAccountInfoRequest { }

	public class GetAccountInfoResult { public UserAccountInfo AccountInfo; }

	public class UserAccountInfo {
		public string PlayFabId;
		public UserTitleInfo TitleInfo;
	}

	public class UserTitleInfo { public string DisplayName; }

	public class UpdateUserTitleDisplayNameRequest { public string DisplayName; }

	public class UpdateUserTitleDisplayNameResult { public string DisplayName; }

	public class GetUserStatisticsRequest { }

	public class GetUserStatisticsResult { public Dictionary<string, int> UserStatistics; }

	public class UpdateUserStatisticsRequest { public Dictionary<string, int> UserStatistics; }

	public class UpdateUserStatisticsResult { }

	public class GetLeaderboardRequest {
		public string StatisticName;
		public int StartPosition;
		public int? MaxResultsCount;
	}

	public class GetLeaderboardResult { public List<PlayerLeaderboardEntry> Leaderboard; }

	public class PlayerLeaderboardEntry {
		public string DisplayName;
		public int StatValue;
		public int Position;
	}

	public class GetTimeRequest { }

	public class GetTimeResult { public DateTime Time; }
}
