/*
 * Runs the player detail panel of the line-up screen. SetupValues reads the player at
 * SubstitutePlayersList.subPlayerClicked from PlayerLineUpManager and fills the labels and
 * sliders, and sets the upgrade and pointer toggles. substitutePlayer and upgradePack change
 * ManagerConstants.teamPlayerList and save it. They then start coroutines that refresh both lists
 * after short delays. These methods need PlayerLineUpManager and SubstitutePlayersList on the same
 * object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PlayerSkillsManager : MonoBehaviour {

	public GameObject subPlayers, lockButton, buyButton, upgradeButton, pointer;
	public UILabel price;
	private GameObject logo;
	public UISlider defense, Quickness, Stamina, strength;
	private Vector3 pos;

	/// <summary>
	/// Scratch list for one swap; it is cleared after each use, so it holds at most one item
	/// between calls.
	/// </summary>
	ArrayList swapBuffer = new ArrayList ();

	public void SetupValues(){
		buyButton.SetActive (true);
		int playerClicked = SubstitutePlayersList.subPlayerClicked;
		TeamManagement tempPlayer = (TeamManagement) GetComponent<PlayerLineUpManager> ().manager1.listPlayers [playerClicked];
		UILabel[]  labelPlayer = this.subPlayers.GetComponentsInChildren<UILabel> ();
		// A sprite name is "w_" plus the shirt number plus one, so shirt 7 shows sprite w_8.
		this.subPlayers.GetComponentInChildren<UITexture> ().transform.GetChild (0).GetComponent<UISprite> ().spriteName = "w_" + (int.Parse (tempPlayer.ShirtNumber) + 1);
		logo = this.subPlayers.GetComponentInChildren<UITexture> ().transform.GetChild (0).GetComponent<UISprite> ().gameObject;
		// The average of the four stats is scaled to 0–1; stats of 80, 60, 70 and 90 average 75
		// and give a fill of 0.75.
		this.subPlayers.transform.GetChild (7).GetComponent<UISprite> ().fillAmount = (tempPlayer.Defense+tempPlayer.Quickness+tempPlayer.Stamina+tempPlayer.Strength)/4/100;
		labelPlayer [0].text = tempPlayer.ShirtNumber.ToString();		
		labelPlayer [1].text = tempPlayer.PlayerName.ToString();
		labelPlayer [2].text = ((tempPlayer.Defense + tempPlayer.Quickness + tempPlayer.Stamina + tempPlayer.Strength) / 4).ToString ("f0") + "%";
		labelPlayer [3].text = string.Empty;
		// The upgrade button hides only when all four stats are at least 90.
		if (tempPlayer.Defense >= 90 && tempPlayer.Quickness >= 90 && tempPlayer.Stamina >= 90 && tempPlayer.Strength >= 90)
			upgradeButton.SetActive (false);
		else
			upgradeButton.SetActive (true);

		defense.value = tempPlayer.Defense/100;
		Quickness.value = tempPlayer.Quickness / 100;
		Stamina.value = tempPlayer.Stamina / 100;
		strength.value = tempPlayer.Strength / 100;
		// The pointer shows when the slider average is below 0.6, meaning an average stat under
		// 60.
		if ((defense.value + Quickness.value+ Stamina.value+strength.value)/4<0.6f) {
			pointer.SetActive (true);
		}
		else
			pointer.SetActive (false);

	

	}

	public void substitutePlayer(){
		BackgroundMusicController.instance.playButtonClickSound ();
		// Swaps the line-up slot being replaced with the clicked substitute in the shared list
		// before the list is saved.
		SwapPlayers (ManagerConstants.teamPlayerList, PlayerLineUpManager.playerToSubstitute, SubstitutePlayersList.subPlayerClicked);
		PlayerListStorage.plistSave (ManagerConstants.teamPlayerList);
		StartCoroutine (callMainLineUp ()); 
	}

	IEnumerator callMainLineUp(){
		// The refreshes run in order: the line-up first, then the bench 0.1 s later, and then the
		// panels switch back to the line-up view.
		yield return new WaitForSeconds (0.7f);
		GetComponent<PlayerLineUpManager> ().OnGameRefresh ();
		yield return new WaitForSeconds (0.1f);
		GetComponent<SubstitutePlayersList> ().OnGameRefresh ();
		GetComponent<PlayerLineUpManager> ().PlayerSkillManager.SetActive (false);
		GetComponent<PlayerLineUpManager> ().lineUpManager.SetActive (true);
		if(GetComponent<PlayerLineUpManager> ().menuPlayer != null)
			GetComponent<PlayerLineUpManager> ().menuPlayer.SetActive (true);

		GameConstants.SetSelectedPlayer (GameConstants.CurrentSelectedPlayer, GameConstants.SubstitutedPlayer);

		// When a menu player spawner exists, its player objects are destroyed and its list is
		// emptied. One player per TotalPlayers slot is then spawned again with the selection just
		// stored.
		if (PlayerInstantiationScript.Share) {
			for (int i = 0; i < PlayerInstantiationScript.Share.Players.Count; i++) {
				Debug.Log ("Player[" + i + "]" + PlayerInstantiationScript.Share.Players [i].gameObject.name);
				Destroy (PlayerInstantiationScript.Share.Players [i].gameObject);
			}
			for (int i = 0; i < GameConstants.TotalPlayers; i++) {
				PlayerInstantiationScript.Share.Players.Clear ();
			}
			for (int i = 0; i <GameConstants.TotalPlayers; i++) {
				PlayerInstantiationScript.Share.InstantiateMenuPlayers (PlayerInstantiationScript.Share.myPlayers_Transfrom [i], GameConstants.GetSelectedPlayer (i));
			}
		}
		yield return new WaitForSeconds (0.1f);
		showAlertBox ();
	}

	/// <summary>
	/// Swaps items i and j in place through swapBuffer and returns the same list; when i equals j
	/// the list is unchanged.
	/// </summary>
	ArrayList SwapPlayers(ArrayList names, int i, int j)
	{
		swapBuffer.Add (names [i]);
		names [i] = names [j];
		names [j] = swapBuffer [0];
		swapBuffer.Clear();	
		return names;
	} 

	public void unlockPlayerNow(){
		// Buying works only with enough coins; otherwise the shortfall is stored in neededCoins
		// before the insufficient-funds dialog loads.
		if ((ManagerConstants.getCoins()) >= ManagerConstants.PlayerPrice [SubstitutePlayersList.subPlayerClicked]) {
			ManagerConstants.unlockItem ("Players" + SubstitutePlayersList.subPlayerClicked);
			ManagerConstants.updateCoins (ManagerConstants.getCoins() - ManagerConstants.PlayerPrice [SubstitutePlayersList.subPlayerClicked]);
			lockButton.SetActive (false);
			buyButton.SetActive (true);
		} else {
			ManagerConstants.neededCoins = ManagerConstants.PlayerPrice [SubstitutePlayersList.subPlayerClicked] - ManagerConstants.getCoins();
			BackgroundMusicController.instance.playButtonClickSound ();
			Instantiate (Resources.Load ("SubMenus/InsufficientAmoutDialog"));
		}
	}

	void showAlertBox(){
		GetComponent<PlayerLineUpManager> ().managerAdvice.text = "successfully changed";
		GetComponent<PlayerLineUpManager> ().TeamManager.SetActive (true);
	}
	public void upgradePack(){
		BackgroundMusicController.instance.playButtonClickSound ();
		float defense =0, Quickness =0, Stamina =0, strength =0, upgradeAmount;
		upgradeAmount = 2;
		TeamManagement tempPlayer = (TeamManagement) GetComponent<PlayerLineUpManager> ().manager1.listPlayers [SubstitutePlayersList.subPlayerClicked];
		// An upgrade costs 20 coins and adds 2 to each stat that is at most 90, so a stat of 90
		// becomes 92 and a stat of 91 stays as it is.
		if (ManagerConstants.getCoins () >= 20) {
			if (tempPlayer.Defense <= 90 || tempPlayer.Quickness <=90 || tempPlayer.Stamina <= 90 || tempPlayer.Strength <= 90) {
				ManagerConstants.updateCoins (ManagerConstants.getCoins () - 20);
				if (GameObject.FindGameObjectWithTag ("Header") != null) {
					GameObject.FindGameObjectWithTag ("Header").GetComponent<HeaderMenuListener> ().updateCoins();
				}
				if (tempPlayer.Defense <= 90) {
					defense = tempPlayer.Defense + upgradeAmount;
				} else
					defense = tempPlayer.Defense;
				if (tempPlayer.Quickness <= 90) {
					Quickness = tempPlayer.Quickness + upgradeAmount;
				} else
					Quickness = tempPlayer.Quickness;
				if (tempPlayer.Stamina <= 90) {
					Stamina = tempPlayer.Stamina + upgradeAmount;
				} else
					Stamina = tempPlayer.Stamina;
				if (tempPlayer.Strength <= 90) {
					strength = tempPlayer.Strength + upgradeAmount;
				} else
					strength = tempPlayer.Strength;

				// The player is replaced rather than edited: the new instance takes the same list
				// slot through RemoveAt and Insert, and then the list is saved.
				tempPlayer = new TeamManagement (tempPlayer.ShirtNumber, tempPlayer.PlayerName, defense, Quickness, Stamina, strength);

				defense = 0;
				Quickness = 0;
				Stamina = 0;
				strength = 0;
				ManagerConstants.teamPlayerList.RemoveAt (SubstitutePlayersList.subPlayerClicked);
				ManagerConstants.teamPlayerList.Insert (SubstitutePlayersList.subPlayerClicked,tempPlayer);
				PlayerListStorage.plistSave (ManagerConstants.teamPlayerList);
				StartCoroutine (upgradedPlayerValues ());
			
				// SetupValues runs now and again after the delayed refresh, so the panel shows the
				// new stats at once and again after the lists rebuild.
				SetupValues ();
			}
		
		} else {
			Instantiate (Resources.Load ("SubMenus/InsufficientAmoutDialog"));
		}
	}

	IEnumerator upgradedPlayerValues(){
		yield return new WaitForSeconds (0.1f);
		GetComponent<PlayerLineUpManager> ().OnGameRefresh ();
		yield return new WaitForSeconds (0.1f);
		GetComponent<SubstitutePlayersList> ().OnGameRefresh ();
		yield return new WaitForSeconds (0.1f);
		SetupValues ();
	}
}
