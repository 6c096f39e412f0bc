/*
 * Fills the country-button grid with the teams that LevelSelectionManager returns for the selected
 * map, and removes the buttons it does not need. The back button returns to the map selection
 * menu.
 */
using UnityEngine;

public class CountrySelectionMenuListener : MonoBehaviour {

	public GameObject countryButtonsParent;
	
	// Use this for initialization
	void Start () {
		// Get Team Names According to Map
		string[] teams = LevelSelectionManager.instance.teamsForContinent(LevelSelectionManager.instance.selectedMapNumber);

		// Each child whose index is below the team count takes that team name as its sprite for
		// every button state and as its object name. CountrySelectionButtonListener reads this
		// name as the chosen opponent. Extra children are destroyed; e.g. 6 children and 4 teams
		// destroy children 4 and 5. Destroy takes effect at the end of the frame, so childCount
		// stays stable during the loop.
		for (int i = 0; i < countryButtonsParent.transform.childCount; ++i) 
		{
				if(i < teams.Length)
				{
					Debug.Log(teams[i]);
					countryButtonsParent.transform.GetChild(i).gameObject.GetComponent<UISprite>().spriteName = teams[i];
					countryButtonsParent.transform.GetChild(i).gameObject.GetComponent<UIButton>().normalSprite = teams[i];
					countryButtonsParent.transform.GetChild(i).gameObject.GetComponent<UIButton>().hoverSprite = teams[i];
					countryButtonsParent.transform.GetChild(i).gameObject.GetComponent<UIButton>().pressedSprite = teams[i];

					countryButtonsParent.transform.GetChild(i).gameObject.name = teams[i];
				}
				else
				{
					Destroy(countryButtonsParent.transform.GetChild(i).gameObject);
				}
		}
	}
	
	public void backButtonClicked() {

		Instantiate(Resources.Load("Menus/MapSelectionMenu"));
		Destroy(transform.root.gameObject);	
	}

	public void countryFlagButtonClicked(GameObject countryFlag) {

	}
}
