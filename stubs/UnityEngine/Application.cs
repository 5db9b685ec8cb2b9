// Stand-in for the Unity engine: UnityEngine.Application (Quit tells the host to stop).
namespace UnityEngine {
	public static class Application {
		public static string version { get; set; } = "1.0";
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;

		public static bool isEditor {
			get { return false; }
		}

		public static void Quit() {
			EngineLoop.QuitRequested = true;
		}
	}
}
