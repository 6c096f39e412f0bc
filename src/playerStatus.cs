/*
 * The player fighter's life: an enemy strike that lands takes its damage from GameConstants.playerLife
 * and from the active team member's Players_Life.
 */
using UnityEngine;

public class playerStatus : MonoBehaviour {

	public static playerStatus instance;

	public GameObject enemy;

	void Awake () {
		instance = this;
		enemy = GameObject.FindGameObjectWithTag ("OponentTeam");
	}

	public void Damage (float damage) {
		GameConstants.playerLife = Mathf.Max (0f, GameConstants.playerLife - damage);
		GameConstants.Players_Life [GameConstants.CurrentActivePlayer - 1] = GameConstants.playerLife;
	}
}
