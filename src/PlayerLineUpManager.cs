/*
 * The team line-up menu. The team's players come from ManagerConstants.teamPlayerList (saved by
 * PlayerListStorage; a first visit makes the squad); the first teamLimit of them are the line-up,
 * the rest the bench that SubstitutePlayersList shows. Tapping a line-up player picks the one to
 * swap out and opens the bench; PlayerSkillsManager swaps and upgrades.
 */
using UnityEngine;
using System.Collections;

public class PlayerLineUpManager : MonoBehaviour {

	public static int playerToSubstitute;

	public TeamManager manager1 = new TeamManager ();
	public int teamLimit = 2;
	public int squadSize = 10;
	public GameObject[] lineUpPlayers;
	public GameObject lineUpManager;
	public GameObject PlayerSwapManager;
	public GameObject PlayerSkillManager;
	public GameObject TeamManager;
	public GameObject menuPlayer;
	public UILabel managerAdvice;

	void Start () {
		managerAdvice.text = ManagerConstants.managerAdvice;
	}

	public void loadPlayerList () {
		PlayerListStorage.plistLoad ();
		if (ManagerConstants.teamPlayerList.Count < squadSize) {
			string[] names = ControllerScript.getArrayOfPlayerNames ();
			ManagerConstants.teamPlayerList = new ArrayList ();
			for (int i = 0; i < squadSize; i++) {
				float skill = 40 + 5 * (i % 5);
				ManagerConstants.teamPlayerList.Add (new TeamManagement ("" + i, names [i % names.Length], skill, skill + 5, skill, skill - 5));
			}
			PlayerListStorage.plistSave (ManagerConstants.teamPlayerList);
		}
		manager1 = new TeamManager ();
		manager1.initializedPlayers (ManagerConstants.teamPlayerList, 0, ManagerConstants.teamPlayerList.Count - 1);
	}

	// shows the line-up players: shirt number, name and mean skill
	public void teamLineUp () {
		if (manager1.listPlayers.Count == 0) {
			loadPlayerList ();
		}
		for (int i = 0; i < lineUpPlayers.Length && i < teamLimit; i++) {
			TeamManagement player = (TeamManagement)manager1.listPlayers [i];
			UILabel[] labels = lineUpPlayers [i].GetComponentsInChildren<UILabel> (true);
			if (labels.Length >= 3) {
				labels [0].text = player.ShirtNumber;
				labels [1].text = player.PlayerName;
				labels [2].text = ((player.Defense + player.Quickness + player.Stamina + player.Strength) / 4).ToString ("f0") + "%";
			}
		}
	}

	public void OnGameRefresh () {
		loadPlayerList ();
		teamLineUp ();
	}

	// a line-up player tapped: the one to swap out; the bench opens
	public void lineUpPlayerClicked (GameObject player) {
		BackgroundMusicController.instance.playButtonClickSound ();
		playerToSubstitute = int.Parse (player.name);
		GameConstants.CurrentSelectedPlayer = playerToSubstitute;
		lineUpManager.SetActive (false);
		PlayerSwapManager.SetActive (true);
	}

	public void backButtonClicked () {
		BackgroundMusicController.instance.playButtonClickSound ();
		if (PlayerSwapManager.activeSelf || PlayerSkillManager.activeSelf) {
			PlayerSwapManager.SetActive (false);
			PlayerSkillManager.SetActive (false);
			lineUpManager.SetActive (true);
		} else {
			Instantiate (PrefabsContainer.instance.MainMenuPrefab);
			Destroy (transform.root.gameObject);
		}
	}
}
