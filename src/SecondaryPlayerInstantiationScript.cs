/*
 * Spawns a wrestler prefab, picked by GameConstants.GetSecondaryPlayer, as a child of this object
 * at the configured local position, rotation and scale, as soon as the object wakes. Objects not
 * tagged MyPlayer get MenuAnimationController loaded from Resources. In Wrestling_Match, a copy
 * under SecondaryPlayer becomes SubstitutePlayerManager's second own player with its camera focus
 * point and chair grip hidden, and a copy under Player is stored, hidden, as the substitute in
 * LevelManager and GameConstants.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class SecondaryPlayerInstantiationScript : MonoBehaviour {
	int selectedPlayer;
	int temp;
	public static bool shouldInstantiate = false; 
	[Serializable]
	public class PlayersTransform
	{
		public Vector3 position;
		public Vector3 rotation;
		public Vector3 scale;
	}
	public Vector3 playerPosition;
	public Vector3 playerRotation;
	public Vector3 playerScale;
	public GameObject[] secondPlayer;
	GameObject go;
	public List<PlayersTransform> myplayers_Transfrom = new List<PlayersTransform>();
	bool check = true;

	void Awake () {
		InstantiatePlayer();
	}

	public void InstantiatePlayer()
	{
		selectedPlayer = GameConstants.GetSecondaryPlayer();
		
		if(gameObject.tag == "MyPlayer")
		{
			// The selected player number is 1-based, so 1 picks the first prefab in Wrestlers.
			go = Instantiate(PrefabsContainer.instance.Wrestlers[selectedPlayer-1]);
		}
		else
		{
			go = Instantiate(PrefabsContainer.instance.Wrestlers[selectedPlayer-1]);
			go.GetComponent<Animator>().runtimeAnimatorController = Resources.Load("MenuAnimationController") as RuntimeAnimatorController;
		}
		go.transform.parent = gameObject.transform;
		go.transform.localPosition = playerPosition;
		go.transform.localEulerAngles = playerRotation;
		go.transform.localScale = playerScale;
		if(gameObject.name.Equals("SecondaryPlayer") && Application.loadedLevelName.Equals("Wrestling_Match") && LevelManager.hasInstance)
		{
			GameObject.FindGameObjectWithTag("SubstitutePlayer").GetComponent<SubstitutePlayerManager>().ownPlayers[1] = go;
			Transform inFightCamFocus = SearchHierarchyForBone(go.transform, "inFightCameraFocusPoint");
			Transform grip = SearchHierarchyForBone(go.transform, "ChairGrip");
			inFightCamFocus.gameObject.SetActive(false);
			grip.gameObject.SetActive(false);
		}
		if(gameObject.name.Equals("Player") && Application.loadedLevelName.Equals("Wrestling_Match"))
		{
			LevelManager.instance.subPlayer = go;
			GameConstants.subPlayer = go;
			go.SetActive(false);
			GameConstants.subPlayer.SetActive(false);
		}
	}

	void Update () {
	
	}

	/// <summary>
	/// Depth-first search that returns the first transform called name, the root included, or null
	/// if none matches.
	/// </summary>
	Transform SearchHierarchyForBone(Transform current, string name)
	{
		if(current.name == name)
		{
			return current;
		}
		for (int i=0; i<current.childCount; i++)
		{
			Transform ret = SearchHierarchyForBone(current.GetChild(i), name);
			if(ret != null)
			{
				return ret;
			}
		}
		return null;
	}
}
