/*
 * Drives the career menu. On start it reads saved knockout and world-cup progress into two sliders
 * and labels, and shows each progress widget only when that mode is unlocked. Each mode button
 * opens that mode's menu prefab if the mode is unlocked. Otherwise it fills the entry-fee dialog's
 * static fields, subscribes an unlock handler to the dialog's confirm event and spawns the dialog.
 * The handler charges the fee, unlocks the mode and opens its menu when coins suffice; if not, it
 * opens the insufficient-coins dialog. Opening another menu destroys this menu's root object.
 */
using UnityEngine;

public class CareerMenuListener : MonoBehaviour {

	public UISlider KOMatchProgress;
	public UISlider wcMatchprogress;
	public UILabel totalKOteamsLabel;
	public UILabel wcTotalMatchesPlayedLabel;
	public GameObject KoProgressWidget;
	public GameObject WcProgressWidget;
	// Use this for initialization
	void Start () {

		MenuManager.state = MenuManager.MenuState.CAREER_MENU;

		GameConstants.LoadSuddenDeathTournament ();

		// The match number points at the next match, so one is subtracted to count finished
		// matches; e.g. match number 3 with 8 total matches gives 2 played and a slider value of 2
		// * (1/8) = 0.25.
		int totalMatches= GameConstants.suddenDeathMatchNumber-1;
		
		KOMatchProgress.value = (totalMatches) * (1.0f/GameConstants.suddenDeathTotalMatches);

		
		totalKOteamsLabel.text = string.Empty + (GameConstants.suddenDeathMatchNumber - 1)+"/"+GameConstants.suddenDeathTotalMatches;


		GameConstants.wcLoadtournamentStaticVariablesValue ();

		// World-cup progress adds the group-stage and knockout counters and shows them against a
		// fixed total of 5; e.g. 3 + 1 gives a slider value of 0.8 and the label "4/5".
		float temp = GameConstants.wcMatchNumber + GameConstants.wcknockoutMatch;

		wcMatchprogress.value = temp / 5.0f;

		wcTotalMatchesPlayedLabel.text = temp.ToString ("f0")+"/5";

		if (GameConstants.isKO_Unlocked() == 1) {
						KoProgressWidget.SetActive (true);
				} else {
						KoProgressWidget.SetActive (false);
				}
		if (GameConstants.isWC_Unlocked() == 1) {
				WcProgressWidget.SetActive (true);
		} else {
				WcProgressWidget.SetActive (false);
		}


	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void KnockOutButtonClicked()
	{
		if (GameConstants.isKO_Unlocked () == 1)
		{
			GameConstants.mode = GameConstants.GameMode.SUDDEN_DEATH;
			
			GameModeManager.mode = GameModeManager.GameMode.SUDDEN_DEATH;
			
			Instantiate(Resources.Load("Menus/SuddenDeathTournament"));
			
			
			Destroy(transform.root.gameObject);
		}
		else
		{
			// Removing before adding keeps a single subscription, so repeated clicks do not stack
			// the handler and charge the fee more than once per confirm.
			MatchFeeDialogListener.AlertDialogConfirmButtonClicked-=KOUnlockMethodCalled;
			MatchFeeDialogListener.AlertDialogConfirmButtonClicked+=KOUnlockMethodCalled;

			// The dialog reads these static strings, so they must be set before it is instantiated
			// below.
			MatchFeeDialogListener.descriptionText = string.Empty +GameConstants.suddenDeathTournamentEntryFees ;
			MatchFeeDialogListener.winningPrizeValue = string.Empty + GameConstants.coinsToWinSuddenDeathTournament;
			MatchFeeDialogListener.rewardValue = string.Empty+ GameConstants.totalCoinEarnKOMatchWin;
			MatchFeeDialogListener.enableCloseButton = true;
					
			Instantiate (Resources.Load ("SubMenus/EntryFeeDialog"));
			
		}
	}

	void KOUnlockMethodCalled()
	{
		
		// A balance equal to the fee is enough, and the purchase may leave zero coins.
		if ((GameConstants.getCoins() >= GameConstants.suddenDeathTournamentEntryFees))
		{

			GameConstants.updateCoins(GameConstants.getCoins() - GameConstants.suddenDeathTournamentEntryFees);
			// Needs an object tagged Header in the scene so the coin display shows the new
			// balance.
			GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().updateCoins();
			GameConstants.koUnlock(1);
			
			GameConstants.mode = GameConstants.GameMode.SUDDEN_DEATH;
			
			GameModeManager.mode = GameModeManager.GameMode.SUDDEN_DEATH;
			
			Instantiate(Resources.Load("Menus/SuddenDeathTournament"));
			
			Destroy(transform.root.gameObject);
			// Both branches unsubscribe, so confirming a later entry-fee dialog for another
			// purpose does not run this handler.
			MatchFeeDialogListener.AlertDialogConfirmButtonClicked-=KOUnlockMethodCalled;			
		}
		else
		{
			// Stores the shortfall; e.g. a fee of 500 with 200 coins stores 300.
			GameConstants.neededCoins = GameConstants.suddenDeathTournamentEntryFees - GameConstants.getCoins();
			InsufficientAmountDialogListener.descriptionText="Insufficient Coins";
			Instantiate(Resources.Load("SubMenus/InsufficientAmoutDialog"));
			MatchFeeDialogListener.AlertDialogConfirmButtonClicked-=KOUnlockMethodCalled;
					
			
		}
	}

	public void ChampionShipButtonClicked()
	{
		if (GameConstants.isWC_Unlocked () == 1)
		{
			GameConstants.mode = GameConstants.GameMode.WORLDCUP;
			
			GameModeManager.mode = GameModeManager.GameMode.WORLDCUP;
			// Unlike the knockout path, this also switches the menu state to the world-cup menu.
			MenuManager.state = MenuManager.MenuState.WORLDCUP_MENU;
			
			Instantiate(Resources.Load("Menus/wcGroupStage"));
			
			
			Destroy(transform.root.gameObject);
		}
		else
		{
			MatchFeeDialogListener.AlertDialogConfirmButtonClicked-=wcUnlockMethodCalled;
			MatchFeeDialogListener.AlertDialogConfirmButtonClicked+=wcUnlockMethodCalled;
			
			MatchFeeDialogListener.descriptionText = string.Empty +GameConstants.wcTournamentEntryFees ;
			MatchFeeDialogListener.winningPrizeValue = string.Empty + GameConstants.coinsToWinCup;
			MatchFeeDialogListener.rewardValue = string.Empty+ GameConstants.totalCoinEarnWCMatchWin;
			MatchFeeDialogListener.enableCloseButton = true;

			Instantiate (Resources.Load ("SubMenus/EntryFeeDialog"));
			
		}
	}
	
	/// <summary>
	/// Same flow as KOUnlockMethodCalled, using the world-cup fee and unlock flag.
	/// </summary>
	void wcUnlockMethodCalled()
	{
		
		if ((GameConstants.getCoins() >= GameConstants.wcTournamentEntryFees))
		{
			
			GameConstants.updateCoins(GameConstants.getCoins() - GameConstants.wcTournamentEntryFees);
			GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().updateCoins();
			GameConstants.wcUnlock(1);
			
			GameConstants.mode = GameConstants.GameMode.WORLDCUP;
			
			GameModeManager.mode = GameModeManager.GameMode.WORLDCUP;
			MenuManager.state = MenuManager.MenuState.WORLDCUP_MENU;
			
			Instantiate(Resources.Load("Menus/wcGroupStage"));
			
			Destroy(transform.root.gameObject);
			MatchFeeDialogListener.AlertDialogConfirmButtonClicked-=wcUnlockMethodCalled;			
		}
		else
		{
			GameConstants.neededCoins = GameConstants.wcTournamentEntryFees - GameConstants.getCoins();
			InsufficientAmountDialogListener.descriptionText="Insufficient Coins";
			Instantiate(Resources.Load("SubMenus/InsufficientAmoutDialog"));
			MatchFeeDialogListener.AlertDialogConfirmButtonClicked-=wcUnlockMethodCalled;
		}
	}
	public void BackButtonClicked()
	{
		Instantiate(Resources.Load("Menus/MainMenu"));
		Destroy(transform.root.gameObject);	
	}
}
