// Stand-in for the Unity engine: UnityEngine.ParticleSystem (nothing to draw here).
namespace UnityEngine {
	public class ParticleSystem : Component {
		public void Play() { }
	}
}
