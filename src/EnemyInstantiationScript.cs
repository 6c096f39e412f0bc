/*
 * Spawns wrestler prefabs as children of this object during Awake, choosing the mode from
 * GameConstants.mode and this GameObject's name. Each spawn takes its local pose from the
 * enemiesTransforms entry at the same index and is appended to Enemies. That list reference is
 * handed to LevelManager, and in the primary path also to GameConstants. enemiesTransforms needs
 * at least TotalPlayers entries.
 */
using UnityEngine;
using System.Collections.Generic;

public class EnemyInstantiationScript : MonoBehaviour {

	Animator anim;
	public GameObject[] PlayersAvatar;
	public GameObject enemy;

	[System.Serializable] public
	class EnemyTransform {
		public Vector3 position;
		public Vector3 rotation;
		public Vector3 scale;
	}

	public List<EnemyTransform> enemiesTransforms = new List<EnemyTransform>();

	public List<GameObject> Enemies = new List<GameObject>();

	/// <summary>
	/// Indexed by player number, with indices 0 and 1 both named P1. Its length caps the number of
	/// substitutes at three.
	/// </summary>
	string[] SubPlayers_Names = {"P1", "P1", "P2"};

	public List<GameObject> HierarchyBones = new List<GameObject>();

	void Awake ()
	{
		// The int overload of Random.Range excludes the maximum, so the tutorial picks a prefab
		// index from 4 to 9.
		if (GameConstants.mode == GameConstants.GameMode.TUTORIAL)
		{
			for (int i = 0; i < GameConstants.TotalPlayers; i++)
				InstantiateMyEnemies (enemiesTransforms [i],
					Random.Range (4, 10), i);

			// Starting at 1 leaves only Enemies[0] active.
			for (int j = 1; j < GameConstants.TotalPlayers; j++)
				Enemies[j].gameObject.SetActive (false);
			
		}
		else if (gameObject.name.Equals ("PlayerEnemyIA"))
		{
			for (int i = 0; i < GameConstants.TotalPlayers; i++)
				InstantiateMyEnemies (enemiesTransforms [i],
					GameConstants.GetSelectedEnemy (i), i);

			for (int j = 1; j < GameConstants.TotalPlayers; j++)
				Enemies[j].gameObject.SetActive (false);
		} else if (gameObject.name.Equals ("SecondaryEnemy"))
		{
			for (int i = 0; i < GameConstants.TotalPlayers; i++)
				InstantiateSubstituteEnemies (enemiesTransforms [i], GameConstants.GetSelectedEnemy (i), i);

			// This is the reverse of the primary path: the first substitute is hidden and the rest
			// stay active.
			Enemies [0].gameObject.SetActive (false);
		}
	}

	/// <summary>
	/// Spawns a single wrestler chosen by ControllerScript.team2 and resets its local pose. It is
	/// raised 0.8 under an EntrancePlayers parent, so this object must have a parent. In the
	/// Wrestling_Match scene it registers the spawn either as priEnemy or as the hidden first
	/// SubstituteEnemyManager player.
	/// </summary>
	void InstantiateEnemy ()
	{
		enemy = Instantiate (PrefabsContainer.instance.Wrestlers[ControllerScript.team2]);

		enemy.name = "mixamorig:Hips";
		enemy.transform.parent = gameObject.transform;
		enemy.transform.localScale = new Vector3 (1f, 1f, 1f);
		enemy.transform.localPosition = new Vector3 (0f, 0f, 0f);
		enemy.transform.eulerAngles = new Vector3 (0f, 0f, 0f);
		if (gameObject.transform.parent.gameObject.tag == "EntrancePlayers")
		{
			enemy.transform.localPosition = new Vector3 (0f, 0.8f, 0f);
			enemy.transform.localEulerAngles = new Vector3 (0f, 0f, 0f);
		}

		if (gameObject.name.Equals ("PlayerEnemyIA") && (Application.loadedLevelName.Equals ("Wrestling_Match") && gameObject.tag != "EntrancePlayer"))
		{
			LevelManager.instance.priEnemy = enemy;
			GameConstants.priEnemy = enemy;
		}
		if (gameObject.name.Equals ("SecondaryEnemy") && Application.loadedLevelName.Equals ("Wrestling_Match"))
		{
			GameObject.FindGameObjectWithTag ("SubstituteEnemy").GetComponent<SubstituteEnemyManager> ().ownPlayers [0] = enemy;

			enemy.SetActive (false);
		}
	}

	public void InstantiateMyEnemies (EnemyTransform tPlayer, int player, int playerNumber)
	{
		enemy = Instantiate (PrefabsContainer.instance.Wrestlers [player]);

		enemy.transform.parent = gameObject.transform;
		enemy.transform.localPosition = tPlayer.position;
		enemy.transform.localEulerAngles = tPlayer.rotation;
		enemy.transform.localScale = tPlayer.scale;

		// Only primary enemies get bones attached; the substitute path skips this step.
		BoneScript.AttachBonesToEnemy (enemy.transform);

		Enemies.Add(enemy);
		
		if (gameObject.tag != "EntrancePlayer")
		{
			if (LevelManager.instance != null)
			{	
				// The list is assigned by reference, so enemies added later are also visible
				// through LevelManager.
				LevelManager.instance.Enemies = Enemies;
			} else 
			{
				Debug.Log ("Null Exception");
			}

			GameConstants.Enemies = Enemies;
		}
	}

	public void InstantiateSubstituteEnemies (EnemyTransform tPlayer, int player, int playerNumber)
	{
		enemy = Instantiate (PrefabsContainer.instance.Wrestlers [player]);

		enemy.transform.parent = gameObject.transform;
		enemy.transform.localPosition = tPlayer.position;
		enemy.transform.localEulerAngles = tPlayer.rotation;
		enemy.transform.localScale = tPlayer.scale;

		Enemies.Add (enemy);

		if (gameObject.tag != "EntrancePlayer")
		{
			if (LevelManager.instance != null)
			{
				LevelManager.instance.Enemy_Substitutes = Enemies;
			} else
			{
				Debug.Log ("Null Exception");
			}
		}

		// Indexing by playerNumber is valid when Enemies starts empty and calls arrive in order
		// from 0, as they do in Awake.
		Enemies[playerNumber].gameObject.name = SubPlayers_Names [playerNumber];
	}

	/// <summary>
	/// Matches on tag rather than name. Each level of the recursion adds the match again: a hit two
	/// levels below the starting transform is appended three times.
	/// </summary>
	Transform SearchHierarchyForBone (Transform current, string name)
	{

		if (current.tag == name)
		{
			HierarchyBones.Add (current.gameObject); 
			return current;
		}

		for (int i = 0; i < current.childCount; ++i)
		{
			Transform found = SearchHierarchyForBone (current.GetChild (i), name);
			if (found != null)
			{
				HierarchyBones.Add (found.gameObject); 
				return found;
			}
		}

		return null;
	}
}
