/*
 * The match. It holds the fighters, their team models and substitutes, the ring and its pickup
 * items, and runs the rounds: the clock runs GameConstants.totTime seconds a round for
 * GameConstants.totRounds rounds once the entrance is over (startGame), each round's points and
 * hit statistics are kept for the round-up menu; a knock-out sends the winner over to pin the downed
 * fighter (in a ladder match, to set the ladder up at the ring's centre and climb to the briefcase),
 * and the pin, the ladder's briefcase or the end of the last round decides
 * GameConstants.winner and winStatus and opens the result menu.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelManager : MonoBehaviour {

	public enum GameCameraState {
		PLAYING, OWN_FOCUS, ENEMY_FOCUS, FAR_FOCUS, NEAR_FOCUS, Movement_Focus, Chair_Focus, ROUND_BREAK, OWN_DEATH, ENEMY_DEATH
	}

	public static LevelManager instance;
	public static GameCameraState cameraState;

	public static bool hasInstance {
		get { return instance != null; }
	}

	public GameObject currentPlayer;
	public GameObject player;
	public GameObject enemy;
	public GameObject priPlayer;
	public GameObject priEnemy;
	public GameObject subPlayer;
	public GameObject subEnemy;
	public List<GameObject> Players = new List<GameObject> ();
	public List<GameObject> Player_Substitutes = new List<GameObject> ();
	public List<GameObject> Enemies = new List<GameObject> ();
	public List<GameObject> Enemy_Substitutes = new List<GameObject> ();
	public GameObject ringOrigin;
	public GameObject ladder;
	public GameObject[] pickupItems;
	public GameObject playerManager;
	// the entrance before the bell, and the HUD; the tutorial has no entrance, and a HUD with its guide
	public GameObject[] entrance;
	public GameObject hud, tutorialHud;
	public bool substitute;
	public bool shouldMoveLeft, shouldMoveRight, shouldPlayPinAnimation;
	public string matchResults = string.Empty;

	// the round break dialog and the result menu after a knock-out, pin or briefcase
	public GameObject roundBreakDialog;
	public GameObject matchEndMenu;

	public int plTotalHitsPerRound, plSuccessHitsPerRound, plEffectivityPerRound;
	public int aiTotalHitsPerRound, aiSuccessHitsPerRound, aiEffectivityPerRound;

	// damage dealt this round by each side: the round's points
	public float plRoundDamage, aiRoundDamage;
	public float roundTime;
	bool roundRunning;
	int pinWinner = GameConstants.Winner.NONE;
	float pinTime;
	public float pinWait = 5f;
	bool breakShown;
	bool matchOver;

	void Awake () {
		instance = this;
		GameConstants.ResetNecessaryValues ();
		GameConstants.clearAllValues ();
		GameConstants.winner = GameConstants.Winner.NONE;
		GameConstants.LoadAllGymValues ();
		bool tutorial = GameConstants.mode == GameConstants.GameMode.TUTORIAL;
		foreach (GameObject part in entrance) {
			part.SetActive (!tutorial);
		}
		hud.SetActive (!tutorial);
		tutorialHud.SetActive (tutorial);
	}

	// sent when the entrance is over
	void startGame () {
		roundTime = 0;
		roundRunning = true;
		if (LadderMatch ()) {
			TitleRewardController.instance.StartedGame ();
		}
	}

	// the clash's fights and the map levels with a ladder end on the briefcase
	bool LadderMatch () {
		return GameConstants.mode == GameConstants.GameMode.CLASHMODE || (GameConstants.mode == GameConstants.GameMode.MAP_MATCH && GameConstants.levelLadder [GameConstants.MapLevelNo - 1]);
	}

	void Update () {
		if (matchOver) {
			return;
		}
		if (!roundRunning) {
			// the next round begins when the round-up menu is closed
			if (GameConstants.isRoundOver) {
				breakShown = true;
			} else if (breakShown && GameConstants.canPlay) {
				breakShown = false;
				GameConstants.currentRound++;
				roundTime = 0;
				roundRunning = true;
			}
			return;
		}
		if (pinWinner != GameConstants.Winner.NONE) {
			if (!LadderMatch ()) {
				// the referee waits for the pin only so long
				pinTime += Time.deltaTime;
				if (pinTime > pinWait) {
					Pin ();
				}
			} else if (pinWinner == GameConstants.Winner.PLAYER) {
				SetUpLadder ();
			}
		} else if (GameConstants.enemyLife <= 0) {
			StartPin (GameConstants.Winner.PLAYER);
		} else if (GameConstants.playerLife <= 0) {
			StartPin (GameConstants.Winner.AI);
		} else {
			roundTime += Time.deltaTime;
			if (roundTime >= GameConstants.totTime) {
				EndRound ();
			}
		}
	}

	// a strike that landed, for the round's statistics and points
	public void PlayerHit (bool landed, float damage) {
		plTotalHitsPerRound++;
		if (landed) {
			plSuccessHitsPerRound++;
			plRoundDamage += damage;
		}
	}

	public void AiHit (bool landed, float damage) {
		aiTotalHitsPerRound++;
		if (landed) {
			aiSuccessHitsPerRound++;
			aiRoundDamage += damage;
		}
	}

	void KeepRoundPoints () {
		GameConstants.plRoundPoints.Add (plRoundDamage);
		GameConstants.aiRoundPoints.Add (aiRoundDamage);
		GameConstants.totalPlayerPoints += plRoundDamage;
		GameConstants.totalAIPoints += aiRoundDamage;
		plRoundDamage = aiRoundDamage = 0;
	}

	// the clock ran out: a break, or after the last round the points decide
	void EndRound () {
		roundRunning = false;
		KeepRoundPoints ();
		if (GameConstants.currentRound >= GameConstants.totRounds) {
			matchOver = true;
			Decide (GameConstants.totalPlayerPoints > GameConstants.totalAIPoints ? GameConstants.Winner.PLAYER : GameConstants.Winner.AI, GameConstants.WinStatus.TIMEOUT);
		}
		cameraState = GameCameraState.ROUND_BREAK;
		Instantiate (roundBreakDialog);
	}

	void Decide (int winner, GameConstants.WinStatus how) {
		GameConstants.winner = winner;
		GameConstants.winStatus = how;
		matchResults = winner == GameConstants.Winner.PLAYER ? "Win" : "Lose";
	}

	// a pin or the briefcase ends the match at once
	public void EndMatch (int winner, GameConstants.WinStatus how) {
		if (matchOver) {
			return;
		}
		matchOver = true;
		roundRunning = false;
		KeepRoundPoints ();
		Decide (winner, how);
		cameraState = winner == GameConstants.Winner.PLAYER ? GameCameraState.ENEMY_DEATH : GameCameraState.OWN_DEATH;
		// in game time: the knock-out plays in slow motion
		Invoke ("ShowMatchEnd", 0.4f);
	}

	void ShowMatchEnd () {
		Time.timeScale = 1;
		Instantiate (matchEndMenu);
	}

	// a fighter is down: the other walks over to pin him
	void StartPin (int winner) {
		pinWinner = winner;
		// the knock-out ends the enemy's errand to a weapon, as the pin walk does
		AiMovement._instance.shouldMoveTowardsWeapon = AiMovement._instance.moveToOrigin = false;
		if (LadderMatch ()) {
			StartClimb (winner);
		} else if (winner == GameConstants.Winner.PLAYER) {
			currentPlayer.GetComponent<playerMovement> ().moveForPin = true;
		} else {
			currentPlayer.GetComponent<playerAnimation> ().Dead ();
			AiMovement._instance.moveTowardsPlayer = true;
		}
	}

	// the downed enemy leaves the ladder to the player; the winning enemy fetches it himself
	void StartClimb (int winner) {
		if (winner == GameConstants.Winner.PLAYER) {
			AiScript.currentState = AiScript.EnemyState.death;
		} else {
			currentPlayer.GetComponent<playerAnimation> ().Dead ();
			AiScript.instance.canAutoRotate = false;
			AiMovement._instance.StartAfterDeath ();
		}
	}

	// the player picks the folded ladder up, carries it to the ring's centre and climbs
	void SetUpLadder () {
		if (ladder.activeSelf) {
			return;
		}
		GameObject folded = AiMovement._instance.death_Weapon;
		ChairController._instance.setHandsForChair ();
		if (folded.transform.parent != ChairController._instance.chairGrip.transform) {
			if (Vector3.Distance (currentPlayer.transform.position, folded.transform.position) < 1.1f) {
				folded.transform.parent = ChairController._instance.chairGrip.transform;
				folded.transform.localPosition = Vector3.zero;
			}
		} else if (Vector3.Distance (currentPlayer.transform.position, ringOrigin.transform.position) < 0.8f) {
			folded.SetActive (false);
			ladder.SetActive (true);
			ladder.transform.position = ringOrigin.transform.position;
			playerCombat.currentState = playerCombat.myPlayerState.afterDeath;
			playerMovement climber = currentPlayer.GetComponent<playerMovement> ();
			climber.lookatLadder = climber.moveUp = true;
			currentPlayer.GetComponent<Animator> ().SetBool ("Climb", true);
		}
	}

	// the pin: the referee walks in and counts the downed fighter out
	public void Pin () {
		shouldPlayPinAnimation = true;
		shouldMoveRight = true;
		EndMatch (pinWinner, GameConstants.WinStatus.KNOCKOUT);
	}

	// the briefcase on the ladder was grabbed
	public void MoneyInBank_Completed () {
		bool playerGrabbed = TitleRewardController.instance.chairGrip.tag == "ChairGrip";
		EndMatch (playerGrabbed ? GameConstants.Winner.PLAYER : GameConstants.Winner.AI, GameConstants.WinStatus.KNOCKOUT);
	}

	// the weapons in the ring can be picked up (layer 9) or not (layer 16)
	public void Activate_PickupItems () {
		foreach (GameObject item in pickupItems) {
			item.layer = 9;
		}
	}

	public void Deactivate_PickupItems () {
		foreach (GameObject item in pickupItems) {
			item.layer = 16;
		}
	}
}
