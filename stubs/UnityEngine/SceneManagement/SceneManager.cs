// Stand-in for the Unity engine: UnityEngine.SceneManagement.SceneManager (the host builds each scene on sceneLoaded).
using System;

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		internal static string activeScene = "Boot";

		public static event Action<Scene, LoadSceneMode> sceneLoaded;

		public static Scene GetActiveScene() {
			return new Scene { name = activeScene };
		}

		// Loads within the call: the old scene's objects (but DontDestroyOnLoad ones) are destroyed first.
		public static void LoadScene(string sceneName) {
			if (string.IsNullOrEmpty(sceneName)) {
				Debug.LogError("Cannot load scene: invalid scene name (empty string)");
				return;
			}
			foreach (GameObject go in EngineLoop.AllObjects) {
				if (go && go.transform.parent == null && !go.keepOnLoad) EngineLoop.DestroyNow(go);
			}
			activeScene = sceneName;
			if (sceneLoaded != null) sceneLoaded(new Scene { name = sceneName }, LoadSceneMode.Single);
		}
	}
}
