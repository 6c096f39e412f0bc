/*
 * Runs the menu header bar. It shows the coin count, player name and two player faces (sprite
 * names prefixed "w_"), and handles the header buttons. Settings and profile open prefabs from
 * PrefabsContainer, home reloads the main menu scene, and rewarded video and more games switch the
 * state of the AdController on the object tagged "UI". The enable and disable methods toggle a
 * button's BoxCollider, which controls whether it can be clicked, and set its colour to white or
 * grey to match.
 */
using UnityEngine;

public class HeaderMenuListener : MonoBehaviour{
	public UILabel coinsLabel;
	public UILabel playerName;
	public UISprite flag;
	public GameObject homeButton;
	public GameObject settingButon;
	public UISprite ownFace1;
	public UISprite ownFace2;

	void Start(){
		// The saved team is loaded first so that ControllerScript.team1 gets the current
		// selection, not a stale one.
		GameConstants.loadMySelectedTeam ();
		ControllerScript.team1 = GameConstants.mySelectedTeam;
		updateCoins ();
		coinsLabel.text = "" + GameConstants.getCoins ();
		playerName.text="" + GameConstants.getPlayerName();
		ownFace1.spriteName="w_"+GameConstants.GetSelectedPlayer();
		ownFace2.spriteName="w_"+GameConstants.GetSecondaryPlayer();
	}
	
	public void SubmitMyName() {
		// name here is the component's name, which is the GameObject's name, so the object is
		// renamed to the typed text and the text is also saved under "playerName".
		name = playerName.text;
		PlayerPrefs.SetString("playerName", name);
	}
	
	
	
	public void changeMyName(){}
	
	public void updateCoins(){
		// The label scales up from zero, then a second tween scales it to 1 after a one-second
		// delay. Both ignore time scale so they still play while the game is paused.
		iTween.ScaleFrom (coinsLabel.gameObject, iTween.Hash ("x", 0f, "y", 0f, "z", 0, "Time", 0.6f, "ignoretimescale", true, "EaseType", "easeOutBounce"));
		iTween.ScaleTo(coinsLabel.gameObject, iTween.Hash("x", 1, "y", 1,"z",1, "Time",0.6f,"ignoretimescale",true,"EaseType","easeOutBounce","delay",1));
		coinsLabel.text=""+GameConstants.getCoins();
		playerName.text = GameConstants.getPlayerName ();
		ownFace1.spriteName = "w_" + GameConstants.GetSelectedPlayer ();
		ownFace2.spriteName="w_"+GameConstants.GetSecondaryPlayer();
	}
	
	public void settingsButtonClicked(){
		Instantiate(PrefabsContainer.instance.SettingsMenu);
	}
	
	public void addCoinsButtonClicked(){
	}
	
	public void showRewardedVideo()
	{
		// If no object tagged "UI" exists, the request is dropped without any message.
		GameObject adControllerObject = GameObject.FindGameObjectWithTag ("UI");
		if(adControllerObject!=null)
		{
			AdConstants.currentState = AdConstants.States.OnRewarded;
			adControllerObject.GetComponent<AdController>().ChangeState();
		}
	}
	
	
	public void updateProfileButtonClicked(){
		Instantiate(PrefabsContainer.instance.PlayerProfileMenu);
	}
	
	public void homeButtonClicked(){
		// Clicks are ignored on MAIN_MENU and PLAYER_POSTCUSTOM_MENU, so the main menu scene is
		// not reloaded from itself.
		if(MenuManager.state != MenuManager.MenuState.MAIN_MENU && MenuManager.state != MenuManager.MenuState.PLAYER_POSTCUSTOM_MENU){
			MenuManager.state = MenuManager.MenuState.MAIN_MENU;
			ControllerScript.LoadMainMenuScene();
		}
	}
	
	public void enableHomeButton(){
		homeButton.GetComponent<BoxCollider> ().enabled = true;
		homeButton.GetComponent<UIButton> ().defaultColor = Color.white;
	}
	public void disableHomeButton(){
		homeButton.GetComponent<BoxCollider> ().enabled = false;
		homeButton.GetComponent<UIButton> ().defaultColor = Color.grey;
	}
	public void enableSettingButton(){
		settingButon.GetComponent<BoxCollider> ().enabled = true;
		// Disabling the TweenRotation also stops the settings icon from spinning while the button
		// is off.
		settingButon.GetComponent<TweenRotation> ().enabled = true;
		settingButon.GetComponent<UIButton> ().defaultColor = Color.white;
	}
	public void disableSettingButton(){
		settingButon.GetComponent<BoxCollider> ().enabled = false;
		settingButon.GetComponent<TweenRotation> ().enabled = false;
		settingButon.GetComponent<UIButton> ().defaultColor = Color.grey;
	}
	
	public void moreGamesButtonClicked(){
		GameObject adControllerObject = GameObject.FindGameObjectWithTag ("UI");
		if(adControllerObject!=null)
		{
			AdConstants.currentState = AdConstants.States.OnMoreGames;
			adControllerObject.GetComponent<AdController>().ChangeState();
		}
	}
}
