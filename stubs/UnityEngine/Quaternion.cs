// Stand-in for the Unity engine: UnityEngine.Quaternion (kept as the Euler angles it was made from).
namespace UnityEngine {
	public struct Quaternion {
		public Vector3 eulerAngles;

		public static Quaternion Euler(float x, float y, float z) {
			return new Quaternion { eulerAngles = new Vector3(x, y, z) };
		}
	}
}
