// Stand-in for the Unity engine: UnityEngine.Sprite (a blank placeholder with a name).
namespace UnityEngine {
	public class Sprite : Object {
	}
}
