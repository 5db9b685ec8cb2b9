// Stands in for the Facebook SDK's FB: it initializes, and nobody is logged in to Facebook here.
using System;
using UnityEngine;

namespace Facebook.Unity {
	public static class FB {
		public static bool IsInitialized { get; private set; }

		public static bool IsLoggedIn { get { return false; } }

		// Calls back on the next engine frame.
		public static void Init(Action onInitComplete) {
			EngineLoop.Post(() => {
				IsInitialized = true;
				if (onInitComplete != null) onInitComplete();
			});
		}

		public static void LogOut() { }
	}
}
