/*
 * Fills the knockout end-of-match screen from shared static game state, and unlocks progress when
 * the player wins a map match. Start runs first: it sets names, icons and the result text, does
 * any unlocking, and hides the continue button. Update then fills the ad bar from 0 to 1 over
 * about two seconds of scaled time. When the bar is full, it asks for a game-over ad once and
 * shows the continue button. Each button handler resets the time scale, then either reloads
 * gameplay or opens another end menu chosen by mode before destroying this menu's root.
 */
using UnityEngine;

/// <summary>
/// Kos the match end menu listener.
/// This will handle events on ui like
/// restart button, continue button, share button.
/// </summary>
public class KOMatchEndMenuListener : MonoBehaviour
{
	public UILabel ownTeamLabel;
	public UILabel otherTeamLabel;
	public UISprite ownTeamSprite;
	public UISprite otherTeamSprite;
	public UILabel results;
	public GameObject continueButton;
	/// <summary>
	/// Becomes true only on the frame the bar reaches 1. showGameOverAd resets it at once, and
	/// since the bar then stays at or above 1 it is never set again, so the ad is requested only
	/// once.
	/// </summary>
	private bool showAd=false;
	public UISlider adProgressBar;

    void Awake()
    {
		adProgressBar.value = 0;
    }






	private void showGameOverAd(){
		GameObject ui = GameObject.FindGameObjectWithTag ("UI");
		if (ui != null) {
			// The shared ad state is set before ChangeState is called. If no object is tagged
			// "UI", no ad is requested, but showAd is still reset.
			AdConstants.currentState = AdConstants.States.OnGameOver;
			ui.GetComponent<AdController>().ChangeState();
		}
		showAd = false;
	}
    void Update()
    {
        if (!showAd)
        {
            if(adProgressBar.value<1){
			// At 0.5 per second, a bar starting at 0 fills in about 2 seconds. Time.deltaTime is
			// scaled, so the bar stalls while Time.timeScale is 0.
			adProgressBar.value+=Time.deltaTime*0.5f;
			if(adProgressBar.value>=1)
				showAd =true;
            }
		}

		if (showAd)
        {
			showGameOverAd();
			continueButton.gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// Start this instance.
	/// Sets the team names, team icons and match results
	/// </summary>
	void Start()
    {
		print ("Winner is: " + GameConstants.winner);
		ownTeamLabel.text = GameConstants.getPlayerName();
		otherTeamLabel.text = ControllerScript.getPlayerNameInt(ControllerScript.team2);
		// The shown name itself becomes the localization key, and reloading the current language
		// applies it.
		otherTeamLabel.GetComponent<UILocalize> ().key = otherTeamLabel.text;
        Localization.LoadAndSelect(Localization.language);
        ownTeamSprite.spriteName = ControllerScript.getTeamNameInt(ControllerScript.team1);
		otherTeamSprite.spriteName = ControllerScript.getTeamNameInt (ControllerScript.team2);
		this.results.text = "result: " + LevelManager.instance.matchResults.ToLower();
		if (GameConstants.winner == GameConstants.Winner.PLAYER && GameConstants.mode == GameConstants.GameMode.MAP_MATCH) {
			// The unlock key for the next level is built from the episode and level, e.g. episode
			// 2, level 3 gives "2_Level_4".
			GameConstants.unlockItem (GameConstants.EpisodeNumber + "_Level_" + (GameConstants.MapLevelNo + 1));
			// The stored "Episode" value (default 1) advances only when the selected episode
			// equals it, so replaying an older episode does not advance it again. For example,
			// stored 2 with episode 2 selected stores 3 and unlocks "3_Level_1".
			if(GameConstants.MapLevelNo >=10) {
				Debug.Log("Episode Complete");
				int tempEpisode = PlayerPrefs.GetInt("Episode",1);
				if(GameConstants.SelectedEpisode ==tempEpisode ){
					tempEpisode += 1;
					PlayerPrefs.SetInt("Episode",tempEpisode);
					GameConstants.unlockItem(tempEpisode + "_Level_1");
				}
				
			}
		}
		// Stays hidden until Update has finished filling the ad bar.
		continueButton.gameObject.SetActive (false);

    }



	/// <summary>
	/// The button functions
	/// </summary>
	public void restartButtonClicked()
	{
		// Restores normal game speed in case the match left it paused or slowed before the scene
		// changes.
		Time.timeScale = 1;
		ControllerScript.LoadGamePlayScene();
	}

	public void tellFriendButtonClicked()
	{
	
	}

	public void QuitMatchButtonClicked()
	{
		Time.timeScale = 1;

		//load the proper end menu
		if(GameConstants.mode == GameConstants.GameMode.QUICK_MATCH || GameConstants.mode == GameConstants.GameMode.DAILY_CHALLENGE)
			Instantiate(PrefabsContainer.instance.QuickMatchEndMenuManager);
		else if(GameConstants.mode == GameConstants.GameMode.MAP_MATCH || GameConstants.mode == GameConstants.GameMode.CLASHMODE)
			Instantiate(PrefabsContainer.instance.QuickMatchEndMenuManager);
		else if(GameConstants.mode == GameConstants.GameMode.SUDDEN_DEATH)
			Instantiate(Resources.Load("SubMenus/KOMatchEndMenuManager"));
		else if(GameConstants.mode == GameConstants.GameMode.WORLDCUP)
			Instantiate(Resources.Load("SubMenus/WCMatchEndMenuManager"));


		// The mode is read above to pick the next menu before the shared values are cleared here.
		GameConstants.clearAllValues();
		// Destroys the whole root, so the entire menu prefab goes, not just this component.
		Destroy(transform.root.gameObject);
	}
}
