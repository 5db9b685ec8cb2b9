// Stands in for PlayFab's client settings.
namespace PlayFab {
	public static class PlayFabSettings {
		public static string TitleId = "LOCAL";
	}
}
