// Stand-in for the Unity engine: UnityEngine.Advertisements.Advertisement (ready, and the ad watched to the end, unless a test sets otherwise).
namespace UnityEngine.Advertisements {
	public static class Advertisement {
		// Settings for tests.
		public static bool Ready = true;
		public static ShowResult NextResult = ShowResult.Finished;

		public static bool IsReady() {
			return Ready;
		}

		// The result comes on the next frame, as after watching.
		public static void Show(ShowOptions options) {
			ShowResult result = Ready ? NextResult : ShowResult.Failed;
			Debug.Log("[Ads] Show: " + result);
			if (options.resultCallback != null) EngineLoop.Post(() => options.resultCallback(result));
		}
	}
}
