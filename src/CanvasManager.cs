/*
 * Drives the level-select canvas. It stops the slider animation shortly after start, and its
 * buttons either open a level or go back. Opening a level logs an analytics event, sets the player
 * count and replaces this whole menu with the versus menu.
 */
using UnityEngine;
using UnityEngine.Analytics;
using System.Collections.Generic;

public class CanvasManager : MonoBehaviour {

	public GameObject slider;
	public static int[] prim_Enemy = { 12, 12, 11, 10, 9, 8, 7, 6, 5, 4, 3, 2 };
	public static int[] sec_Enemy = { 4, 4, 6, 8, 1, 2, 5, 9, 3, 12, 11, 7 };
	/// <summary>
	/// Each row holds two 1-based avatar numbers for the level at that index; MapManager subtracts
	/// one from them when it picks a sprite.
	/// </summary>
	public static int[,] Enemies = {{12,4},{4,12},{11,4},{10,8},{9,1},{9,2},{7,5},{6,9},{5,3},{9,12},{3,11},{2,7}};

	void Start () {
		Invoke ("stopanimation", 0.4f);
	}

	void stopanimation(){
		slider.GetComponent<Animator> ().enabled = false;
	}

	void Update () {

	}

	public void OpenLevel(int no){

		GameConstants.MapLevelNo = no;
		if (GameConstants.MapLevelNo > 8)
			Analytics.CustomEvent ("LevelNumber",new Dictionary<string,object> {{"levelHigh",GameConstants.MapLevelNo}});
		else
			Analytics.CustomEvent ("LevelNumber",new Dictionary<string,object> {{"level",GameConstants.MapLevelNo}});
		BackgroundMusicController.instance.playButtonClickSound ();
		MenuManager.state = MenuManager.MenuState.VERSUS_MENU;
		// Level numbers are 1-based, so level 1 reads LevelPlayers[0].
		GameConstants.TotalPlayers = GameConstants.LevelPlayers [GameConstants.MapLevelNo - 1];
		Instantiate (PrefabsContainer.instance.VersusMenuPrefab);
		// Destroying the root removes the whole menu hierarchy after its replacement has been
		// created.
		Destroy (this.transform.root.gameObject);
	}

	public void Back(){
		BackgroundMusicController.instance.playButtonClickSound ();
		Instantiate (PrefabsContainer.instance.EpisodeMenu);
		Destroy (this.transform.root.gameObject);
	}
}
