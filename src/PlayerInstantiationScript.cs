/*
 * Spawns the player's own team from PrefabsContainer.Wrestlers by the selected players, one for
 * each team slot at that slot's place under this object.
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

	void Awake () {
		Share = this;
		for (int i = 0; i < GameConstants.TotalPlayers; i++) {
			InstantiateMenuPlayers (myPlayers_Transfrom [i], GameConstants.GetSelectedPlayer (i));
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
