/*
 * Runs the player's substitution. One second after the component is enabled, and again after each
 * swap, setAnimator sets the taunt flag on every Player_Substitutes animator. SetPositionForSub
 * places subPositioner at the chosen substitute's outgoing spot and stores it in subTo, which
 * SetPositionForIncoming then reads. SubstitutePlayer moves the active wrestler into the
 * substitute's bench slot, and substitutionHandler toggles which of the two ownPlayers is active.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class SubstitutePlayerManager : MonoBehaviour {
	public GameObject[] ownPlayers;
	[Serializable]
	public class SubstitutePositions
	{
		public Vector3 outgoing;
		public Vector3 outgoingRotation;
		public Vector3 incoming;
	}
	public static SubstitutePlayerManager instance;
	public GameObject subPositioner;
	public List<SubstitutePositions> substitutePositions = new List<SubstitutePositions>();
	Vector3 playerPositiion = new Vector3(0.0f, 0.7f, 0.0f);
	public List<GameObject> myPlayers = new List<GameObject>();
	public Animator[] substituteAnim;
	GameObject subTo;
	// Use this for initialization
	void Awake () {
		instance = this;
	}

	void Start () {

	}

	// Update is called once per frame
	void Update () {
	
	}

	void OnEnable()
	{
		// Invoke finds setAnimator by name, so renaming the method breaks this delayed call.
		Invoke("setAnimator",1f);
	}

	void setAnimator()
	{
		if(LevelManager.instance.Player_Substitutes !=null)
		{
			// Player_Substitutes must hold at least GameConstants.TotalPlayers entries, each with
			// an Animator.
			substituteAnim = new Animator[GameConstants.TotalPlayers];
			for(int i=0; i<GameConstants.TotalPlayers; i++)
			{
				substituteAnim[i] = LevelManager.instance.Player_Substitutes[i].GetComponent<Animator>();
				substituteAnim[i].SetBool("taunt", true);
			}
		}
		
	}

	public void SetPositionForSub()
	{
		subTo = LevelManager.instance.Player_Substitutes[GameConstants.SelectedSubstitute-1].gameObject;
		// Only the names P1 and P2 are handled, and they map to entries 0 and 1 of
		// substitutePositions.
		switch(subTo.gameObject.name)
		{
		case "P1":
			subPositioner.transform.localPosition = substitutePositions[0].outgoing;
			subPositioner.transform.localEulerAngles = substitutePositions[0].outgoingRotation;
			break;
			
		case "P2":
			subPositioner.transform.localPosition = substitutePositions[1].outgoing;
			subPositioner.transform.localEulerAngles = substitutePositions[1].outgoingRotation;
			break;	
		}
	}

	public void SetPositionForIncoming()
	{
		switch(subTo.gameObject.name)
		{
		case "P1":
			subPositioner.transform.localPosition = substitutePositions[0].incoming;
			break;
			
		case "P2":
			subPositioner.transform.localPosition = substitutePositions[1].incoming;
			break;	
		}
	}

	public void SubstitutePlayer()
	{
		// CurrentActivePlayer and SelectedSubstitute are 1-based. With current 1 and selected 2,
		// entry 0 takes entry 1's name and transform, entry 1 is hidden and entry 0 is shown.
		LevelManager.instance.Player_Substitutes[GameConstants.CurrentActivePlayer-1].gameObject.name = LevelManager.instance.Player_Substitutes[GameConstants.SelectedSubstitute-1].gameObject.name;
		for(int i=0; i<GameConstants.TotalPlayers; i++)
		{
			if(i==(GameConstants.SelectedSubstitute-1))
			{
				LevelManager.instance.Player_Substitutes[i].gameObject.SetActive(false);
				LevelManager.instance.Player_Substitutes[GameConstants.CurrentActivePlayer-1].transform.localPosition = LevelManager.instance.Player_Substitutes[i].transform.localPosition;
				LevelManager.instance.Player_Substitutes[GameConstants.CurrentActivePlayer-1].transform.localEulerAngles = LevelManager.instance.Player_Substitutes[i].transform.localEulerAngles;
				LevelManager.instance.Player_Substitutes[GameConstants.CurrentActivePlayer-1].transform.localScale = LevelManager.instance.Player_Substitutes[i].transform.localScale;
			}
			else
			{
				LevelManager.instance.Player_Substitutes[i].gameObject.SetActive(true);
			}
			setAnimator();
		}
	}

	public void substitutionHandler()
	{
		// If neither own player is active, both stay hidden.
		if (ownPlayers [0].activeInHierarchy) {
			ownPlayers [0].SetActive (false);
			ownPlayers [1].SetActive (true);
		} else if (ownPlayers [1].activeInHierarchy) {
			ownPlayers [1].SetActive (false);
			ownPlayers [0].SetActive (true);
		}
		setAnimator ();
	}
}
