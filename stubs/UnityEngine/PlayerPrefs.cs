// Stand-in for the Unity engine: UnityEngine.PlayerPrefs (in memory; Save writes JSON to FilePath when set).
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine {
	public static class PlayerPrefs {
		class Store {
			public Dictionary<string, int> Ints { get; set; } = new Dictionary<string, int>();
			public Dictionary<string, float> Floats { get; set; } = new Dictionary<string, float>();
			public Dictionary<string, string> Strings { get; set; } = new Dictionary<string, string>();
		}

		static Store store = new Store();
		static string filePath;

		// Setting: null keeps the prefs in memory only. Setting it starts over from that file, if present.
		public static string FilePath {
			get { return filePath; }
			set {
				filePath = value;
				store = value != null && File.Exists(value) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(value)) : new Store();
			}
		}

		public static bool HasKey(string key) {
			return store.Ints.ContainsKey(key) || store.Floats.ContainsKey(key) || store.Strings.ContainsKey(key);
		}

		public static string GetString(string key, string defaultValue = "") {
			string value;
			return store.Strings.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetString(string key, string value) {
			DeleteKey(key);
			store.Strings[key] = value;
		}

		public static int GetInt(string key, int defaultValue = 0) {
			int value;
			return store.Ints.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value) {
			DeleteKey(key);
			store.Ints[key] = value;
		}

		public static float GetFloat(string key, float defaultValue = 0f) {
			float value;
			return store.Floats.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetFloat(string key, float value) {
			DeleteKey(key);
			store.Floats[key] = value;
		}

		public static void DeleteKey(string key) {
			store.Ints.Remove(key);
			store.Floats.Remove(key);
			store.Strings.Remove(key);
		}

		public static void DeleteAll() {
			store = new Store();
		}

		public static void Save() {
			if (filePath != null) File.WriteAllText(filePath, JsonSerializer.Serialize(store, new JsonSerializerOptions { WriteIndented = true }));
		}
	}
}
