// Stands in for a PlayFab player account as the title keeps it.
using System.Collections.Generic;

namespace PlayFab.Internal {
	internal class PlayerRecord {
		public string DeviceId { get; set; }
		public string DisplayName { get; set; }
		public bool Banned { get; set; }
		public Dictionary<string, string> Data { get; set; } = new Dictionary<string, string>();
		public Dictionary<string, int> Statistics { get; set; } = new Dictionary<string, int>();
		public Dictionary<string, int> VirtualCurrency { get; set; } = new Dictionary<string, int>();
	}
}
