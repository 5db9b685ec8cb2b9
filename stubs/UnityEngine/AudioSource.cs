// Stand-in for the Unity engine: UnityEngine.AudioSource (prints what would be heard).
namespace UnityEngine {
	public class AudioSource : Behaviour {
		public void PlayOneShot(AudioClip clip) {
			if (clip != null) Debug.Log("[Audio] " + clip.name);
		}
	}
}
