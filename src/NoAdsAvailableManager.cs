/*
 * Shows a no-ads message and removes its whole hierarchy when either button is pressed, or five
 * seconds after Awake.
 */
using UnityEngine;

public class NoAdsAvailableManager : MonoBehaviour {
	public UILabel descriptionLabel;

	// Use this for initialization
	void Awake () {
		descriptionLabel.text="No ads available right now \n Try Again later";
		Invoke ("closeButtonClicked", 5f);
	}

	public void closeButtonClicked(){
		GameObject.Destroy (transform.root.gameObject);
	}
	public void okButtonClicked(){
		GameObject.Destroy (transform.root.gameObject);
	}
}
