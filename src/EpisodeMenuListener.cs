using UnityEngine;
using UnityEngine.Advertisements;

public class EpisodeMenuListener : MonoBehaviour 
{
	// states of difficulty level
	public enum difficultyLevel  {EASY, MEDIUM, HARD, HELL, NONE};
	
	// current state
	public static EpisodeMenuListener.difficultyLevel state;
	
	// local flag for called to load level
	private bool calledToLoadLevel;
	
	// to store all those episodes object
	public GameObject[] episodesObjects;
	
	// Use this for initialization
	void Start () {
		
		// get the episode value from player preferences
		int value = PlayerPrefs.GetInt( "Episode", 1 );
		
		for( int i=0; i<4; i++ )
		{
			if((value-1)>=i)
			{
				// to set gameobject active
				episodesObjects[i].transform.GetChild(1).gameObject.SetActive(true);
				
				// to set gameobject active
				episodesObjects[i].transform.GetChild(0).gameObject.SetActive(false);
			}
			else
			{
				// to set gameobject active
				episodesObjects[i].transform.GetChild(1).gameObject.SetActive(false);
				
				// to set gameobject active
				episodesObjects[i].transform.GetChild(0).gameObject.SetActive(true);
			}
		}			
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void Back()
	{	
		BackgroundMusicController.instance.playButtonClickSound();
		
		// instantiate the main menu
		Object.Instantiate( PrefabsContainer.instance.MainMenuPrefab );
		
		// destroy the current menu
		Destroy( transform.root.gameObject );
	}
	
	public void openMapWidget(GameObject buttonNo)
	{
		int buttonValue = int.Parse(buttonNo.gameObject.name);
		
		// play sound
		BackgroundMusicController.instance.playButtonClickSound();
		
		// save in controller also
		GameConstants.EpisodeNumber = buttonValue;
		
		// save the value in global controller
		GameConstants.SelectedEpisode = buttonValue;
		
		// set the state
		switch (buttonValue) 
		{
			case 1:
				state = EpisodeMenuListener.difficultyLevel.EASY;
				break;
			
			case 2:
				state = EpisodeMenuListener.difficultyLevel.MEDIUM;
				break;
			
			case 3:
				state = EpisodeMenuListener.difficultyLevel.HARD;
				break;
				
			case 4:
				state = EpisodeMenuListener.difficultyLevel.HELL;
				break;
				
			case 5:
				state = EpisodeMenuListener.difficultyLevel.NONE;
				break;
		}
		
		// instantiate the map menu
		Object.Instantiate( PrefabsContainer.instance.mapMenu );
		
		// destroy the current menu
		Destroy( transform.root.gameObject );		
	}	
	//more games button
	public void MoreGamesButtonClicked()
	{
		GameObject UI = GameObject.FindGameObjectWithTag("UI");
		
		if(UI != null)
		{
			AdConstants.currentState = AdConstants.States.OnMoreGames;
			
			UI.GetComponent<AdController>().ChangeState();
		}
	}
}
