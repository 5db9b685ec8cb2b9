// SKELETON (to be replaced): compiling placeholders for the server part.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using PlayFab.ClientModels;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    public struct ObscuredInt
    {
        public static void SetNewCryptoKey(int newKey) { }
        public static implicit operator ObscuredInt(int value) { return default; }
        public static implicit operator int(ObscuredInt value) { return default; }
    }

    public struct ObscuredFloat
    {
        public static void SetNewCryptoKey(int newKey) { }
        public static implicit operator ObscuredFloat(float value) { return default; }
        public static implicit operator float(ObscuredFloat value) { return default; }
    }

    public struct ObscuredBool
    {
        public static void SetNewCryptoKey(int newKey) { }
        public static implicit operator bool(ObscuredBool value) { return default; }
    }

}

namespace I2.Loc
{
    public static class LocalizationManager
    {
        public static string CurrentLanguage { get; set; }
    }

    public class Localize
    {
        public static string MainTranslation;
    }

}

namespace Facebook.Unity
{
    public static class FB
    {
        public static bool IsInitialized { get; set; }
        public static bool IsLoggedIn { get; set; }
        public static void Init(Action onInitComplete) { }
        public static void LogOut() { }
    }

    public class AccessToken
    {
        public static AccessToken CurrentAccessToken { get; set; }
        public string TokenString { get; set; }
    }

}

namespace PlayFab
{
    public static class PlayFabSettings
    {
        public static string TitleId;
    }

    public enum PlayFabErrorCode { AccountNotFound, AccountBanned, InvalidFacebookToken, NameNotAvailable }

    public class PlayFabError
    {
        public PlayFabErrorCode Error;
        public string ErrorMessage;
        public int HttpCode;
    }

    public static class PlayFabClientAPI
    {
        public static void LoginWithIOSDeviceID(LoginWithIOSDeviceIDRequest request, Action<LoginResult> resultCallback, Action<PlayFabError> errorCallback) { }
        public static void LoginWithAndroidDeviceID(LoginWithAndroidDeviceIDRequest request, Action<LoginResult> resultCallback, Action<PlayFabError> errorCallback) { }
        public static void LoginWithFacebook(LoginWithFacebookRequest request, Action<LoginResult> resultCallback, Action<PlayFabError> errorCallback) { }
        public static void GetCloudScriptUrl(GetCloudScriptUrlRequest request, Action<GetCloudScriptUrlResult> resultCallback, Action<PlayFabError> errorCallback) { }
        public static void GetTitleData(GetTitleDataRequest request, Action<GetTitleDataResult> resultCallback, Action<PlayFabError> errorCallback) { }
        // called with 3 args (PlayFabLogin) and 4 args (MultipleLoginDetection, customData = null)
        public static void GetUserData(GetUserDataRequest request, Action<GetUserDataResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null) { }
        public static void GetUserInventory(GetUserInventoryRequest request, Action<GetUserInventoryResult> resultCallback, Action<PlayFabError> errorCallback) { }
        public static void GetAccountInfo(GetAccountInfoRequest request, Action<GetAccountInfoResult> resultCallback, Action<PlayFabError> errorCallback) { }
        public static void GetUserStatistics(GetUserStatisticsRequest request, Action<GetUserStatisticsResult> resultCallback, Action<PlayFabError> errorCallback) { }
        public static void UpdateUserStatistics(UpdateUserStatisticsRequest request, Action<UpdateUserStatisticsResult> resultCallback, Action<PlayFabError> errorCallback) { }
        public static void UpdateUserTitleDisplayName(UpdateUserTitleDisplayNameRequest request, Action<UpdateUserTitleDisplayNameResult> resultCallback, Action<PlayFabError> errorCallback) { }
    }

}

namespace PlayFab.ClientModels
{
    public enum UserDataPermission { Public }

    public class UserDataRecord { public string Value; }

    public class GetUserDataRequest { public List<string> Keys; }

    public class GetUserDataResult { public Dictionary<string, UserDataRecord> Data; }

    public class UpdateUserDataRequest
    {
        public Dictionary<string, string> Data;
        public UserDataPermission Permission;
    }

    public class UpdateUserDataResult { }

    public class GetTitleDataRequest { public List<string> Keys; }

    public class GetTitleDataResult { public Dictionary<string, string> Data; }

    public class LoginWithIOSDeviceIDRequest
    {
        public string TitleId;
        public bool CreateAccount;
        public string DeviceId;
        public string OS;
        public string DeviceModel;
    }

    public class LoginWithAndroidDeviceIDRequest
    {
        public string TitleId;
        public bool CreateAccount;
        public string AndroidDeviceId;
        public string OS;
        public string AndroidDevice;
    }

    public class LoginWithFacebookRequest
    {
        public string AccessToken;
        public string TitleId;
        public bool CreateAccount;
    }

    public class LoginResult
    {
        public string PlayFabId;
        public bool NewlyCreated;
    }

    public class GetCloudScriptUrlRequest
    {
        public int Version;
        public bool Testing;
    }

    public class GetCloudScriptUrlResult { }

    public class GetUserInventoryRequest { }

    public class GetUserInventoryResult { }

    public class GetAccountInfoRequest { }

    public class GetAccountInfoResult { public UserAccountInfo AccountInfo; }

    public class UserAccountInfo
    {
        public string PlayFabId;
        public UserTitleInfo TitleInfo;
    }

    public class UserTitleInfo { public string DisplayName; }

    public class GetUserStatisticsRequest { }

    public class GetUserStatisticsResult { public Dictionary<string, int> UserStatistics; }

    public class UpdateUserStatisticsRequest { public Dictionary<string, int> UserStatistics; }

    public class UpdateUserStatisticsResult { }

    public class UpdateUserTitleDisplayNameRequest { public string DisplayName; }

    public class UpdateUserTitleDisplayNameResult { public string DisplayName; }

}

namespace Google2u
{
    public interface IGoogle2uRow { }

}

namespace PlayFab.Internal
{
    // Imported by the game; nothing from it is used.
    internal class InternalMarker { }
}
