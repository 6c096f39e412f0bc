/*
 * Popup shown when the player lacks coins. Awake copies the static descriptionText and
 * GameConstants.neededCoins into the labels, so callers must set these before the dialog is
 * instantiated. OK raises the static AlertDialogConfirmButtonClicked event for whoever subscribed.
 * The watch-video handlers request a rewarded ad from the AdController on the object tagged "UI".
 * Every button handler destroys the dialog's root object.
 */
using UnityEngine;

public class InsufficientAmountDialogListener : MonoBehaviour {
	public delegate void OnClickEvent();
	public UILabel descriptionLabel;
	public UILabel neededCoinsLabel;
	public GameObject closeButton;
	public GameObject alertBoxBody;
	public static string descriptionText;
	bool isRewardedVideoAvailable;
	public static event OnClickEvent AlertDialogConfirmButtonClicked;
	public static bool enableCloseButton;

	void Awake(){
		descriptionLabel.text = descriptionText;
		neededCoinsLabel.text = ""+GameConstants.neededCoins;
		iTween.ScaleFrom (alertBoxBody, iTween.Hash ("x", 0, "y", 0, "z", 0, "Time", 0.6f, "ignoretimescale", true, "EaseType", "easeOutBounce"));
	}

	public void closeButtonClicked(){
		// Clearing the static event drops every subscriber, so a later dialog won't run this one's
		// handlers. okButtonClicked invokes the subscribers but does not clear them.
		AlertDialogConfirmButtonClicked = null;
		Destroy(transform.root.gameObject);
	}

	public void okButtonClicked(){
		BackgroundMusicController.instance.playButtonClickSound ();
		Debug.Log ("ok button taped on alertbox");
		if(AlertDialogConfirmButtonClicked != null){
			AlertDialogConfirmButtonClicked();
			}
			Destroy(transform.root.gameObject);
	}

	public void storeMenuButtonClicked(){
		BackgroundMusicController.instance.playButtonClickSound ();

		Destroy(transform.root.gameObject);
	}
	
		public void QuickBuyButtonClicked(){
		BackgroundMusicController.instance.playButtonClickSound ();

		
		Destroy(transform.root.gameObject);
	}


	public void WatchVideoAdsClicked(){
		Debug.Log("Watch Video Ad");
			// The reward reason is set to Insufficient before the ad controller switches to
			// OnRewarded, so it is already in place when ChangeState runs.
			GameConstants.rewardCurrentState = GameConstants.AdRewardStates.Insufficient;
			GameObject adControllerObject = GameObject.FindGameObjectWithTag ("UI");
			if(adControllerObject!=null)
			{
				AdConstants.currentState = AdConstants.States.OnRewarded;
				adControllerObject.GetComponent<AdController>().ChangeState();
			}


	}

	public void Watch_Video(){
		BackgroundMusicController.instance.playButtonClickSound ();
			// Same request as WatchVideoAdsClicked, but with the click sound instead of a log
			// line.
			GameConstants.rewardCurrentState = GameConstants.AdRewardStates.Insufficient;
			GameObject adControllerObject = GameObject.FindGameObjectWithTag ("UI");
			if(adControllerObject!=null)
			{
				AdConstants.currentState = AdConstants.States.OnRewarded;
				adControllerObject.GetComponent<AdController>().ChangeState();
			}
	}

}
