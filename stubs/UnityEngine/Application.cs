// Stand-in for the Unity engine: UnityEngine.Application (Quit tells the host to stop).
namespace UnityEngine {
	public static class Application {
		public static void Quit() {
			EngineLoop.QuitRequested = true;
		}
	}
}
