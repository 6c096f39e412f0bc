/*
 * Gym screen where the player spends coins to raise stamina, defence and strength. Each stat lives
 * in GameConstants as a float stepped by 10 up to a cap of 90. It is shown as a number and as a
 * slider at value/100, with a second slider previewing the next step. The next step's price is
 * read from itemsPriceMenu.playerGymUpgradeLevel at index value/10 + 1. Each increase method
 * deducts that price, raises the stat, refreshes the display and calls GameConstants, or opens an
 * insufficient-coins dialog with the shortfall.
 */
using UnityEngine;

public class PlayerEfficiencyMenuListener : MonoBehaviour {

	public UILabel totalCoins;
	public UILabel buyStaminaLabel;
	public UILabel buyDefenceLabel;
	public UILabel buyStrengthLabel;

	public UILabel player_current_strengthValue, player_current_defenseValue, player_current_staminaValue;

	public UISlider currentStamina, nextStamina, currentDefense, nextDefense, currentStrength , nextStrength;
	/// <summary>
	/// Shortfall of the last failed purchase, handed on by insufficientAmountPopUp.
	/// </summary>
	private int difference;

	void Start () {
		GameConstants.loadMySelectedTeam ();
		GameConstants.LoadAllGymValues ();
		updateCoins ();
		//Stamina
		player_current_staminaValue.text = "" + GameConstants.PLAYER_STAMINA_VALUE;
		Debug.Log( GameConstants.PLAYER_STAMINA_VALUE);
		currentStamina.value = GameConstants.PLAYER_STAMINA_VALUE / 100f;
		// Exact comparison: only a value of exactly 90 removes the buy control; any other value
		// keeps it and shows a price.
		if(GameConstants.PLAYER_STAMINA_VALUE != 90f){
			nextStamina.value	=	GameConstants.PLAYER_STAMINA_VALUE / 100f + .1f;
			// The cast applies before the division, so this is integer division: 40 gives 4 + 1 =
			// index 5, the price of going to 50. The defence and strength lines cast after a float
			// division, which gives the same index for multiples of 10.
			buyStaminaLabel.text = "" + itemsPriceMenu.playerGymUpgradeLevel[((int) GameConstants.PLAYER_STAMINA_VALUE /10) + 1];
		}else{
			// Removes the label's parent, taking the whole buy control away for a capped stat.
			Destroy (buyStaminaLabel.gameObject.transform.parent.gameObject);
		}
		//Defence
		player_current_defenseValue.text = "" + GameConstants.PLAYER_DEFENCE_VALUE;
		currentDefense.value = GameConstants.PLAYER_DEFENCE_VALUE / 100f;
		if (GameConstants.PLAYER_DEFENCE_VALUE != 90f) {
			nextDefense.value = GameConstants.PLAYER_DEFENCE_VALUE / 100f + .1f;
			buyDefenceLabel.text = "" + itemsPriceMenu.playerGymUpgradeLevel[(((int) (GameConstants.PLAYER_DEFENCE_VALUE/10)) + 1)];
		} else {
			Destroy (buyDefenceLabel.gameObject.transform.parent.gameObject);
		}
		//Strength
		player_current_strengthValue.text = "" + GameConstants.PLAYER_STRENGTH_VALUE;
		currentStrength.value = GameConstants.PLAYER_STRENGTH_VALUE / 100f;
		if (GameConstants.PLAYER_STRENGTH_VALUE != 90f) {
			nextStrength.value = GameConstants.PLAYER_STRENGTH_VALUE / 100f + .1f;
			buyStrengthLabel.text = "" + itemsPriceMenu.playerGymUpgradeLevel [(((int) (GameConstants.PLAYER_STRENGTH_VALUE/10)) + 1)];
		} else {
			Destroy (buyStrengthLabel.gameObject.transform.parent.gameObject);
		}
	}
	
	void Update () {
	}

	#region Upgrade Efficiency_Methods
	public void increaseStaminaButton(){
		// Both the cap and the coin balance must pass; failing either goes to the shortfall popup.
		if (GameConstants.PLAYER_STAMINA_VALUE < 90f && GameConstants.getCoins() >= itemsPriceMenu.playerGymUpgradeLevel[((int) GameConstants.PLAYER_STAMINA_VALUE /10) + 1]) {
			GameConstants.updateCoins(GameConstants.getCoins() - itemsPriceMenu.playerGymUpgradeLevel[((int) GameConstants.PLAYER_STAMINA_VALUE /10) + 1]);
			// The price is charged at the old level's index before the stat rises, e.g. 70 pays
			// index 8 and then becomes 80.
			GameConstants.PLAYER_STAMINA_VALUE += 10f;
			if(GameConstants.PLAYER_STAMINA_VALUE >= 90f){
				// Destroy takes effect at the end of the frame, so the label writes further down
				// still reach the live object during this call.
				Destroy (buyStaminaLabel.gameObject.transform.parent.gameObject);
			}
			// ScaleFrom shrinks the number to zero and bounces it back; ScaleTo after 0.4 s leaves
			// it at full size. ignoretimescale keeps both running whatever Time.timeScale is.
			iTween.ScaleFrom(player_current_staminaValue.gameObject, iTween.Hash ("x", 0, "y", 0,"z", 0, "Time", 0.3f, "ignoretimescale", true,"EaseType","easeOutBounce"));
			iTween.ScaleTo (player_current_staminaValue.gameObject, iTween.Hash ("x", 1, "y", 1, "z", 1, "Time", 0.3f, "ignoretimescale", true,"EaseType","easeOutBounce", "delay", 0.4f));
			player_current_staminaValue.text = "" + GameConstants.PLAYER_STAMINA_VALUE;
			currentStamina.value = GameConstants.PLAYER_STAMINA_VALUE / 100f;
			updateCoins();
			GameConstants.setStamina();
			// nextStamina still holds the preview set before this purchase, so the test is on that
			// old value. Only while it is below 0.9 do the preview and price move up one step.
			if (nextStamina.value < 0.9f) {
				nextStamina.value = GameConstants.PLAYER_STAMINA_VALUE / 100f + .1f;
				buyStaminaLabel.text = "" + itemsPriceMenu.playerGymUpgradeLevel[((int) GameConstants.PLAYER_STAMINA_VALUE /10) + 1];
			}
		} else {
			// Shortfall is price minus balance, e.g. a price of 500 with 320 coins gives 180.
			difference = itemsPriceMenu.playerGymUpgradeLevel[((int) GameConstants.PLAYER_STAMINA_VALUE /10) + 1] - GameConstants.getCoins();
			insufficientAmountPopUp();
		}
	}
	public void increaseDefenceButton(){
		if (GameConstants.PLAYER_DEFENCE_VALUE < 90f && GameConstants.getCoins() >= itemsPriceMenu.playerGymUpgradeLevel[((int)(GameConstants.PLAYER_DEFENCE_VALUE/10)) + 1]) {
			GameConstants.updateCoins(GameConstants.getCoins() - itemsPriceMenu.playerGymUpgradeLevel[((int) (GameConstants.PLAYER_DEFENCE_VALUE/10)) + 1]);
			GameConstants.PLAYER_DEFENCE_VALUE += 10f;
			if(GameConstants.PLAYER_DEFENCE_VALUE >= 90f){
				Destroy (buyDefenceLabel.gameObject.transform.parent.gameObject);
			}
			iTween.ScaleFrom(player_current_defenseValue.gameObject, iTween.Hash ("x", 0, "y", 0,"z", 0, "Time", 0.3f, "ignoretimescale", true,"EaseType","easeOutBounce"));
			iTween.ScaleTo (player_current_defenseValue.gameObject, iTween.Hash ("x", 1, "y", 1, "z", 1, "Time", 0.3f, "ignoretimescale", true,"EaseType","easeOutBounce", "delay", 0.4f));
			player_current_defenseValue.text = "" + GameConstants.PLAYER_DEFENCE_VALUE;
			currentDefense.value = GameConstants.PLAYER_DEFENCE_VALUE / 100f;
			updateCoins();
			GameConstants.setDefence();
			if (nextDefense.value < 0.9f) {
				nextDefense.value = GameConstants.PLAYER_DEFENCE_VALUE / 100f + .1f;
				buyDefenceLabel.text = "" + itemsPriceMenu.playerGymUpgradeLevel[((int)(GameConstants.PLAYER_DEFENCE_VALUE/10)) + 1];
			}
		}else{
			difference = itemsPriceMenu.playerGymUpgradeLevel[((int) (GameConstants.PLAYER_DEFENCE_VALUE/10)) + 1] - GameConstants.getCoins();
			insufficientAmountPopUp();
		}
	}
	public void increaseStrengthButton(){
		if (GameConstants.PLAYER_STRENGTH_VALUE < 90f && GameConstants.getCoins() >= itemsPriceMenu.playerGymUpgradeLevel [((int) (GameConstants.PLAYER_STRENGTH_VALUE/10)) + 1]) {
			GameConstants.updateCoins(GameConstants.getCoins() - itemsPriceMenu.playerGymUpgradeLevel [((int) (GameConstants.PLAYER_STRENGTH_VALUE/10)) + 1]);
			GameConstants.PLAYER_STRENGTH_VALUE += 10f;
			if(GameConstants.PLAYER_STRENGTH_VALUE >= 90f){
				Destroy (buyStrengthLabel.gameObject.transform.parent.gameObject);
			}
			iTween.ScaleFrom(player_current_strengthValue.gameObject, iTween.Hash ("x", 0, "y", 0,"z", 0, "Time", 0.3f, "ignoretimescale", true,"EaseType","easeOutBounce"));
			iTween.ScaleTo (player_current_strengthValue.gameObject, iTween.Hash ("x", 1, "y", 1, "z", 1, "Time", 0.3f, "ignoretimescale", true,"EaseType","easeOutBounce", "delay", 0.3f));
			player_current_strengthValue.text = "" + GameConstants.PLAYER_STRENGTH_VALUE;
			currentStrength.value = GameConstants.PLAYER_STRENGTH_VALUE / 100f;
			updateCoins();
			GameConstants.setStrength();
			if (nextStrength.value < 0.9f) {
				nextStrength.value = GameConstants.PLAYER_STRENGTH_VALUE / 100f + .1f;
				buyStrengthLabel.text = "" + itemsPriceMenu.playerGymUpgradeLevel [((int) (GameConstants.PLAYER_STRENGTH_VALUE/10)) + 1];
			}
		}else{
			difference = itemsPriceMenu.playerGymUpgradeLevel [((int) (GameConstants.PLAYER_STRENGTH_VALUE/10)) + 1] - GameConstants.getCoins();
			insufficientAmountPopUp();
		}
	}

	void insufficientAmountPopUp(){
		GameConstants.neededCoins = difference;
		// Adds one subscription to a static event per call; AlertDialogConfirmButtonClicked
		// removes one each time it fires.
		InsufficientAmountDialogListener.AlertDialogConfirmButtonClicked += AlertDialogConfirmButtonClicked;
		InsufficientAmountDialogListener.descriptionText = "InSufficient Coins";
		AlertDialogManager.enableCloseButton = true;
		Instantiate(PrefabsContainer.instance.InsufficientAmountDialogue);
	}

	 void AlertDialogConfirmButtonClicked()
	{
		Debug.Log ("onclick Event recieved in button listener");
		InsufficientAmountDialogListener.AlertDialogConfirmButtonClicked -= AlertDialogConfirmButtonClicked;
	}

	public void updateCoins(){
		totalCoins.text = "" + GameConstants.getCoins();
	}
		#endregion

	/// <summary>
	/// With no sub-state, opens the versus menu. Inside the Boxing_Match scene, it only removes
	/// this screen. Elsewhere, it switches to the main menu state and opens that menu. Every path
	/// destroys this menu's root object.
	/// </summary>
	public void BackButtonClicked(){
		if (MenuManager.subState == MenuManager.SubMenuState.NONE) {
			Instantiate (PrefabsContainer.instance.VersusMenuPrefab);
			Destroy (transform.root.gameObject);
		} else {
			if (Application.loadedLevelName.Equals ("Boxing_Match")) {
				Destroy (transform.root.gameObject);
			} else {
				MenuManager.state = MenuManager.MenuState.MAIN_MENU;
				Instantiate (PrefabsContainer.instance.MainMenuPrefab);
				Destroy (transform.root.gameObject);
			}
		}
	}


}
