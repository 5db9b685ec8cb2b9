// Stand-in for the Unity engine: UnityEngine.Time (simulated: game time advanced by EngineLoop.Frame, real time also while paused).
namespace UnityEngine {
	public static class Time {
		public static float deltaTime {
			get { return EngineLoop.FrameSeconds; }
		}

		public static float realtimeSinceStartup {
			get { return (float)EngineLoop.realtime; }
		}
	}
}
