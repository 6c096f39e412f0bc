/*
 * Stand-in for Unity Analytics: an event is printed to the game's log and kept.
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
		/// <summary>The events sent, with their data.</summary>
		public static readonly List<string> Sent = new List<string>();

		public static AnalyticsResult CustomEvent(string customEventName, IDictionary<string, object> eventData)
		{
			string line = customEventName + " {" + string.Join(", ", eventData.Select(p => p.Key + ": " + p.Value)) + "}";
			Sent.Add(line);
			Debug.Log("[analytics] " + line);
			return AnalyticsResult.Ok;
		}
	}
}
