// Stand-in for the Unity engine: UnityEngine.SceneManagement.Scene.
namespace UnityEngine.SceneManagement {
	public struct Scene {
		public string name { get; internal set; }
	}
}
