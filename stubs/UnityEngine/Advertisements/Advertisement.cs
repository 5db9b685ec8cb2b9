// Stand-in for the Unity engine: UnityEngine.Advertisements.Advertisement (an ad is always ready and watched to the end).
namespace UnityEngine.Advertisements {
	public static class Advertisement {
		// Settings for tests.
		public static bool Ready = true;
		public static ShowResult NextResult = ShowResult.Finished;

		public static bool IsReady(string placementId = null) {
			return Ready;
		}

		// The result comes on the next frame, as after watching.
		public static void Show(ShowOptions options = null) {
			ShowResult result = Ready ? NextResult : ShowResult.Failed;
			Debug.Log("[Ads] Show: " + result);
			if (options != null && options.resultCallback != null) EngineLoop.Post(() => options.resultCallback(result));
		}
	}
}
