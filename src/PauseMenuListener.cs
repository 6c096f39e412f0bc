/*
 * Runs the pause menu. Awake swaps crowd noise for background music; Start then pauses recording,
 * tells the UI's AdController the game is paused and freezes time with timeScale 0. Resume undoes
 * each of these steps and removes the menu, while Restart only restores time before reloading
 * gameplay. Ending the match goes through a confirmation dialog whose static confirm event is
 * wired to this object and unhooked in OnDestroy.
 */
using UnityEngine;

public class PauseMenuListener : MonoBehaviour {
	public GameObject pauseBody;

	void Start () {
		GameConstants.pauseRecording ();
		GameObject ui = GameObject.FindGameObjectWithTag("UI");
		if(ui!=null){
			AdConstants.currentState=AdConstants.States.OnPause;
			ui.GetComponent<AdController>().ChangeState();
		}
		Time.timeScale = 0;
	}

    void Awake()
    {
		SoundEffectManager.instance.stopCrowdSoundBG ();
		BackgroundMusicController.instance.play();
    }
	public void ResumeButtonClicked(){
		SoundEffectManager.instance.playCrowdSoundBG ();
		BackgroundMusicController.instance.stop ();
		// Time must be restored before the menu goes, or gameplay stays frozen.
		Time.timeScale = 1f;
		GameConstants.resumeRecording ();
		HUDMenu.Share.ShowJoystick ();
		Destroy (transform.root.gameObject);
	}

	public void EndMatchButtonClicked(){
		// Removing before adding keeps a single subscription even if the button is pressed twice.
		AlertDialogManager.AlertDialogConfirmButtonClicked -= AlertDialogConfirmButtonClicked;
		AlertDialogManager.AlertDialogConfirmButtonClicked += AlertDialogConfirmButtonClicked;
		AlertDialogManager.descriptionText = "quitting match will result in loss of match?";
		AlertDialogManager.enableCloseButton = true;
		AlertDialogManager.shouldShowCoinWidget = false;
		Instantiate (PrefabsContainer.instance.AlertDialogue);
	}

	public void RestartButtonClicked(){
		// Time is unfrozen first, since timeScale carries over into the reloaded scene.
		Time.timeScale = 1f;
		ControllerScript.LoadGamePlayScene ();
	}

	private void QuitMatchConfirm(){
		// The quitting player always loses. Which end menu is shown depends on the mode, and the
		// tutorial goes straight to the main menu scene.
		GameConstants.winner = GameConstants.Winner.AI;
		if (GameConstants.mode == GameConstants.GameMode.MAP_MATCH || GameConstants.mode == GameConstants.GameMode.DAILY_CHALLENGE || GameConstants.mode == GameConstants.GameMode.QUICK_MATCH) {
			Instantiate (PrefabsContainer.instance.QuickMatchEndMenuManager);
		} else if (GameConstants.mode == GameConstants.GameMode.TOURNAMENT) {
			Instantiate (Resources.Load ("SubMenus/KOMatchEndMenuManager"));
		} else if (GameConstants.mode == GameConstants.GameMode.WORLDCUP) {
			Instantiate (Resources.Load ("SubMenus/WCMatchEndMenuManager"));
		} else if (GameConstants.mode == GameConstants.GameMode.SUDDEN_DEATH) {
			Instantiate (Resources.Load ("SubMenus/KOMatchEndMenuManager"));
		} else if (GameConstants.mode == GameConstants.GameMode.MAP_MATCH || GameConstants.mode == GameConstants.GameMode.CLASHMODE) {
			Instantiate (PrefabsContainer.instance.QuickMatchEndMenuManager);
		} else if (GameConstants.mode == GameConstants.GameMode.TUTORIAL) {
			ControllerScript.LoadMainMenuScene ();
		}
		// This unhooks the dialog event at once, since Destroy only takes effect at the end of the
		// frame.
		OnDestroy();
		Destroy (transform.root.gameObject);
	}

	private void AlertDialogConfirmButtonClicked(){
		GameConstants.stopRecording ();
		QuitMatchConfirm ();
		}

	void OnDestroy () {
		AlertDialogManager.AlertDialogConfirmButtonClicked -= AlertDialogConfirmButtonClicked;
		}

	public void MoreGamesButtonClicked(){
		GameObject ui = GameObject.FindGameObjectWithTag("UI");
		if(ui!=null){
			AdConstants.currentState=AdConstants.States.OnMoreGames;
			ui.GetComponent<AdController>().ChangeState();
		}
	}
	public void WatchVideo()
	{
		GameConstants.rewardCurrentState=GameConstants.AdRewardStates.Pause;
		GameObject ui = GameObject.FindGameObjectWithTag("UI");
		if(ui!=null){
			AdConstants.currentState=AdConstants.States.OnRewarded;
			ui.GetComponent<AdController>().ChangeState();
		}
	}
}
