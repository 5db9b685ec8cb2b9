// Stand-in for the Unity engine: UnityEngine.AudioSource (prints what would be heard).
namespace UnityEngine {
	public class AudioSource : Behaviour {
		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;

		public void Play() {
			if (clip != null) Debug.Log("[Audio] " + clip.name);
		}

		public void PlayOneShot(AudioClip clip, float volumeScale = 1f) {
			if (clip != null) Debug.Log("[Audio] " + clip.name);
		}
	}
}
