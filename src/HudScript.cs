/*
 * At start, fills a team-name label, choosing the team by this object's own name; the pause button
 * opens the pause menu and hides the joystick.
 */
using UnityEngine;

public class HudScript : MonoBehaviour {

	void Start () {
		if (this.gameObject.name == "Team1Name") {
			this.gameObject.GetComponent<UILabel> ().text = ControllerScript.getTeamNameInt (ControllerScript.team1);
		} else if (this.gameObject.name == "Team2Name") {
			this.gameObject.GetComponent<UILabel> ().text = ControllerScript.getTeamNameInt (ControllerScript.team2);
		}
	}
	
	void Update () {
	
	}


	public void pauseButtonClicked(){
		Debug.Log ("Pause button Clicked");
		Instantiate (PrefabsContainer.instance.PauseMenu);
		HUDMenu.Share.HideJoystick ();
	}

}
