// Stand-in for the Unity engine: UnityEngine.Random (System.Random inside; InitState makes runs repeatable).
namespace UnityEngine {
	public static class Random {
		static System.Random random = new System.Random();

		public static void InitState(int seed) {
			random = new System.Random(seed);
		}

		// max excluded; min when max <= min.
		public static int Range(int min, int max) {
			return max <= min ? min : random.Next(min, max);
		}

		// Both ends included.
		public static float Range(float min, float max) {
			return min + (max - min) * value;
		}

		public static float value {
			get { return (float)(random.Next(0, 16777217) / 16777216.0); }
		}
	}
}
