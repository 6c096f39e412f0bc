using UnityEngine;

public class ControllerScript : MonoBehaviour {

	// static variables
	public static string myPlayerName = string.Empty;

	// team number
	public static int team1,team2;

	// Sec team number
	public static int secTeam2;
	
	// store winning team
	public static string winningTeam;
	
	// store if match is draw
	public static bool matchDraw;
	
	// to check the type of match
	public static bool isTorunament;
	
	// to check whether to enable or disable rate us button 
	public static bool isRatesUS;
	
	// to check whether game and level is end then call upload scores method
	public static bool isGameEnd;
	
	// to check if sprint is enalble or not
	public static bool sprintEnabled;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public static string tournamentPlaayingTeam=string.Empty;

	public static int rateCount=1;

	// function to map scene
	public static void loadMapScene()
	{
		// call instantiate for loading menu
		Object.Instantiate( PrefabsContainer.instance.LoadingMenu);

		Application.LoadLevelAsync("MapScene");
	}

	// function to game play scene
	public static void LoadGamePlayScene()
	{   
		Time.timeScale = 1;
		// call instantiate for loading menu
		Object.Instantiate( PrefabsContainer.instance.LoadingMenu);
		
		// save random entrance mode
		SaveRandomEntranceMode();
		
		Application.LoadLevelAsync("Wrestling_Match");
	}
	
	// method to save random entrance mode
	static void SaveRandomEntranceMode ()
	{	
		int randomValue = Random.Range(0, 4);
		
		if(randomValue == 0)
		{
			GameConstants.entranceMode = GameConstants.EntranceModes.Dance;
		}
		else if(randomValue == 1)
		{
			GameConstants.entranceMode = GameConstants.EntranceModes.Car;
		}
		else
		{
			GameConstants.entranceMode = GameConstants.EntranceModes.Bike;
		}
	}
	
	// function to main menu scene
	public static void LoadMainMenuScene()
	{
		Time.timeScale = 1;
		// call instantiate for loading menu
		Object.Instantiate( PrefabsContainer.instance.LoadingMenu);
		
		Application.LoadLevelAsync("MainMenuScene");
	}
	
	// function to victory menu scene
	public static void LoadVictoryMenuScene()
	{
		Time.timeScale = 1;
		// call instantiate for loading menu
		Object.Instantiate( PrefabsContainer.instance.LoadingMenu);
		
		
		Application.LoadLevelAsync("Victory Scene");
	}

	public static void displayTutorial()
	{
		// team 2 of index 1
		team2 = 1; 

		GameConstants.mode = GameConstants.GameMode.TUTORIAL;
		// load in game screen
		LoadGamePlayScene();
	}
	
	public static void displayRateUsDialog()
	{
		// to check if number of matches played is a nonzero multiple of 2
		if((ControllerScript.totalNumberOfMatchesPlayed() != 0) && ((ControllerScript.totalNumberOfMatchesPlayed() % 2) == 0))
		{
			//to check if user has rated the app or not
			if(ControllerScript.hasUserRatedApp() == false)
			{

			}
		}
		else
		{
		}
	}
	
	// method to return team name which is selecetd from the list
	public static string[] getArrayOfTeams()
	{
		// teams array
		string[] arrayOfTeamLogo = new string[30]
		{	
			"USA", 		"Mexico", 		"Japan", 	"Russia", 	"Kazakistan", 		"Cuba", 	"Argentina", 		"Germany",		"Ukraine", 
			"Philippines", "China", 		"England", 	"South Africa",	"Azerbaijan", 		"Poland",	"Thailand",			"Italy", 		"Panama",
			"Venezuela", 	"Ireland", 		"Dominican","South Korea", 	"Uruguay",			"North Korea",	"Pakistan", 		"India",		"France",
			"Indonesia", 	"Spain", 		"Nicaragua"
		};
		
		return arrayOfTeamLogo;
	}
	
	// method to return arrays of playing teams used in tournament
	public static string[] getArrayOfPlayingTeams()
	{
		// teams array
		string[] arrayOfTeamLogo = new string[9]
		{ "France",
		  "USA", 		"Mexico", 		"Japan", 		"Russia", 		"Kazakistan", 		"Cuba", 		"Argentina", 		"Germany"
		};
		
		return arrayOfTeamLogo;
	}
	
	
	// method to return player names
	public static string[] getArrayOfPlayerNames()
	{
		// teams array
		string[] arrayOfPlayerNames = new string[9]
		{
			"Francious",			"Ali", 			"Jack", 	"Shang", 		"George", 		"Ahmed", 		"Angelo",			"Bruce",		"Craig"
		};
		
		return arrayOfPlayerNames;
	}
	
	// method to check whether is facebook sharing is enabled or not
	public static bool isFacebookSharingEnabled()
	{
		if(PlayerPrefs.GetInt("FacebookSharing", 1) == 1)
		{
			return true;
		}
		else
		{
			return false;
		}	
	}
	
	// method to enable or disable facebook sharing
	public static void toggleFacebookSharingOnOff(int flag)
	{
		PlayerPrefs.SetInt("FacebookSharing", flag);
		PlayerPrefs.Save();
	}
	
	// method to check sound
	public static bool isSoundOn()
	{	
		// to check background music is on or off
		if(PlayerPrefs.GetInt("soundEnabled", 1) == 1)
		{
			return true;
		}
		else
		{
			return false;
		}
	}
	
	// method to set volume
	public static void setVolume(float vol)
	{
		PlayerPrefs.SetFloat("Volume",vol);	
	}

	public static float getVolume()
	{
		return PlayerPrefs.GetFloat("Volume", 0.45f);
	}
	
	// method to enable or disable sound
	public static void toggleSoundOnOff(bool shouldSoundEnabled)
	{
		if(shouldSoundEnabled == true)
		{
			PlayerPrefs.SetInt("soundEnabled", 1);
			
			BackgroundMusicController.instance.play();
		}
		else
		{
			PlayerPrefs.SetInt("soundEnabled", 0);
			
			BackgroundMusicController.instance.stop();
		}
		
		PlayerPrefs.Save();
	}
	
	/*************************************************************************************
	*           Methods For Sound/Impact manager
	*************************************************************************************/
	// methods to get BGM Controller
	public static BackgroundMusicController getBGMController()
	{
		return GameObject.FindGameObjectWithTag("BGMController").GetComponent<BackgroundMusicController>();
	}

	
	// method to set in player prefs to say user has submitted rating
	public static void userHasRatedApp()
	{
		// set user has rated this app to be true
		PlayerPrefs.SetInt("isRatesUS", 1);
		PlayerPrefs.Save();
	}
	
	// method to check whether user has rated the app or not
	public static bool hasUserRatedApp()
	{
		// to check isRateUs value 
		if(PlayerPrefs.GetInt("isRatesUS", 0) == 1)
		{
			return true;
		}
		else
		{
			return false;
		}	
	}
	
	// method to submit score on particular leaderboard key
	public static void submitScoreToLeaderBoard(int score, string leaderboard_key)
	{
	}
	
	// method to display leaderboard
	public static void displayLeaderBoard(string leaderboard_key)
	{
	}
	
	// method to return number of matchPlayed
	public static int totalNumberOfMatchesPlayed()
	{
		return PlayerPrefs.GetInt("MatchedPlayed",0);
	}
	
	// method to record match has played
	public static void recordAMatchComplete()
	{	
		int numberOfMatchesPlayed = totalNumberOfMatchesPlayed();
		numberOfMatchesPlayed++;
		
		PlayerPrefs.SetInt("MatchedPlayed",numberOfMatchesPlayed);
		PlayerPrefs.Save();
	}
	
	// method to get social share method
	public static string getSocialSharingMessage()
	{
		return "wow";
	}
	
	// method to get the Team name on via team Integer value
	public static string getTeamNameInt(int TeamNumber)
	{
		string TeamName=string.Empty;
		switch(TeamNumber)
		{
		case 1:
			TeamName = "USA";			
			break;
		case 2:
			TeamName = "Mexico";
			break;
		case 3:
			TeamName = "Japan";				
			break;
		case 4:
			TeamName = "Russia";			
			break;
		case 5:
			TeamName = "Kazakistan";			
			break;
		case 6:
			TeamName = "Cuba";				
			break;
		case 7:
			TeamName = "Argentina";				
			break;
		case 8:
			TeamName = "Germany";			
			break;
		case 9:
			TeamName = "Ukraine";			
			break;
		case 10:
			TeamName = "Philippines";			
			break;
		case 11:
			TeamName = "China";				
			break;
		case 12:
			TeamName = "England";			
			break;
		case 13:
			TeamName = "South Africa";				
			break;
		case 14:
			TeamName = "Azerbaijan";				
			break;
		case 15:
			TeamName = "Poland";			
			break;
		case 16:
			TeamName = "Thailand";			
			break;
		case 17:
			TeamName = "Italy";				
			break;
		case 18:
			TeamName = "Panama";			
			break;
		case 19:
			TeamName = "Venezuela";				
			break;
		case 20:
			TeamName = "Ireland";				
			break;
		case 21:
			TeamName = "Dominican";			
			break;
		case 22:
			TeamName = "South Korea";			
			break;
		case 23:
			TeamName = "Uruguay";				
			break;
		case 24:
			TeamName = "North Korea";				
			break;
		case 25:
			TeamName = "Pakistan";			
			break;
		case 26:
			TeamName = "India";			
			break;
		case 27:
			TeamName = "France";				
			break;
		case 28:
			TeamName = "Indonesia";				
			break;
		case 29:
			TeamName = "Spain";				
			break;
		case 30:
			TeamName = "Nicaragua";
			break;
		default:
			break;
		}
		return TeamName;
	}
	
	public static string getPlayerNameInt(int PlayerNumber)
	{
		string  playerName="OPPONENTS";
		
		return playerName;
	}
	
	public static string getPlayerName()
	{
		return PlayerPrefs.GetString ("playerName", "Name");
	}
	
}
