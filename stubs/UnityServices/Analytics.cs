/*
 * Stand-in for Unity Analytics: an event is printed to the game's log.
 */
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Analytics
{
	public enum AnalyticsResult
	{
		Ok,
		NotInitialized
	}

	public static class Analytics
	{
		public static AnalyticsResult CustomEvent(string customEventName, IDictionary<string, object> eventData)
		{
			string line = customEventName + " {" + string.Join(", ", eventData.Select(p => p.Key + ": " + p.Value)) + "}";
			Debug.Log("[analytics] " + line);
			return AnalyticsResult.Ok;
		}
	}
}
