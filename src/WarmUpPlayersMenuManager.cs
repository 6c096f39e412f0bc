/*
 * Runs the pre-fight entrance sequence. Awake shows a banner, plays a random entrance clip and
 * starts recording. Start fills the names, flags and avatars, caches the player objects, and
 * switches to the entrance players. Timed Invokes focus the enemy after 23 seconds and call
 * startGame after another 23, unless the start button skips ahead. startGame restores the main
 * players and starts the AI; two seconds later DestroySelf rings the bell, re-enables the
 * joystick, notifies the LevelManager and removes the menu.
 */
using UnityEngine;

public class WarmUpPlayersMenuManager : MonoBehaviour {

	public UILabel OwnPlayerName;
	public UILabel OpponentName;
	public UISprite OwnPlayerFlag, OpponentFlag;
	public GameObject OwnPlayerContainer, OpponentContainer;
	public GameObject fightLabel;
	public UISprite[] playerAvatars, enemyAvatars;
	public GameObject startButton;
	GameObject ownPlayer;
	GameObject ownEntrancePlayer;
	GameObject enemyPlayer;
	GameObject enemyEntrancePlayer, MainPlayers, EntrancePlayers;
	public AudioClip[] entranceClips;
	GameObject joyStick;

	void Awake ()
	{
		if(AdConstants.shouldDisplayAds())
		{
			GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ShowBannerAd();
		}
		fightLabel.SetActive (false);
		Play_EntranceAudios ();
		LevelManager.cameraState = LevelManager.GameCameraState.PLAYING;
		GameConstants.startRecording();
	}

	void Start ()
	{
		Time.timeScale = 1;
		for(int i = 0; i < GameConstants.TotalPlayers; i++){
			playerAvatars[i].spriteName ="w_"+ GameConstants.GetSelectedPlayer (i);
			// Enemy sprite names are offset by one, so selected enemy 0 uses "w_1", while player
			// indices are used as they are.
			enemyAvatars[i].spriteName ="w_"+ (GameConstants.GetSelectedEnemy (i) + 1);
		}
		if(GameConstants.getPlayerName()=="Name"){
			OwnPlayerName.text = "You";
		}else{
			OwnPlayerName.text = GameConstants.getPlayerName();
		}
		OpponentName.text = ControllerScript.getPlayerNameInt(ControllerScript.team2);
		// The opponent's name doubles as its localization key.
		OpponentName.GetComponent<UILocalize>().key = OpponentName.text;
		Localization.LoadAndSelect(Localization.language);
		OwnPlayerFlag.spriteName = ControllerScript.getTeamNameInt(GameConstants.mySelectedTeam);
		OpponentFlag.spriteName = ControllerScript.getTeamNameInt(ControllerScript.team2);
		MainPlayers = LevelManager.instance.playerManager;
		EntrancePlayers = GameObject.FindGameObjectWithTag("EntrancePlayers");
		// FindGameObjectWithTag only finds active objects, so the main players are enabled just
		// long enough to cache the two players and are then hidden again.
		MainPlayers.SetActive (true);
		EntrancePlayers.SetActive (false);
		ownPlayer = GameObject.FindGameObjectWithTag ("MyPlayer");
		enemyPlayer = GameObject.FindGameObjectWithTag ("OponentTeam");
		MainPlayers.SetActive (false);
		EntrancePlayers.SetActive (true);
		joyStick = GameObject.FindGameObjectWithTag("Joystick");
		joyStick.SetActive(false);

		if(!ownPlayer){
			Debug.LogError ("No own player found");
			ownPlayer = GameObject.FindGameObjectWithTag ("MyPlayer");
		}

		enemyPlayer.SetActive (false);
		OpponentContainer.SetActive (false);
		// The entrance camera changes its distance 10 seconds into the own-player showcase.
		EntranceCamera.instance.Invoke("ChangeTheDistance",10);
		Invoke ("focusEnemyPlayer", 23f);
	}

	public void Play_EntranceAudios ()
	{
		// The clip is assigned even when sound is off and only played when it is on. The exclusive
		// upper bound lets every clip be chosen.
		GetComponent<AudioSource> ().clip = entranceClips[Random.Range(0,entranceClips.Length)];
		if(ControllerScript.isSoundOn ())
		{
			GetComponent<AudioSource> ().Play ();
		}
	}
	
	void focusEnemyPlayer ()
	{
		// This stops the camera's distance change before switching the showcase to the enemy.
		EntranceCamera.instance.changeDistance = false;
		if(EntranceMover.instance!=null){
			EntranceMover.instance.AnimateEnemy ();
		}
		OpponentContainer.SetActive (true);
		OwnPlayerContainer.SetActive (false);
		enemyPlayer.SetActive(true);
		ownPlayer.SetActive(false);
		LevelManager.cameraState = LevelManager.GameCameraState.ENEMY_FOCUS;
		if (EntranceCamera.instance){
			EntranceCamera.instance.Invoke("ChangeTheDistance",10);
		}
		Invoke ("startGame", 23f);
	}

	void startGame ()
	{
		if(AdConstants.shouldBannerShowInMatch==1 && AdConstants.shouldDisplayAds())
		{
			GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().HideBannerAd();
		}
		OpponentContainer.SetActive (false);
		OwnPlayerContainer.SetActive (false);
		// The entrance players are destroyed here, so the sequence cannot return to them.
		Destroy (EntrancePlayers);
		MainPlayers.SetActive (true);
		ownPlayer.SetActive (true);
		enemyPlayer.SetActive (true);
		CameraScript.isGameStarted = true;
		GameConstants.isGameStarted = true;
		// The AI can hit only after a 4-second delay.
		AiScript.instance.Invoke ("enableHit", 4);
		GameObject ui = GameObject.FindGameObjectWithTag("UI");
		if (ui != null)
		{
			AdConstants.currentState =  AdConstants.States.OnPlaying;
			ui.GetComponent<AdController>().ChangeState();
		}
		fightLabel.SetActive (true);
		iTween.ScaleFrom (fightLabel, iTween.Hash ("x", 0, "y", 0, "z", 0, "Time", 1));
		startButton.SetActive (false);
		LevelManager.cameraState = LevelManager.GameCameraState.PLAYING;
		playerCombat.playerCurrentState = playerCombat.playerState.idle;
		enemyPlayer.GetComponent<AiAnimation> ().stopAnimation ("entry");
		ownPlayer.GetComponent<playerAnimation> ().stopAnimation ("entry");
		AiScript.instance.GameStarted ();

		Invoke ("DestroySelf", 2);
	}

	void DestroySelf ()
	{
		SoundEffectManager.instance.playBellSoundClip ();
		enemyPlayer.SetActive (true);
		ownPlayer.SetActive (true);
		joyStick.SetActive(true);
		// The LevelManager is notified only if an object with that tag exists.
		if(GameObject.FindGameObjectWithTag ("LevelManager")){
			GameObject.FindGameObjectWithTag("LevelManager").SendMessage ("startGame");
		}
		GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().HideBannerAd();
		Destroy (gameObject.transform.root.gameObject);
	}

	void Update ()
	{
	
	}

	public void startMatchButtonClicked()
	{
		GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().HideBannerAd();
		// Both players are reactivated first because the sequence may have hidden one of them.
		ownPlayer.SetActive (true);
		enemyPlayer.SetActive (true);
		startGame ();
	}
	
	void OnDestroy()
	{
		// The banner is hidden whenever the menu goes away, and a missing UI object is skipped.
		GameObject ui = GameObject.FindGameObjectWithTag("UI");
		if (ui != null)
		{
			ui.GetComponent<AdController>().HideBannerAd();
		}
	}
}
