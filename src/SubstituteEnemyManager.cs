/*
 * Handles the swap of enemy wrestlers. SetPositionForSub moves enemySubPositioner to the outgoing
 * spot for the chosen substitute and stores that substitute in subTo; SetPositionForIncoming reads
 * subTo, so it must come after. SubstitutePlayer exchanges the active and chosen entries of
 * LevelManager.Enemy_Substitutes, and substitutionHandler flips which ownPlayers entry is shown
 * and resets the enemy's life.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class SubstituteEnemyManager : MonoBehaviour {
	[Serializable]
	public class SubstitutePositions
	{
		public Vector3 outgoing;
		public Vector3 outgoingRotation;
		public Vector3 incoming;
	}
	/// <summary>
	/// Set in Awake, so the last enemy manager to wake is the one reached through it.
	/// </summary>
	public static SubstituteEnemyManager instance;
	public Animator[] substituteAnim;
	public GameObject enemySubPositioner;
	public List<SubstitutePositions> substitutePositions = new List<SubstitutePositions>();
	public GameObject[] ownPlayers = new GameObject[2];
	GameObject subTo;

	// Use this for initialization
	void Awake ()
	{
		instance = this;
	}

	void Start ()
	{

	}

	// Update is called once per frame
	void Update ()
	{

	}

	void OnEnable ()
	{
	}

	void setAnimator ()
	{
		if(GameConstants.mode == GameConstants.GameMode.TUTORIAL)
			return;
		if (LevelManager.instance.Enemy_Substitutes != null) {
			// Sized by GameConstants.TotalPlayers, so Enemy_Substitutes must hold at least that
			// many entries, each with an Animator whose taunt flag is then set.
			substituteAnim = new Animator[GameConstants.TotalPlayers];
			for (int i = 0; i < GameConstants.TotalPlayers; i++) {
				substituteAnim [i] = LevelManager.instance.Enemy_Substitutes [i].GetComponent<Animator> ();
				substituteAnim [i].SetBool ("taunt", true);
			}
		}
	}

	public void SetPositionForSub ()
	{
		subTo = LevelManager.instance.Enemy_Substitutes [GameConstants.Enemy_SelectedSubstitute - 1].gameObject;
		// Only objects named P1 or P2 move the positioner, using entries 0 and 1 of
		// substitutePositions; any other name leaves it where it is.
		switch (subTo.gameObject.name) {
		case "P1":
			enemySubPositioner.transform.localPosition = substitutePositions [0].outgoing;
			enemySubPositioner.transform.localEulerAngles = substitutePositions [0].outgoingRotation;
			break;
			
		case "P2":
			enemySubPositioner.transform.localPosition = substitutePositions [1].outgoing;
			enemySubPositioner.transform.localEulerAngles = substitutePositions [1].outgoingRotation;
			break;
		}
	}

	public void SetPositionForIncoming ()
	{
		switch (subTo.gameObject.name) {
		case "P1":
			enemySubPositioner.transform.localPosition = substitutePositions [0].incoming;
			break;
			
		case "P2":
			enemySubPositioner.transform.localPosition = substitutePositions [1].incoming;
			break;
		}
	}

	public void SubstitutePlayer ()
	{
		// The active wrestler's object takes over the chosen substitute's bench slot: it gets that
		// slot's name here and its position, rotation and scale in the loop, while the
		// substitute's object is hidden and every other entry is shown.
		LevelManager.instance.Enemy_Substitutes [GameConstants.Enemy_CurrentActive - 1].gameObject.name = LevelManager.instance.Enemy_Substitutes [GameConstants.Enemy_SelectedSubstitute - 1].gameObject.name;
		for (int i = 0; i < GameConstants.TotalPlayers; i++) {
			if (i == (GameConstants.Enemy_SelectedSubstitute - 1)) {
				LevelManager.instance.Enemy_Substitutes [i].gameObject.SetActive (false);
				LevelManager.instance.Enemy_Substitutes [GameConstants.Enemy_CurrentActive - 1].transform.localPosition = LevelManager.instance.Enemy_Substitutes [i].transform.localPosition;
				LevelManager.instance.Enemy_Substitutes [GameConstants.Enemy_CurrentActive - 1].transform.localEulerAngles = LevelManager.instance.Enemy_Substitutes [i].transform.localEulerAngles;
				LevelManager.instance.Enemy_Substitutes [GameConstants.Enemy_CurrentActive - 1].transform.localScale = LevelManager.instance.Enemy_Substitutes [i].transform.localScale;
			} else {
				LevelManager.instance.Enemy_Substitutes [i].gameObject.SetActive (true);
			}
		}
	}

	public void substitutionHandler ()
	{
		if (ownPlayers [0].activeInHierarchy) {
			ownPlayers [0].SetActive (false);
			ownPlayers [1].SetActive (true);
		} else if (ownPlayers [1].activeInHierarchy) {
			ownPlayers [1].SetActive (false);
			ownPlayers [0].SetActive (true);
		}

		// An even enemyTotalSubstitute count selects subEnemyLife and an odd one priEnemyLife; a
		// count of 2 gives subEnemyLife.
		if (GameConstants.enemyTotalSubstitute % 2 == 0) {
			GameConstants.enemyLife = GameConstants.subEnemyLife;
		}
		else
		{
			GameConstants.enemyLife = GameConstants.priEnemyLife;
		}
	}
}
