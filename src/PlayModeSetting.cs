/*
 * Lets the player set the round count and round length in GameConstants before a versus match, and
 * refreshes both labels every frame.
 */
using UnityEngine;

public class PlayModeSetting : MonoBehaviour {
	public UISlider Rounds, TimePerRound;
	public UILabel roundLabel,timeLabel;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		roundLabel.text=GameConstants.totRounds+"";
		timeLabel.text=GameConstants.totTime+"";
	}
	public void backButtonClicked(){
		Instantiate (PrefabsContainer.instance.VersusMenuPrefab);
		Destroy (transform.root.gameObject);
	}

	public void PlayButtonClicked(){
		ControllerScript.LoadGamePlayScene ();
		Destroy (transform.root.gameObject);
	}
	public void RoundIncButtonClicked(){
		// Rounds are capped at 3: 2 becomes 3, and 3 stays.
		if (GameConstants.totRounds <= 2) {
			GameConstants.totRounds++;
		}
	}
	public void RoundDecButtonClicked(){
		if (GameConstants.totRounds > 1) {
			GameConstants.totRounds--;
		}
	}
	public void TimeIncButtonClicked(){
		// Time steps by 10 up to 180: 170 becomes 180, and 180 stays. The decrement stops at 10,
		// because 20 becomes 10 but 10 fails the >= 19 test.
		if (GameConstants.totTime < 179) {
			GameConstants.totTime += 10;
		}
	}
	public void TimeDecButtonClicked(){
		if (GameConstants.totTime >= 19) {
			GameConstants.totTime -= 10;
		}
	}
}
