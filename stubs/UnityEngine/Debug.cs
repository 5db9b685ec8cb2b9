// Stand-in for the Unity engine: UnityEngine.Debug (one line each on Console.Out, flushed at once).
using System;

namespace UnityEngine {
	public static class Debug {
		public static void Log(object message) {
			Write("", message);
		}

		public static void LogWarning(object message) {
			Write("[Warning] ", message);
		}

		public static void LogError(object message) {
			Write("[Error] ", message);
		}

		public static void LogException(Exception exception) {
			Write("[Exception] ", exception);
		}

		static void Write(string prefix, object message) {
			string text = message == null ? "Null" : message.ToString();
			Console.Out.WriteLine(prefix + text.Replace("\r", "").Replace("\n", " | "));
			Console.Out.Flush();
		}
	}
}
