using UnityEngine;

public class CustomizePlayerMenuListener : MonoBehaviour {


	// index of selected team
	private int indexOfTeam1;
	
	// array of teams name
	private string[] arrayOfTeamLogo;
	
	// texture of the gloves
	public Material glovesMaterial;
	
	// texture of teh player body
	public Material bodyMaterial;
	
	// current selected index of player glove
	private int selectedGlovesNumber = 1;
	
	// current selected index of player body
	private int selectedBodyNumber = 1;
	
	// total number of gloves text
	private int totalNumberOfGlovesTexture = 5;
	
	// total number of body text
	private int totalNumberOfBodyTexture = 5;
	
	
	// Use this for initialization
	void Start () {
		
		// get gloves number
		selectedGlovesNumber = GameConstants.getSelectedGloves();
		
		// get body number
		selectedBodyNumber = GameConstants.getSelectedBody();
		
		// get array of teams
		arrayOfTeamLogo = ControllerScript.getArrayOfTeams();
		
		BackgroundMusicController.instance.play();
		
		// to check ig team is not set then set it
		if(ControllerScript.team1.Equals(string.Empty))
		{
			// set by default USA
			ControllerScript.team1 = 1; 
		}
	}
	
	public void downArrowClicked()
	{	
		// to check index is in range else set it to 0
		if((indexOfTeam1 += 1) >= arrayOfTeamLogo.Length)
		{
			indexOfTeam1 = 0;
		}
	}
	
	public void upArrowClicked()
	{		
		// to check index is in range else set to length-1 for end to start moving
		if((indexOfTeam1 -= 1) < 0)
		{
			indexOfTeam1 = (arrayOfTeamLogo.Length - 1);
		}
	}
	
	public void nextGlovesArrowClicked()
	{
		// add 1 to next by 1
		if((selectedGlovesNumber += 1) > totalNumberOfGlovesTexture)
		{
			selectedGlovesNumber = 1;
		}
		
		glovesMaterial.mainTexture = Resources.Load("Textures/Gloves/gloves_" + selectedGlovesNumber) as Texture2D;
	}
	
	public void backGlovesArrowClicked()
	{
		// to check index
		if((selectedGlovesNumber -= 1) < 1)
		{
			selectedGlovesNumber = totalNumberOfGlovesTexture;
		}
		
		// reload the texture
		glovesMaterial.mainTexture = Resources.Load("Textures/Gloves/gloves_" + selectedGlovesNumber) as Texture2D;
	}
	
	public void nextBodyArrowClicked()
	{
		// add 1 to next by 1
		if((selectedBodyNumber += 1) > totalNumberOfBodyTexture)
		{
			selectedBodyNumber = 1;
		}
		
		// reload the texture
		bodyMaterial.mainTexture = Resources.Load("Textures/Body/Body_" + selectedBodyNumber) as Texture2D;
	}

	public void backBodyArrowClicked()
	{
		// to check index
		if((selectedBodyNumber -= 1) < 1)
		{
			selectedBodyNumber = totalNumberOfBodyTexture;
		}
		
		// reload the texture
		bodyMaterial.mainTexture = Resources.Load("Textures/Body/Body_" + selectedBodyNumber) as Texture2D;
	}
	
	public void backButtonClicked()
	{
		// save selected body and gloves
	 	GameConstants.setSelectedBody(selectedBodyNumber);
		GameConstants.setSelectedGloves(selectedGlovesNumber);
	
		Instantiate(Resources.Load("Menus/TeamSelectMenu"));
		Destroy(transform.root.gameObject);	
	}
	
	public void customizePlayerButtonClicked()
	{
		Instantiate(Resources.Load("Menus/MainMenu"));
		Destroy(transform.root.gameObject);
	}

	public void nextButtonClicked()
	{	        
		// save selected body and gloves
		GameConstants.setSelectedBody(selectedBodyNumber);
		GameConstants.setSelectedGloves(selectedGlovesNumber);
		if(GameConstants.mode == GameConstants.GameMode.VERSUS)
		{
			Instantiate(Resources.Load("Menus/VersusMenu"));
		}
		else if(GameConstants.mode == GameConstants.GameMode.SUDDEN_DEATH)
		{
			// to chekc is next button is clicked the id the knock out mode;
			Instantiate(Resources.Load("Menus/SuddenDeathTournament"));
		}
		
		Destroy(transform.root.gameObject);	
	}
}
