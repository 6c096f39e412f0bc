/*
 * Runs the screen where the player browses and buys a primary fighter from indices 0 to 9 and a
 * secondary fighter from 10 to 19. The static playerIndex and secPlayerIndex are zero-based, while
 * GameConstants takes numbers one higher. The real* fields remember the last index the player
 * picked, which BackButtonClicked, OnDestroy and doneButtonClicked write back to GameConstants. If
 * that player is still locked, they fall back to 1 and 11. Each pick rebuilds a spinning 3D model
 * and shows a buy button and price when the fighter is locked. On leaving, the menu saves the
 * team, resets tournament statics if the team changed, and opens the next menu.
 */
using UnityEngine;
using System;
using Assets.Plugins.SmartLevelsMap.Scripts;

public class playerCustomizationSelectionmenu : MonoBehaviour {

	public UILabel playerName;
	public UISprite playerNationality;


	
	
	public GameObject[] Players;
	/// <summary>
	/// Zero-based primary index, 0 to 9; player number = index + 1.
	/// </summary>
	public static int playerIndex;
	/// <summary>
	/// Zero-based secondary index, kept between 10 and 19 by the secondary browse methods.
	/// </summary>
	public static  int secPlayerIndex = 5;
	
	GameObject myPlayer;
	GameObject myPrimaryPlayer;
	GameObject mySecondaryPlayer;
	public GameObject doneButton;
	public GameObject buyAllPlayerButton;
	public GameObject []  buyButton;
	public UILabel  buyPriceLabel;
	public UILabel buySecpriceLabel;
	/// <summary>
	/// Team at Start, compared in doneButtonClicked to detect a change of team.
	/// </summary>
	int indexOfTeam;
	
	/// <summary>
	/// Last primary index picked by the user, restored to GameConstants when leaving.
	/// </summary>
	int realSelectedPlayer;
	int realSecondaryPlayer;
	/// <summary>
	/// Set only by the first instance to wake; later instances leave it unchanged.
	/// </summary>
	public static playerCustomizationSelectionmenu instance;
	
	void Awake() {
		if(instance == null) {
			instance = this;
		}
	}
	
	
	void Start () {

		if(GameConstants.AllPlayersUnlocked())
		{
			buyAllPlayerButton.gameObject.SetActive(false);
		}


		// Stored numbers are one-based; the indices are zero-based.
		playerIndex = GameConstants.GetSelectedPlayer()-1;
		secPlayerIndex = GameConstants.GetSecondaryPlayer()-1;

		realSelectedPlayer = playerIndex;
		realSecondaryPlayer = secPlayerIndex;




				// These four player numbers are unlocked on every visit.
				GameConstants.UnlockPlayer(11);
				GameConstants.UnlockPlayer(1);
				GameConstants.UnlockPlayer(0);
				GameConstants.UnlockPlayer(2);

		


		myPlayer = GameObject.FindGameObjectWithTag ("MyPlayer");



			GameConstants.loadMySelectedTeam();
			playerNationality.spriteName = ControllerScript.getTeamNameInt(GameConstants.mySelectedTeam);
			// The chosen team also becomes ControllerScript.team1.
			ControllerScript.team1 = GameConstants.mySelectedTeam;


		MenuManager.state = MenuManager.MenuState.PLAYER_CUSTOM_MENU;

		playerName.text  = string.Empty +GameConstants.getPlayerName();
		indexOfTeam = GameConstants.mySelectedTeam;
		GameObject headers = GameObject.FindGameObjectWithTag ("Header");
		if (headers != null) {
			headers.GetComponent<HeaderMenuListener>().disableHomeButton();
			headers.GetComponent<HeaderMenuListener>().disableSettingButton();
		}


		editPlayerMenuListener.customMenuState = editPlayerMenuListener.customPlayerMenuState.MAIN_CUSTOMMENU_STATE;

			// Both buy buttons start hidden until a locked fighter is picked.
			buyButton[0].SetActive (false);
			buyButton[1].SetActive (false);
		
		// Clears any MenuPlayer-tagged models left in the scene before the menu spawns its own
		// two.
		GameObject[] menuPlayers=GameObject.FindGameObjectsWithTag("MenuPlayer");
		foreach(GameObject pl in menuPlayers)
		{
			Destroy(pl);
		}	
		Destroy (myPrimaryPlayer);
		Destroy (mySecondaryPlayer);
		instantiateSecondaryPlayer ();
		instantiatePrimaryPlayer ();
		
		
	}
	
	public void BackButtonClicked() {
		// A locked browsed player is never kept. The primary falls back to player 1 (index 0) and
		// the secondary to player 11 (index 10), the first of each range.
		if (GameConstants.IsPlayerUnlocked (realSelectedPlayer + 1)) {
						GameConstants.SetSelectedPlayer (realSelectedPlayer + 1);
				} else {
			GameConstants.SetSelectedPlayer(1);
				}
		if (GameConstants.IsPlayerUnlocked (realSecondaryPlayer + 1)) {
			GameConstants.SetSecondaryPlayer (realSecondaryPlayer + 1);
		} else {
			GameConstants.SetSecondaryPlayer (11);
		}
		Destroy (myPrimaryPlayer);
		Destroy (mySecondaryPlayer);
		GameObject head=GameObject.FindGameObjectWithTag ("Header");
		if(head!=null)
		{
			head.GetComponent<HeaderMenuListener>().updateCoins();
		}
		DoneButton ();
	}
	
	
	/// <summary>
	/// Repeats the restore whenever this component is destroyed, so every exit through the menu
	/// switches below leaves an unlocked selection stored.
	/// </summary>
	void OnDestroy() {

		
		if (GameConstants.IsPlayerUnlocked (realSelectedPlayer + 1)) {
			GameConstants.SetSelectedPlayer (realSelectedPlayer + 1);
		} else {
			GameConstants.SetSelectedPlayer (1);
		}
		if (GameConstants.IsPlayerUnlocked (realSecondaryPlayer + 1)) {
			GameConstants.SetSecondaryPlayer (realSecondaryPlayer + 1);
		} else {
			GameConstants.SetSecondaryPlayer (11);
		}
	}
	void Update () {
		
	}
	public void OpenPlayerEditMenu()
	{
		Instantiate (Resources.Load ("Menus/PostCustomizationMenu"));
		Destroy (transform.root.gameObject);
	}
	
	public void PlayerNameEditMenu()
	{
		Instantiate (Resources.Load ("Menus/PlayerProfileMenu"));
		Destroy (transform.root.gameObject);
	}
	
	
	
	public void DoneButton()
	{
		// A return of 0 marks a first session: it is recorded as played and the tutorial is shown
		// instead of the main menu.
		if(GameConstants.isUserPlayingFirstTime()==0)
		{
			GameConstants.UserPlayed ();
			ControllerScript.displayTutorial();
		}
		else
		{
			Instantiate (Resources.Load ("Menus/MainMenu"));
			Destroy(transform.root.gameObject);
		}
	}
	
	public void doneButtonClicked()
	{
		Debug.Log ("donebuttonClicked...");

			if (GameConstants.IsPlayerUnlocked (realSelectedPlayer + 1)) {
			// PlayerNumber takes the currently selected number, which SelectThisPlayer already set
			// from playerIndex.
			PlayerPrefsMapProgressManager.PlayerNumber = GameConstants.GetSelectedPlayer();
					GameConstants.SetSelectedPlayer (realSelectedPlayer + 1);
			} else {
			GameConstants.SetSelectedPlayer(1);
			}
		if (GameConstants.IsPlayerUnlocked (realSecondaryPlayer + 1)) {
			GameConstants.SetSecondaryPlayer (realSecondaryPlayer + 1);
		} else {
			GameConstants.SetSecondaryPlayer (11);
		}
		
		Destroy (myPrimaryPlayer);
		Destroy (mySecondaryPlayer);
		instantiateMainPlayerPrefab ();
		
		
		MenuManager.state = MenuManager.MenuState.MAIN_MENU;
		GameConstants.mode = GameConstants.GameMode.QUICK_MATCH;

		// Both values of the Tutorial flag lead to the same screens: the versus menu for the
		// custom-player submenu, otherwise the main menu.
		if(GameConstants.isItemUnlocked("Tutorial"))
		{
			if (MenuManager.subState == MenuManager.SubMenuState.CUSTOM_PLAYER) {
				Instantiate (Resources.Load ("SubMenus/VersusMenu3d"));	
				Destroy (transform.root.gameObject);
			} else {
				
				
				MenuManager.state = MenuManager.MenuState.MAIN_MENU;
				Instantiate (Resources.Load ("Menus/MainMenu"));
				Destroy(transform.root.gameObject);
			}
		}
		else
		{
			if (MenuManager.subState == MenuManager.SubMenuState.CUSTOM_PLAYER) {
				Instantiate (Resources.Load ("SubMenus/VersusMenu3d"));	
				Destroy (transform.root.gameObject);
			} else {
				
				
				MenuManager.state = MenuManager.MenuState.MAIN_MENU;
				Instantiate (Resources.Load ("Menus/MainMenu"));
				Destroy(transform.root.gameObject);
			}
		}

		GameConstants.saveMySelectedTeam();


		// The world-cup and sudden-death statics are reset only when the team differs from the one
		// loaded at Start.
		if(indexOfTeam != GameConstants.mySelectedTeam)
		{
			GameConstants.wcQuitAndResetStaticVariables();
			GameConstants.SuddenDeathQuitAndResetStaticVariables();

		}

		GameObject header = GameObject.FindGameObjectWithTag ("Header");
		if (header != null) {
			HeaderMenuListener headerListener= header.GetComponent <HeaderMenuListener>();
			headerListener.updateCoins();
			headerListener.enableHomeButton();
			headerListener.enableSettingButton();
		}
	}	
	
	
	
	
	void OnClick()
	{
		if(gameObject.name.Equals("buttonName"))
		{
			
		}
	}
	
	void instantiateMainPlayerPrefab() {
		
		Instantiate(PrefabsContainer.instance.mainPlayerPrefab[0]) ;
		
	}
	/// <summary>
	/// The replacement appears after 0.1 s. instantiatePrimaryPlayer then cancels any further
	/// pending calls queued by quick repeated presses, so only one new model is created.
	/// </summary>
	void reInstantiatePrimaryPlayer() {
		Destroy (myPrimaryPlayer);
		Invoke ("instantiatePrimaryPlayer", 0.1f);
	}
	void instantiatePrimaryPlayer() {
		myPrimaryPlayer = Instantiate(PrefabsContainer.instance.Player_MenuPrefab) ;
		myPrimaryPlayer.transform.position=new Vector3(-2.09f ,-0.3f, -0.93f );
		// Spins the model 380 degrees over 4 s; the secondary model turns 360.
		iTween.RotateAdd (myPrimaryPlayer, iTween.Hash ("y", 380, "Time", 4.0f));
		CancelInvoke("instantiatePrimaryPlayer");
	}
	void reInstantiateSecondaryPlayer() {
		Destroy (mySecondaryPlayer);
		Invoke ("instantiateSecondaryPlayer", 0.1f);
	}
	void instantiateSecondaryPlayer() {
		mySecondaryPlayer = Instantiate(PrefabsContainer.instance.Sec_Player_MenuPrefab) ;
		mySecondaryPlayer.transform.position=new Vector3(-0.4f ,-0.3f, -3.45f );
		iTween.RotateAdd (mySecondaryPlayer, iTween.Hash ("y", 360.0f, "Time", 4.0f));
		CancelInvoke("instantiateSecondaryPlayer");
	}
	public void SelectMyPlayer(GameObject pl)
	{
		
		// The clicked object's name must parse as a zero-based index: a name of "3" selects player
		// 4. Any other name makes int.Parse throw.
		realSelectedPlayer = playerIndex = int.Parse(pl.name);
		SelectThisPlayer ();
	}

	public void BuyButtonClicked()
	{

		int value =  GameConstants.getCoins ();
				// The price is at PlayerPrice[number - 1]. On success the coins are deducted, the
				// player is unlocked, and SelectThisPlayer hides the buy button again.
				if (value >= GameConstants.PlayerPrice[GameConstants.GetSelectedPlayer()-1])
				{
			int coins =  GameConstants.getCoins()- GameConstants.PlayerPrice[GameConstants.GetSelectedPlayer()-1];
			
			
			GameConstants.updateCoins(coins);
					GameConstants.UnlockPlayer (GameConstants.GetSelectedPlayer ());
				
			SelectThisPlayer();
			}
				else
				{
					// Shortfall for the dialog: a price of 1000 with 600 coins stores 400.
					GameConstants.neededCoins = GameConstants.PlayerPrice[GameConstants.GetSelectedPlayer()-1] - value;
					Instantiate(PrefabsContainer.instance.InsufficientAmountDialogue);
				}
		
	}

	public void BuySecondaryButtonClicked()
	{
		
		int value =  GameConstants.getCoins ();
		if (value >= GameConstants.PlayerPrice[GameConstants.GetSecondaryPlayer()-1])
		{
			int coins =  GameConstants.getCoins()- GameConstants.PlayerPrice[GameConstants.GetSecondaryPlayer()-1];
			
			
			GameConstants.updateCoins(coins);
			GameConstants.UnlockPlayer (GameConstants.GetSecondaryPlayer ());
			
			SelectThisSecondaryPlayer();
		}
		else
		{
			GameConstants.neededCoins = GameConstants.PlayerPrice[GameConstants.GetSecondaryPlayer()-1] - value;
			Instantiate(PrefabsContainer.instance.InsufficientAmountDialogue);
		}
		
	}
	
	public void SelectThisPlayer()
	{
		reInstantiatePrimaryPlayer ();
		// The browsed player is stored right away even when locked; the restore on leaving
		// replaces it.
		GameConstants.SetSelectedPlayer (playerIndex + 1);

		if (GameConstants.IsPlayerUnlocked (playerIndex + 1)) {
		PlayerPrefsMapProgressManager.PlayerNumber = GameConstants.GetSelectedPlayer();

			buyButton[0].SetActive(false);
		} else {

			buyButton[0].SetActive(true);

			buyPriceLabel.text = GameConstants.PlayerPrice[GameConstants.GetSelectedPlayer()-1] + "";
		}
		SetupMyPlayerValues.share.LoadGymValues ();
		
	}
	public void SelectThisSecondaryPlayer()
	{
		reInstantiateSecondaryPlayer ();
		GameConstants.SetSecondaryPlayer (secPlayerIndex + 1);
		
		if (GameConstants.IsPlayerUnlocked (secPlayerIndex + 1)) {
			// PlayerNumber is set from the primary selection here as well.
			PlayerPrefsMapProgressManager.PlayerNumber = GameConstants.GetSelectedPlayer();
			buyButton[1].SetActive(false);
		} else {
			
			buyButton[1].SetActive(true);
			
			buySecpriceLabel.text = GameConstants.PlayerPrice[GameConstants.GetSecondaryPlayer()-1] + "";
			
		}
		SetupMyPlayerValues.share.LoadGymValues ();
		
	}
	
	public void NextPlayerButton()
	{
		// Wraps within 0 to 9: 9 goes to 0, and PreviousPlayerButton takes 0 to 9.
		if (playerIndex < 9) {
			playerIndex++;
		} else {
			playerIndex = 0;
		}
		realSelectedPlayer = playerIndex;
		SelectThisPlayer();
	}
	
	public void PreviousPlayerButton()
	{
		if (playerIndex > 0) {
			playerIndex--;
		} else {
			playerIndex = 9;
		}
		realSelectedPlayer = playerIndex;
		SelectThisPlayer();
	}

	public void NextSecondaryPlayerButton()
	{
		// Wraps within 10 to 19: 19 goes to 10, and the previous button takes 10 to 19.
		if (secPlayerIndex < 19) {
			secPlayerIndex++;
		} else {
			secPlayerIndex = 10;
		}
		realSecondaryPlayer = secPlayerIndex;
		SelectThisSecondaryPlayer();
	}
	
	public void PreviousSecondaryPlayerButton()
	{
		if (secPlayerIndex > 10) {
			secPlayerIndex--;
		} else {
			secPlayerIndex = 19;
		}
		realSecondaryPlayer = secPlayerIndex;
		SelectThisSecondaryPlayer();
	}
	public void IAP_Btn_UnlockAllCharacters()
	{
		Debug.Log ("////////////////// 0");
		// Passes IAP_UnlockPlayers_Successful as the callback for the unlock-all purchase.
		IAPGameConstants.IAP_UnlockCharacters (IAP_UnlockPlayers_Successful);
	}
	public void IAP_UnlockPlayers_Successful()
	{
		Debug.Log ("////////////////// 1");
		GameConstants.UnlockAllPlayers ();
		// Reselecting both fighters after unlocking hides their buy buttons.
		SelectThisPlayer();
		SelectThisSecondaryPlayer();
		buyAllPlayerButton.gameObject.SetActive (false);

	}
	
	/// <summary>
	/// Advances the primary index with the same wrap as NextPlayerButton.
	/// </summary>
	public void sliderPlayerSelection(){
		Debug.Log (playerIndex);
		if (playerIndex < 9) {
			playerIndex++;
		} else {
			playerIndex = 0;
		}
		realSelectedPlayer = playerIndex;
		SelectThisPlayer();
	}
	
}
