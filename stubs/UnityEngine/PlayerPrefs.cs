// Stand-in for the Unity engine: UnityEngine.PlayerPrefs (in memory; Save writes JSON to FilePath when set).
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine {
	public static class PlayerPrefs {
		static Dictionary<string, string> store = new Dictionary<string, string>();
		static string filePath;

		// Setting: null keeps the prefs in memory only. Setting it starts over from that file, if present.
		public static string FilePath {
			get { return filePath; }
			set {
				filePath = value;
				store = value != null && File.Exists(value) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(value)) : new Dictionary<string, string>();
			}
		}

		public static bool HasKey(string key) {
			return store.ContainsKey(key);
		}

		public static string GetString(string key) {
			string value;
			return store.TryGetValue(key, out value) ? value : "";
		}

		public static void SetString(string key, string value) {
			store[key] = value;
		}

		public static void Save() {
			if (filePath != null) File.WriteAllText(filePath, JsonSerializer.Serialize(store, new JsonSerializerOptions { WriteIndented = true }));
		}
	}
}
