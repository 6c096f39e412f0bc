/*
 * Stand-in for Unity Ads (Monetization and Advertisement): no ad network here. Once initialised a
 * placement is ready; showing it prints to the game's log and, on the next frame, reports that the
 * video was watched to the end (ShowResult.Finished).
 */
using UnityEngine;

namespace UnityEngine.Monetization
{
	public enum ShowResult
	{
		Finished,
		Skipped,
		Failed
	}

	public delegate void ShowAdFinishCallback(ShowResult finishState);

	public class PlacementContent
	{
		public string placementId { get; internal set; }
	}

	public class ShowAdPlacementContent : PlacementContent
	{
		public void Show() { Show(null); }

		public void Show(ShowAdFinishCallback finishCallback)
		{
			Debug.Log("[ads] unity video shown: " + placementId);
			Engine.NextFrame(() =>
			{
				if (finishCallback != null)
				{
					finishCallback(ShowResult.Finished);
				}
			});
		}
	}

	public static class Monetization
	{
		public static bool isSupported { get { return true; } }
		public static bool isInitialized { get; private set; }

		public static void Initialize(string gameId, bool testMode)
		{
			isInitialized = true;
			Debug.Log("[ads] unity ads initialized");
		}

		public static bool IsReady(string placementId) { return isInitialized; }

		public static PlacementContent GetPlacementContent(string placementId)
		{
			return isInitialized ? new ShowAdPlacementContent { placementId = placementId } : null;
		}
	}
}

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static bool IsReady(string placementId) { return Monetization.Monetization.isInitialized; }
	}
}
