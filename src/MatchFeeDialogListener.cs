/*
 * A dialog filled from static description, prize and reward strings that callers set before
 * instantiating it. Awake copies them into labels and bounces the box in. OK raises the static
 * confirm event, while close clears all subscribers; both destroy the dialog root.
 */
using UnityEngine;

public class MatchFeeDialogListener : MonoBehaviour {
	public delegate void OnClickEvent ();
	public static event OnClickEvent AlertDialogConfirmButtonClicked;	
	public UILabel descriptionLabel; 
	public UILabel winningPrize;
	public UILabel rewardLabel;
	
	public GameObject closeButton;
	public GameObject alertBoxBody;
	public static string descriptionText = null ;
	public static string winningPrizeValue = null ;
	public static string rewardValue = null ;
	public static bool enableCloseButton  = false;
	
	
	void Awake () {
		// The static flag is not reset here, so it stays as last set for the next dialog.
		if(!enableCloseButton)
		{
			Destroy(closeButton);
		}
		descriptionLabel.text  = descriptionText ;
		winningPrize.text  = winningPrizeValue;
		rewardLabel.text =  rewardValue;
		iTween.ScaleFrom (alertBoxBody, iTween.Hash ("x", 0, "y", 0, "z", 0, "Time", .6f,"ignoretimescale",true, "EaseType", "easeOutBounce"));
	}
	
	public void closeButtonClicked ()
	{
		AlertDialogConfirmButtonClicked = null;
		Destroy(transform.root.gameObject);
	}
	
	public void okButtonClicked ()
	{
		if (AlertDialogConfirmButtonClicked != null) {
			AlertDialogConfirmButtonClicked ();
		}
		Destroy(transform.root.gameObject);
	}
}
