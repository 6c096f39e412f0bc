/*
 * Initializes Unity Monetization once at start and shows plain or rewarded video placements whose
 * IDs come from AdConstants. A rewarded show sets AdConstants.isRewardedAd and passes AdFinished
 * as its callback. Only a Finished result with that flag set records sawRewardedAd, clears the
 * flag and calls GaveReward on the UI-tagged AdController.
 */
using UnityEngine;
using UnityEngine.Monetization;

public class UnityAdListener : MonoBehaviour
{
    
	/// <summary>
	/// Passed to Initialize; false runs the service outside test mode.
	/// </summary>
	private bool testMode=false;

	void Start ()
	{
		// Initialize the Monetization service with the given game ID
		if (Monetization.isSupported && !Monetization.isInitialized) {
			Monetization.Initialize(AdConstants.unityAppID, testMode);
		}
	}

	//Plays Unity Video
    public void ShowVideoAd()
	{
		if (Monetization.IsReady(AdConstants.unityVideoID)) {
			var ad = Monetization.GetPlacementContent(AdConstants.unityVideoID) as ShowAdPlacementContent; 

			if (ad != null)
			{
                ad.Show();
			AdConstants.showAd = false;

            }
		} else
		{
			Debug.LogWarning (string.Format ("Unable to show ad. The ad placement zone {0} is not ready.", AdConstants.unityVideoID));
		}

        
}

	//Plays Unity Rewarded Video
    public void ShowRewardedVideoAd()
	{
		if (Monetization.IsReady(AdConstants.unityRewardedVideoID)) {
			var ad = Monetization.GetPlacementContent(AdConstants.unityRewardedVideoID) as ShowAdPlacementContent; 

			if (ad != null)
			{
				AdConstants.isRewardedAd = true;
				ad.Show (AdFinished);
				
				

			}
			// Cleared whenever the placement is ready, even if its content is not a
			// ShowAdPlacementContent; the plain video path clears it only after a show.
			AdConstants.showAd=false;
		} else
		{
			Debug.LogWarning ("unity Unable to show ad. The ad placement zone {0} is not ready.");
		}

	}

	private void AdFinished(ShowResult result)
	{
		// A skipped or failed result gives no reward and leaves isRewardedAd set.
		if (result == ShowResult.Finished && AdConstants.isRewardedAd) {
			AdConstants.sawRewardedAd = true;
            AdConstants.isRewardedAd = false;
            Debug.Log("unity ad reward given");
            GameObject tempObject = GameObject.FindGameObjectWithTag("UI");
            AdController ad = tempObject.GetComponent<AdController>();
            ad.GaveReward();
        }
	}

 
}
