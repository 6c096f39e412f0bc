/*
 * Shows the result of a sudden-death match. Start switches ads to the game-over state and records
 * the match. A player-one win pays coins that grow with the match number and reveals the
 * next-match button. Restart goes through the alert dialog's static confirm event, which charges
 * the restart fee or opens an insufficient-coins dialog. Next match persists the win flag,
 * advances the counter on a win, and loads the victory scene once the counter reaches 9, otherwise
 * the main menu.
 */
using UnityEngine;

public class TournamentPostMatchSummary : MonoBehaviour 
{
	private bool isRestartButtonClicked = false;
	public UILabel coinLabel;
	public UILabel bonusLabel;

	public GameObject nextMatchButton;
	public GameObject mainmenuButton;
	public GameObject restartButton;
	bool isPlayerWonMatch;
	public GameObject replayButton;

	void Start () 
	{
		GameObject ui = GameObject.FindGameObjectWithTag("UI");
		if (ui != null)
		{
			AdConstants.currentState =  AdConstants.States.OnGameOver;
			ui.GetComponent<AdController>().ChangeState();
		}
		isRestartButtonClicked = false;
		GameConstants.recordAMatchComplete();
		if(GameConstants.winner == GameConstants.Player.PLAYER_ONE)
		{
			isPlayerWonMatch = true;
			nextMatchButton.SetActive(true);
			GameConstants.recordAMatchWon();
			// Each later match adds 10 coins: match 3 pays the base amount plus 20.
			int coinsToAdd = GameConstants.coinsToWinSuddenDeathMatch+(10 * (GameConstants.suddenDeathMatchNumber-1));
			coinLabel.gameObject.GetComponent<NGUICountingLabelScript>().endingValue = coinsToAdd;
			print ("Win Bonus: " + coinsToAdd);
			coinLabel.text = coinsToAdd.ToString ();
			bonusLabel.text = "reward";
			GameConstants.updateCoins(GameConstants.getCoins()+coinsToAdd);
			// This refreshes the coin display on the object tagged PlayerGymDialog, which must be
			// present in the scene.
			GameObject.FindGameObjectWithTag("PlayerGymDialog").GetComponent<PlayerEfficiencyMenuListener>().updateCoins();
			coinsToAdd = 0;
		}
		else
		{
			nextMatchButton.SetActive(false);
			coinLabel.text = "0";
			coinLabel.gameObject.GetComponent<NGUICountingLabelScript>().endingValue = 0;
			bonusLabel.text = "match loss";
		}
		// The English label text doubles as the localization key, so the text must be set before
		// the key.
		bonusLabel.GetComponent<UILocalize>().key = bonusLabel.text;
		Localization.LoadAndSelect(Localization.language);
		// After the final match is won, only the next-match path remains available.
		if(GameConstants.suddenDeathMatchNumber == GameConstants.suddenDeathTotalMatches && GameConstants.winner == GameConstants.Player.PLAYER_ONE)
		{
			print("//////////////-condition true");
			GameObject.Destroy (mainmenuButton);
			GameObject.Destroy (restartButton);
		}
		ControllerScript.displayRateUsDialog ();
	}

	void Awake(){}

	void restartMatchForCoins()
	{
		ControllerScript.LoadGamePlayScene ();
	}

	void AlertDialogConfirmButtonClicked()
	{		
		if(GameConstants.getCoins() >= GameConstants.coinsToRestartSuddenDeathMatch)
		{
			Debug.Log("onclick Event recieved in button listener");
			// The fee is deducted first, and the match reloads only for a restart request.
			// OnDestroy is called directly here just to unsubscribe; it does not destroy the
			// object.
			GameConstants.updateCoins(GameConstants.getCoins()-GameConstants.coinsToRestartSuddenDeathMatch);	
			Debug.Log("2: "+GameConstants.getCoins());
			if(isRestartButtonClicked)
			{
				restartMatchForCoins();
			}
			OnDestroy();
		}
		else
		{
			// For example, a fee of 50 with 30 coins gives neededCoins of 20.
			GameConstants.neededCoins = GameConstants.coinsToRestartSuddenDeathMatch - GameConstants.getCoins();
			InsufficientAmountDialogListener.AlertDialogConfirmButtonClicked+=insufficientDialogConfirmButtonClicked;
			// Unsubscribing stops a later confirm on another alert dialog from charging again.
			AlertDialogManager.AlertDialogConfirmButtonClicked -= AlertDialogConfirmButtonClicked;
			InsufficientAmountDialogListener.descriptionText="InSufficient Coins";
			AlertDialogManager.enableCloseButton = true;		
			Instantiate(Resources.Load("SubMenus/InsufficientAmoutDialog"));
		}
	}

	void insufficientDialogConfirmButtonClicked()
	{
		print ("Event Count: ");
		InsufficientAmountDialogListener.AlertDialogConfirmButtonClicked-=insufficientDialogConfirmButtonClicked;
	}

	public void restartButtonClicked()
	{
		isRestartButtonClicked = true;
		// The alert dialog's close button clears all subscribers, so the handler is added again on
		// each click.
		AlertDialogManager.AlertDialogConfirmButtonClicked+=AlertDialogConfirmButtonClicked;
		AlertDialogManager.descriptionText="restart match?";
		AlertDialogManager.enableCloseButton = true;	
		AlertDialogManager.shouldShowCoinWidget = true;
		AlertDialogManager.coinText= string.Empty+GameConstants.coinsToRestartSuddenDeathMatch;
		Instantiate(Resources.Load("SubMenus/AlertDialog"));
	}
	
	public void nextMatchButtonClicked()
	{
		Time.timeScale = 1;
		MenuManager.state = MenuManager.MenuState.SUDDEN_DEATH_MENU;
		// A loss stores 0 and a win stores 1 and advances the counter. Both are persisted before
		// the scene changes.
		if(GameConstants.winner != GameConstants.Player.PLAYER_ONE)
		{
			GameConstants.isSuddenMatchWinner = 0;
			PlayerPrefs.SetInt("isSuddenMatchWinner",GameConstants.isSuddenMatchWinner);
		}
		else
		{
			GameConstants.isSuddenMatchWinner = 1;
			GameConstants.suddenDeathMatchNumber++;
			PlayerPrefs.SetInt("isSuddenMatchWinner",GameConstants.isSuddenMatchWinner);
		}
		GameConstants.saveSuddenDeathTournament();
		if(GameConstants.suddenDeathMatchNumber == 9 && GameConstants.isSuddenMatchWinner == 1)
		{
			ControllerScript.LoadVictoryMenuScene();
			Destroy(transform.root.gameObject);
			return;
		}
		ControllerScript.LoadMainMenuScene();
		Destroy(transform.root.gameObject);
	}
	
	public void tellFriendButtonClicked()
	{
	}

	public void QuitMatchButtonClicked()
	{
		Time.timeScale = 1;
		// Quitting takes the same path as next match, so the result is still saved.
		nextMatchButtonClicked ();
	}

	void OnDestroy()
	{
		Debug.Log("Removed From Listener");
		// This unsubscribes so a destroyed summary no longer receives confirm events.
		AlertDialogManager.AlertDialogConfirmButtonClicked -= AlertDialogConfirmButtonClicked;
	}

	public void showRecording ()
	{
		GameConstants.showRecording ();
	}

}
