/*
 * The scene object that holds the prefabs the menus and the fight instantiate, set in the scene,
 * and reached from everywhere through the static instance. instantiateMenuPlayers puts the selected
 * wrestlers on the menu stage.
 */
using UnityEngine;

public class PrefabsContainer : MonoBehaviour {

	public static PrefabsContainer instance;

	public GameObject MainMenuPrefab;
	public GameObject BuildTeamMenu;
	public GameObject PlayerLineUpMenu;
	public GameObject PlayerProfileMenu;
	public GameObject SettingsMenu;
	public GameObject EpisodeMenu;
	public GameObject mapMenu;
	public GameObject clashModeMenu;
	public GameObject VersusMenuPrefab;
	public GameObject PlayerGymMenu;
	public GameObject PlayerSelectionMenuPrefab;
	public GameObject LoadingMenu;
	public GameObject AlertDialogue;
	public GameObject InsufficientAmountDialogue;
	public GameObject QuickMatchEndMenuManager;
	public GameObject PauseMenu;
	public GameObject RateUsDialogue;
	public GameObject Player_MenuPrefab;
	public GameObject Sec_Player_MenuPrefab;
	public GameObject ParentBoxerPrefab;
	public GameObject[] mainPlayerPrefab;
	// the wrestlers, by player number - 1
	public GameObject[] Wrestlers;
	public Sprite[] playerAvatars;

	// where the team's wrestlers stand on the menu stage, slot by slot
	public Vector3[] menuPlayerPositions = new Vector3[] { new Vector3 (-1.2f, -0.3f, 0f), new Vector3 (1.2f, -0.3f, 0f) };

	void Awake () {
		instance = this;
	}

	public void instantiateMenuPlayers () {
		foreach (GameObject old in GameObject.FindGameObjectsWithTag ("MenuPlayer")) {
			Destroy (old);
		}
		for (int i = 0; i < GameConstants.TotalPlayers; i++) {
			GameObject menuPlayer = Instantiate (Wrestlers [GameConstants.GetSelectedPlayer (i) - 1]);
			menuPlayer.GetComponent<Animator> ().runtimeAnimatorController = Resources.Load ("MenuAnimationController") as RuntimeAnimatorController;
			menuPlayer.transform.position = menuPlayerPositions [i];
			menuPlayer.tag = "MenuPlayer";
		}
	}
}
