// Stands in for the PlayFab title's storage: the shape of the JSON store file.
using System.Collections.Generic;

namespace PlayFab.Internal {
	internal class Store {
		public Dictionary<string, string> TitleData { get; set; } = new Dictionary<string, string>();
		// Virtual currency balances a new player starts with, by code.
		public Dictionary<string, int> StartingCurrency { get; set; } = new Dictionary<string, int>();
		// By PlayFabId.
		public Dictionary<string, PlayerRecord> Players { get; set; } = new Dictionary<string, PlayerRecord>();
	}
}
