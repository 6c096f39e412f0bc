/*
 * Shows a modal alert whose content comes from static fields that callers set before instantiating
 * the prefab. Awake copies the text and coin amount into the labels, shows the coin widget and
 * close button only when their flags are set, bounces the box in, and reapplies localization. OK
 * raises the static confirm event and then destroys the dialog root.
 */
using UnityEngine;

public class AlertDialogManager : MonoBehaviour {

	public UILabel descriptionLabel;
	public UILabel coinLabel;
	public GameObject closeButton;
	public GameObject alertBoxBody;
	public GameObject coinWidget;

	public static string descriptionText = null;
	public static string coinText;
	public static bool enableCloseButton = false;
	public static bool shouldShowCoinWidget;

	void Awake () {
		if(!enableCloseButton)
		{
			Destroy(closeButton);
		}
		descriptionLabel.text  = descriptionText;
		coinLabel.text = coinText;
		if(shouldShowCoinWidget){
			coinWidget.SetActive(true);}
		else{
			coinWidget.SetActive(false);
		}
		iTween.ScaleFrom (alertBoxBody, iTween.Hash ("x", 0, "y", 0, "z", 0, "Time", .6f,"ignoretimescale",true, "EaseType", "easeOutBounce"));
		descriptionLabel.GetComponent<UILocalize>().key = descriptionText;
		Localization.LoadAndSelect(Localization.language);
	}

	public static event OnClickEvent AlertDialogConfirmButtonClicked;

	public void closeButtonClicked ()
	{
		BackgroundMusicController.instance.playButtonClickSound();
		// Clearing the event drops every subscriber, so a caller that closes here must subscribe
		// again before the next dialog.
		AlertDialogConfirmButtonClicked = null;
		Destroy(transform.root.gameObject);
	}

	public void okButtonClicked ()
	{
		BackgroundMusicController.instance.playButtonClickSound();
		if (AlertDialogConfirmButtonClicked != null) {
			AlertDialogConfirmButtonClicked ();
		}
		Destroy(transform.root.gameObject);
	}
	
	public delegate void OnClickEvent();
}
