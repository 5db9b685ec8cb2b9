// Stand-in for the Unity engine: UnityEngine.Analytics.Analytics (events are printed, not sent).
using System.Collections.Generic;

namespace UnityEngine.Analytics {
	public static class Analytics {
		public static AnalyticsResult CustomEvent(string customEventName, IDictionary<string, object> eventData) {
			List<string> values = new List<string>();
			foreach (KeyValuePair<string, object> pair in eventData) values.Add(pair.Key + "=" + pair.Value);
			Debug.Log("[Analytics] " + customEventName + " {" + string.Join(", ", values) + "}");
			return AnalyticsResult.Ok;
		}
	}
}
