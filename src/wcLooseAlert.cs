/*
 * Rematch dialog shown after losing a world cup match. It scales in from zero and offers either a
 * paid replay or a return to the main menu, saving tournament state on both paths.
 */
using UnityEngine;
#pragma warning disable 168
#pragma warning disable 219
public class wcLooseAlert : MonoBehaviour {

	public delegate void OnClickEvent();
	
	public static event OnClickEvent AlertDialogConfirmButtonClicked;
	public static event OnClickEvent AlertDialogCancelButtonClicked;
	
	public static  string descriptionText;
	public static bool enableCloseButton ; 
	public UILabel descriptionLabel;
	public GameObject closeButton;
	public GameObject alertBoxBody;
	
	// Use this for initialization
	void Start () {
		// Unity runs Awake before Start, so this cost message replaces the static descriptionText
		// set in Awake.
		descriptionLabel.text = "You loose the match.\nDo you want to rematch?\nCost: "+GameConstants.coinsToRestartwcMatch+" Coins";
	}

	void Awake() {
		descriptionLabel.text = descriptionText;
		// ignoretimescale keeps the 0.6 second scale-in running even when Time.timeScale is zero.
		iTween.ScaleFrom (alertBoxBody, iTween.Hash ("x", 0, "y", 0, "z", 0, "Time", 0.6f, "ignoretimescale", true));
	}

	public void closeButtonClicked() {
		Debug.Log("cancel button click");
		GameConstants.wcSavetournamentStaticVariablesValue ();
        MenuManager.state = MenuManager.MenuState.MAIN_MENU;
        ControllerScript.LoadMainMenuScene();
		Destroy(transform.root.gameObject);
	}
	
	public void okButtonClicked() {
		Debug.Log("ok button taped on alertbox");
        // Deducts the rematch cost: with 500 coins and a cost of 100, 400 remain. winningTeam is
        // then reset to the player's team before gameplay reloads.
        GameConstants.updateCoins(GameConstants.getCoins() - GameConstants.coinsToRestartwcMatch);
        ControllerScript.winningTeam = ControllerScript.getTeamNameInt(GameConstants.mySelectedTeam);
		GameConstants.wcSavetournamentStaticVariablesValue ();
		GameConstants.wcLoadtournamentStaticVariablesValue ();
        ControllerScript.LoadGamePlayScene();
        Destroy(transform.root.gameObject);
	}
	public void destory(){
		Destroy(transform.root.gameObject);
	}
}
