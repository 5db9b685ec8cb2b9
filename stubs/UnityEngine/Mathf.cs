// Stand-in for the Unity engine: UnityEngine.Mathf (RoundToInt rounds halves to even, as Unity's).
using System;

namespace UnityEngine {
	public static class Mathf {
		public static int Clamp(int value, int min, int max) {
			return value < min ? min : value > max ? max : value;
		}

		public static float Clamp01(float value) {
			return value < 0f ? 0f : value > 1f ? 1f : value;
		}

		public static int Min(int a, int b) {
			return a < b ? a : b;
		}

		public static float Min(float a, float b) {
			return a < b ? a : b;
		}

		public static int Max(int a, int b) {
			return a > b ? a : b;
		}

		public static int Abs(int value) {
			return Math.Abs(value);
		}

		public static int RoundToInt(float f) {
			return (int)Math.Round(f);
		}
	}
}
