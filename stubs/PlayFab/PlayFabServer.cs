// Stands in for the game's PlayFab title: its content in process, kept in a JSON store file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using PlayFab.Internal;

namespace PlayFab {
	public static class PlayFabServer {
		private static string path;
		private static Store store;
		// The store file as this host last read or wrote it.
		private static string text;
		internal static PlayerRecord session;
		// The machine's time at Open (the host's start); GetTime adds the offset and the engine's time since.
		internal static DateTime started;

		// Added to the clock by GetTime.
		public static TimeSpan TimeOffset { get; set; }

		// Loads the store at path, or starts one from the shipped title data (and writes it there);
		// a null path keeps the store in memory only.
		public static void Open(string path) {
			PlayFabServer.path = path;
			session = null;
			started = DateTime.UtcNow;
			if (path != null && File.Exists(path)) {
				store = JsonSerializer.Deserialize<Store>(text = File.ReadAllText(path));
			} else {
				using (Stream s = typeof(PlayFabServer).Assembly.GetManifestResourceStream("TitleData.json"))
					store = JsonSerializer.Deserialize<Store>(s);
				Save();
			}
		}

		// who: a PlayFabId or a device id. Null when the player or the key is unknown.
		public static string GetUserData(string who, string key) {
			PlayerRecord p = Find(who, false);
			string value;
			return p != null && p.Data.TryGetValue(key, out value) ? value : null;
		}

		// Writes a user data key; an unknown device gets an account.
		public static void SetUserData(string who, string key, string value) {
			Find(who, true).Data[key] = value;
			Save();
		}

		public static void SetTitleData(string key, string value) {
			Refresh();
			store.TitleData[key] = value;
			Save();
		}

		// The player's logins answer AccountBanned from now on; an unknown device gets an account.
		public static void Ban(string who) {
			Find(who, true).Banned = true;
			Save();
		}

		internal static Store Data {
			get { return store; }
		}

		internal static PlayerRecord Find(string who, bool create) {
			Refresh();
			PlayerRecord p;
			if (store.Players.TryGetValue(who, out p)) return p;
			foreach (PlayerRecord q in store.Players.Values)
				if (q.DeviceId == who) return q;
			if (!create) return null;
			p = new PlayerRecord { DeviceId = who, VirtualCurrency = new Dictionary<string, int>(store.StartingCurrency) };
			store.Players.Add((store.Players.Count + 1).ToString("X16"), p);
			return p;
		}

		internal static string IdOf(PlayerRecord p) {
			foreach (KeyValuePair<string, PlayerRecord> kv in store.Players)
				if (kv.Value == p) return kv.Key;
			return null;
		}

		// Reads the store file again when another host changed it since this one's last read or write;
		// the logged-in player stays the session's.
		internal static void Refresh() {
			string json = path != null ? File.ReadAllText(path) : text;
			if (json == text) return;
			string id = IdOf(session);
			store = JsonSerializer.Deserialize<Store>(text = json);
			if (id != null) store.Players.TryGetValue(id, out session);
		}

		internal static void Save() {
			if (path != null) File.WriteAllText(path, text = JsonSerializer.Serialize(store, new JsonSerializerOptions { WriteIndented = true }));
		}
	}
}
