// Stand-in for the Unity engine: UnityEngine.WaitForSeconds (simulated time).
namespace UnityEngine {
	public sealed class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}
}
