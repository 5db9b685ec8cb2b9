// Stand-in for the Unity engine: UnityEngine.Input (keys held through EngineLoop.HoldKey, for one frame).
namespace UnityEngine {
	public static class Input {
		public static bool GetKey(KeyCode key) {
			return EngineLoop.keysNow.Contains(key);
		}
	}
}
