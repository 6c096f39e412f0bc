using UnityEngine;
using System;

/// <summary>
/// Main menu listener.
/// This will handle events in main menu like
/// start button, sound on/off button,
/// edit player button, ad button
/// </summary>
public class MainMenuListener : MonoBehaviour
{
	//ui buttons, shown main menu.
	public GameObject soundButton;
    public GameObject careerButton;
	public GameObject playButton;
	public GameObject rateUsButton;
    public GameObject moreButton;
	public GameObject playerButtons;
	private bool hasClicked;

    
    public GameConstants.EntranceModes eMode;

    public void SaveTestMode()
    {
        GameConstants.entranceMode = eMode;
    }


	void Awake(){
		MenuManager.state = MenuManager.MenuState.MAIN_MENU;
		PrefabsContainer.instance.instantiateMenuPlayers ();
		if (!GameConstants.IsPlayerUnlocked (GameConstants.GetSelectedPlayer ()))
			GameConstants.SetSelectedPlayer (1);
	}

	/// <summary>
	/// Turns on and of the sound.
	/// </summary>
	public void gameSoundOnOff()
	{
		if(soundButton.GetComponent<UISprite>().spriteName == "Btn_ON") {
			soundButton.GetComponent<UISprite>().spriteName = "Btn_OFF";
			soundButton.GetComponent<UIButton>().normalSprite = "Btn_OFF";
			ControllerScript.toggleSoundOnOff(false);
		}
		else {
			soundButton.GetComponent<UISprite>().spriteName = "Btn_ON";
			soundButton.GetComponent<UIButton>().normalSprite = "Btn_ON";
			ControllerScript.toggleSoundOnOff(true);
		}
	}

	/// <summary>
	/// Start this instance.
	/// sets the states of sounds and the ads
	/// </summary>
	void Start ()
	{
		Time.timeScale = 1;
		if (ControllerScript.isSoundOn ()) {
			soundButton.GetComponent<UISprite>().spriteName = "Btn_ON";
			soundButton.GetComponent<UIButton>().normalSprite = "Btn_ON";
		}
		else {
			soundButton.GetComponent<UISprite>().spriteName = "Btn_OFF";
			soundButton.GetComponent<UIButton>().normalSprite = "Btn_OFF";
		}
		BackgroundMusicController.instance.play();
		MenuManager.state = MenuManager.MenuState.MAIN_MENU;
		MenuManager.subState = MenuManager.SubMenuState.MAIN_MENU;

		//see if the previous player was selected and if so then select him
		GameConstants.loadMySelectedTeam ();
		ControllerScript.team1 = GameConstants.mySelectedTeam;
		GameObject ui = GameObject.FindGameObjectWithTag ("UI");
		if (ui != null) {
			if (AdConstants.isfirstTime) {
				AdConstants.isfirstTime = false;
				AdConstants.currentState = AdConstants.States.OnBecomeActive;
				ui.GetComponent<AdController>().ChangeState();
			} else {
				AdConstants.currentState = AdConstants.States.OnMainMenu;
				ui.GetComponent<AdController>().ChangeState();
			}
		}
		if (AdConstants.shouldDisplayAds ()) {
			ui.GetComponent<AdController>().ShowBannerAd();
		}
	}

	void Update(){
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.Quit();
		}
	}
	/// <summary>
	/// Exits the game.
	/// </summary>
	public void exitButton()
	{
		Application.Quit();
	}




    /// <summary>
    /// Clears all player preference.
    /// </summary>
	public void ClearAllPlayerPreference()
	{
		PlayerPrefs.DeleteAll ();
		GameConstants.updateCoins (500);
	}

    public void AdsCoins()
    {
        GameConstants.updateCoins(GameConstants.getCoins() + 100);
    }

	/// <summary>
	/// Edits the player button clicked.
	/// Opens the player line up menu and destroys the main menu.
	/// </summary>
	public void EditPlayerButtonClicked()
	{
		ManagerConstants.managerAdvice = "You can change players to build stronger team";
		Instantiate(PrefabsContainer.instance.PlayerLineUpMenu);
		Destroy(transform.root.gameObject);
	}


	public void settingsButtonClicked()
	{
		Instantiate(PrefabsContainer.instance.SettingsMenu);
	}

	/// <summary>
	/// Levels the button clicked.
	/// this will hide this menu and show the level manu
	/// </summary>
	public void LevelsButtonClicked()
	{
		BackgroundMusicController.instance.playButtonClickSound();
		if(!hasClicked)
		{
			careerButton.AddComponent<Rigidbody>();
			playerButtons.AddComponent<Rigidbody>();
            moreButton.AddComponent<Rigidbody>();
			rateUsButton.AddComponent<Rigidbody>();
			hasClicked = true;
		}



		careerButton.GetComponent<Rigidbody>().AddForce(this.transform.up * 120);
		playerButtons.GetComponent<Rigidbody>().AddForce(this.transform.up * 110);
        moreButton.GetComponent<Rigidbody>().AddForce(this.transform.up * 130);
		rateUsButton.GetComponent<Rigidbody>().AddForce(this.transform.up * 150);
        
		Invoke("playNowClicked",1.5f);
	}

	/// <summary>
	/// Plays the now button cliecked. and instantiates the play now menu and destroys the main menu
	/// </summary>
	public void playNowClicked()
	{
		Instantiate(PrefabsContainer.instance.EpisodeMenu);
		Destroy(transform.root.gameObject);
	}

	/// <summary>
	/// Clashes the mode button clicked. instantiates the clash mode menu
	/// </summary>
	public void clashModeButtonClicked()
	{
		BackgroundMusicController.instance.playButtonClickSound();
		GameConstants.mode = GameConstants.GameMode.CLASHMODE;
		MenuManager.state = MenuManager.MenuState.CLASH_MENU;
		Instantiate(PrefabsContainer.instance.clashModeMenu);
		Destroy(transform.root.gameObject);
	}

	/// <summary>
	/// Career button clicked. instantiates the career menu of the knockout tournament and the world cup
	/// </summary>
	public void careerButtonClicked()
	{
		BackgroundMusicController.instance.playButtonClickSound();
		MenuManager.state = MenuManager.MenuState.CAREER_MENU;
		Instantiate(Resources.Load("Menus/CareerMenu"));
		Destroy(transform.root.gameObject);
	}

	/// <summary>
	/// Mores the games button clicked.
	/// Shows ad.
	/// </summary>
	public void moreGamesButtonClicked()
	{
		BackgroundMusicController.instance.playButtonClickSound();
		Debug.Log("moreGamesButtonClicked");
		GameObject ui = GameObject.FindGameObjectWithTag("UI");
		if (ui != null) {
			AdConstants.currentState = AdConstants.States.OnMoreGames;
			ui.GetComponent<AdController>().ChangeState();
		}
	}


	public void openYoutubeChannel()
	{
		BackgroundMusicController.instance.playButtonClickSound();
		Application.OpenURL ("https://www.youtube.com/channel/SAMPLE_CHANNEL_ID");
	}

	public void showRewardedVideo(){
		BackgroundMusicController.instance.playButtonClickSound();

		GameObject ui = GameObject.FindGameObjectWithTag("UI");
		if (ui != null) {
			AdConstants.currentState = AdConstants.States.OnRewarded;
			ui.GetComponent<AdController>().ChangeState();
		}
	}

	public void RateUsButtonClicked()
	{
		BackgroundMusicController.instance.playButtonClickSound();
		Application.OpenURL ("https://play.google.com/store/apps/details?id=" + AdConstants.packageName);
	}


	/// <summary>
	/// Checks the package app is present.
	/// </summary>
	/// <returns><c>true</c>, if package app is present was checkPackageAppIsPresent<c>false</c> otherwise.</returns>
	/// <param name="package">Package.</param>
	static bool checkPackageAppIsPresent(string package){
		#if UNITY_ANDROID && !UNITY_EDITOR
		AndroidJavaClass jcPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject joActivity = jcPlayer.GetStatic<AndroidJavaObject>("currentActivity");
		
		AndroidJavaObject joPackageManager = joActivity.Call<AndroidJavaObject>("getPackageManager");
		AndroidJavaObject joPackages = joPackageManager.Call<AndroidJavaObject> ("getInstalledPackages", 0);
		int iCount =  joPackages.Call<int> ("size");
		for (int i = 0; i < iCount; ++i) {
			AndroidJavaObject joPackageInfo = joPackages.Call<AndroidJavaObject> ("get",i);
			string PackageString = joPackageInfo.Get<string>("packageName");
			if(PackageString.CompareTo(package) == 0){
				return true;
			}
		}
		#endif
		
		return false;
	}
	
	
	/// <summary>
	/// Opens the facebook page.
	/// </summary>
	public static void OpenFacebookPage() {
		if (checkPackageAppIsPresent("com.facebook.katana")) {
			Application.OpenURL("fb://profile/000000000000000");
		} else {
			Application.OpenURL("https://www.facebook.com/samplegames/");
		}
	}
}
