/*
 * On start, shows one of three mode panels to match GameConstants.mode and hides the other two;
 * for any other mode, all three keep the active state they had in the scene.
 */
using UnityEngine;

public class ModeSelection : MonoBehaviour {
	public GameObject quickMode, tournamentMode, worldCupMode;
	// Use this for initialization
	void Start () {
		if (GameConstants.mode == GameConstants.GameMode.MAP_MATCH) {
			tournamentMode.SetActive (false);
			quickMode.SetActive (true);
			worldCupMode.SetActive (false);
		} else if (GameConstants.mode == GameConstants.GameMode.SUDDEN_DEATH) {
			tournamentMode.SetActive (true);
			quickMode.SetActive (false);
			worldCupMode.SetActive (false);
		} else if (GameConstants.mode == GameConstants.GameMode.WORLDCUP) {
			worldCupMode.SetActive (true);
			quickMode.SetActive (false);
			tournamentMode.SetActive (false);
		}
	}

	// Update is called once per frame
	void Update () {
	
	}
}
