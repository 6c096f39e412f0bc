/*
 * Manages the substitute bench of the line-up screen. OnGameRefresh reloads the team through
 * PlayerLineUpManager and fills each bench slot. selectedSubPlayer stores the clicked player in
 * the static subPlayerClicked, which PlayerSkillsManager reads. stepUp and stepDown flip between
 * two pages of five lockable players, and BuyButtonClicked spends coins to unlock the player of
 * the last lock clicked.
 */
using UnityEngine;

public class SubstitutePlayersList : MonoBehaviour {

	public GameObject[] subPlayers;
	public GameObject step1,step2, step3, step1Locks, step2Locks, step3Locks, BuyDialogue;

	private GameObject tempClickedLock;
	/// <summary>
	/// Set from the clicked object's name, so bench object names must parse as integers that index
	/// listPlayers.
	/// </summary>
	public static int subPlayerClicked;

	void Start () {
		BuyDialogue.SetActive (false);
		InitialiseLocks ();
		step1.SetActive (true);
		step2.SetActive (false);
		// Called from Start and also from PlayerSkillsManager coroutines after a swap or an
		// upgrade.
		OnGameRefresh ();
	}

	public void OnGameRefresh(){
		GetComponent<PlayerLineUpManager> ().teamLineUp ();
		GetComponent<PlayerLineUpManager> ().loadPlayerList ();
		for (int i = 0; i < subPlayers.Length; i++) {
			
			// Bench slot i shows list entry teamLimit + i, the entries after the starting line-up;
			// if teamLimit were 11, slot 0 would show entry 11.
			TeamManagement templayer = (TeamManagement)GetComponent<PlayerLineUpManager> ().manager1.listPlayers [i + GetComponent<PlayerLineUpManager> ().teamLimit];
			UILabel[] labelPlayer = subPlayers [i].GetComponentsInChildren<UILabel> ();
			subPlayers [i].GetComponentInChildren<UITexture> ().transform.GetChild (0).GetComponent<UISprite> ().spriteName = "w_" + (int.Parse (templayer.ShirtNumber) + 1);
			subPlayers [i].transform.GetChild (7).GetComponent<UISprite> ().fillAmount = (templayer.Defense + templayer.Quickness + templayer.Stamina + templayer.Strength) / 4 / 100;

			labelPlayer [0].text = templayer.ShirtNumber.ToString ();
			labelPlayer [1].text = templayer.PlayerName.ToString ();
			labelPlayer [2].text = ((templayer.Defense + templayer.Quickness + templayer.Stamina + templayer.Strength) / 4).ToString ("f0") + "%";
		}

	}
	void Update () {

	}

	public void selectedSubPlayer(GameObject playerName){
		BackgroundMusicController.instance.playButtonClickSound ();
		subPlayerClicked = int.Parse (playerName.name);
		GetComponent<PlayerLineUpManager> ().lineUpManager.SetActive (false);
		GetComponent<PlayerLineUpManager> ().PlayerSwapManager.SetActive (false);
		GetComponent<PlayerLineUpManager> ().PlayerSkillManager.SetActive (true);
		// SetupValues reads subPlayerClicked, so it must be set before this call.
		GetComponent<PlayerSkillsManager> ().SetupValues ();
		TeamManagement tempplayer = (TeamManagement) GetComponent<PlayerLineUpManager> ().manager1.listPlayers [subPlayerClicked];
		// SubstitutedPlayer stores the shirt number plus one, the same offset used for shirt
		// sprite names.
		GameConstants.SubstitutedPlayer = int.Parse (tempplayer.ShirtNumber) + 1;
	}

	/// <summary>
	/// With only two pages, stepping up and stepping down both switch to the other page and refresh
	/// its locks.
	/// </summary>
	public void stepUp(){
		BackgroundMusicController.instance.playButtonClickSound ();
		if (step1.activeInHierarchy) {
			step2.SetActive (true);
			step1.SetActive (false);
			step1Locks.SetActive (false);
			step2Locks.SetActive (true);
			ManageStepLocks (step2Locks, false);
		} else if (step2.activeInHierarchy) {
			step1.SetActive (true);
			step2.SetActive (false);
			step1Locks.SetActive (true);
			step2Locks.SetActive (false);
			ManageStepLocks (step1Locks, true);
		}
	}

	public void InitialiseLocks(){
		step1Locks.SetActive (true);
		step2Locks.SetActive (false);
		ManageStepLocks (step1Locks, true);
	}

	/// <summary>
	/// Page one covers player numbers 0–4 and page two covers 5–9; each of the page's first five
	/// children is a lock, shown only while its player is still locked.
	/// </summary>
	void ManageStepLocks(GameObject step, bool set1){
		int playerNumber;
		if (set1) {
			playerNumber = 0;
		} else
			playerNumber = 5;
		for (int i = 0; i < 5; i++) {
			if (GameConstants.IsPlayerUnlocked(playerNumber) == true) {
				step.transform.GetChild (i).transform.gameObject.SetActive (false);
			} else {
				step.transform.GetChild (i).transform.gameObject.SetActive (true);
			}
			playerNumber++;
		}

	}

	public void stepDown(){
		BackgroundMusicController.instance.playButtonClickSound ();
		if (step1.activeInHierarchy) {
			step2.SetActive (true);
			step1.SetActive (false);
			step1Locks.SetActive (false);
			step2Locks.SetActive (true);
			ManageStepLocks (step2Locks, false);
		} else if (step2.activeInHierarchy) {
			step1.SetActive (true);
			step2.SetActive (false);
			step1Locks.SetActive (true);
			step2Locks.SetActive (false);
			ManageStepLocks (step1Locks, true);
		}
	}

	public void LockClicked(GameObject lockOfPlayer){
		tempClickedLock = lockOfPlayer;
		BuyDialogue.SetActive (true);
	}

	public void BuyButtonClicked(){
		// Each unlock costs 200 coins. The lock object's name gives the player number, and numbers
		// below 5 refresh page one while the rest refresh page two.
		int playerPrice = 200;
		BuyDialogue.SetActive (false);
		if (GameConstants.getCoins() >= playerPrice) {
			int temp = GameConstants.getCoins();
			temp -= playerPrice;

			int playerNumber = int.Parse (tempClickedLock.name);
			GameConstants.updateCoins (temp);
			GameConstants.UnlockPlayer (playerNumber);
			if (playerNumber < 5) {
				ManageStepLocks (step1Locks, true);
			} else {
				ManageStepLocks (step2Locks, false);
			}
		} else {
			// With too few coins the shortfall is stored, so 150 coins leave neededCoins at 50,
			// and then the dialog appears.
			GameConstants.neededCoins = playerPrice - GameConstants.getCoins();
			Instantiate (PrefabsContainer.instance.InsufficientAmountDialogue);
		}
	}

	public void HideBuyDialogue(){
		BuyDialogue.SetActive (false);
	}
}
