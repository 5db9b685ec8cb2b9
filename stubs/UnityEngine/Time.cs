// Stand-in for the Unity engine: UnityEngine.Time (simulated; advanced by EngineLoop.Frame).
namespace UnityEngine {
	public static class Time {
		public static float deltaTime {
			get { return EngineLoop.FrameSeconds; }
		}

		public static float realtimeSinceStartup {
			get { return (float)EngineLoop.now; }
		}
	}
}
