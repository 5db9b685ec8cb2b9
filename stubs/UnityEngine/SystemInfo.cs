// Stand-in for the Unity engine: UnityEngine.SystemInfo (the device id is a setting, so two devices can be tried).
namespace UnityEngine {
	public static class SystemInfo {
		public static string deviceUniqueIdentifier { get; set; } = "stand-in-device";
		public static string operatingSystem { get; } = "Android OS (stand-in)";
		public static string deviceModel { get; } = "Stand-in phone";
	}
}
