// Stand-in for the Unity engine: UnityEngine.ParticleSystem (nothing to see; Play marks it playing).
namespace UnityEngine {
	public class ParticleSystem : Component {
		public bool isPlaying { get; private set; }

		public void Play() {
			isPlaying = true;
		}

		public void Stop() {
			isPlaying = false;
		}
	}
}
