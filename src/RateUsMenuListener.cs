/*
 * Star-rating dialog. The clicked star's object name is parsed as its index and stars 0 through
 * that index are lit. An index above 2 opens the store page; lower ones show a done label and
 * close after one second.
 */
using UnityEngine;

public class RateUsMenuListener : MonoBehaviour {
	public GameObject doneLabel;
	public GameObject[] buttons;
	int buttonNumber;

	// Use this for initialization
	void Start () {
		doneLabel.SetActive (false);
	}

	public void buttonClicked(GameObject buttonNo){
		// This throws if the button's name is not an integer; the names also index buttons, so
		// they must run from 0 to below buttons.Length.
		buttonNumber = int.Parse (buttonNo.name);
		Debug.Log (buttonNumber);
		for(int i=0; i<=buttonNumber; i++){
			buttons [i].gameObject.transform.Find ("Sprite").gameObject.SetActive (true);
		}
		if (buttonNumber > 2) {
			RateNowButtonClicked ();
		} else {
			LaterButtonClicked ();
		}
	}

	public void RateNowButtonClicked(){
		Application.OpenURL ("https://play.google.com/store/apps/details?id="+AdConstants.packageName);
		ControllerScript.userHasRatedApp ();
	}

	public void LaterButtonClicked(){
		doneLabel.SetActive (true);
		Invoke ("destroyMe", 1f);
	}

	void destroyMe(){
		Destroy (transform.root.gameObject);
	}
}
