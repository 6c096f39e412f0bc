using UnityEngine;

public class CountrySelectionButtonListener : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// called when the button is clicked
	void OnClick () {
		LevelSelectionManager.instance.selectedOponentCountry = gameObject.name;

		Debug.Log("--->>>> "+ LevelSelectionManager.instance.selectedOponentCountry);
			
		ControllerScript.LoadGamePlayScene();

	}
}
