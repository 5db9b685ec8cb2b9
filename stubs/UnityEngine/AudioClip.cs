// Stand-in for the Unity engine: UnityEngine.AudioClip (a name, no sound).
namespace UnityEngine {
	public class AudioClip : Object {
	}
}
