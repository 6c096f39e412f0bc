/*
 * Spawns the player's own team from PrefabsContainer.Wrestlers by the selected players, one for
 * each team slot at that slot's place under this object; in the fight they are LevelManager's
 * Players, the first in the ring.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class PlayerInstantiationScript : MonoBehaviour {

	public static PlayerInstantiationScript Share;

	[Serializable]
	public class PlayersTransform
	{
		public Vector3 position;
		public Vector3 rotation;
		public Vector3 scale = Vector3.one;
	}

	public List<PlayersTransform> myPlayers_Transfrom = new List<PlayersTransform>();
	public List<GameObject> Players = new List<GameObject>();
	// the team waiting at the ring side, not the one that fights
	public bool bench;

	void Awake () {
		Share = this;
		for (int i = 0; i < GameConstants.TotalPlayers; i++) {
			InstantiateMenuPlayers (myPlayers_Transfrom [i], GameConstants.GetSelectedPlayer (i));
		}
		// in the fight the first of the team is in the ring, the others wait
		if (LevelManager.hasInstance && bench) {
			LevelManager.instance.Player_Substitutes = Players;
		} else if (LevelManager.hasInstance) {
			LevelManager.instance.Players = Players;
			for (int j = 1; j < Players.Count; j++) {
				Players [j].SetActive (false);
			}
		}
	}

	// player: the 1-based player number
	public void InstantiateMenuPlayers (PlayersTransform tPlayer, int player) {
		GameObject go = Instantiate (PrefabsContainer.instance.Wrestlers [player - 1]);
		go.transform.parent = gameObject.transform;
		go.transform.localPosition = tPlayer.position;
		go.transform.localEulerAngles = tPlayer.rotation;
		go.transform.localScale = tPlayer.scale;
		Players.Add (go);
	}
}
