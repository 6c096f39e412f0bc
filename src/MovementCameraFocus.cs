/*
 * Camera-rig follower that moves onto the object tagged "PlayerCamerFocus" and copies its yaw.
 */
using UnityEngine;

public class MovementCameraFocus : MonoBehaviour {
	public GameObject player;
	private bool hasPlayers = false;
	void Start () {
		setPlayerCamera ();
	}

	public void setPlayerCamera(){
		player = GameObject.FindGameObjectWithTag("PlayerCamerFocus");
		hasPlayers = true;

	}

	void Update () {
		// Searches for the tagged object on every frame, so a newly spawned focus object is picked
		// up.
		if(GameObject.FindGameObjectWithTag("PlayerCamerFocus")){
			player = GameObject.FindGameObjectWithTag("PlayerCamerFocus");
			hasPlayers = true;
		}
		// Follows position only while the current player's object is named "Player".
		if(hasPlayers && player != null && LevelManager.instance.currentPlayer.name.Equals("Player")){
			this.transform.position = new Vector3(player.transform.position.x, player.transform.position.y,player.transform.position.z);
		}
		// Yaw is copied only while the player is not moving; pitch and roll stay at zero.
		if (player != null && !playerMovement._instance.moving) {
			this.transform.rotation = Quaternion.Euler (0, player.transform.eulerAngles.y, 0);
		}
		
		
	}
}
