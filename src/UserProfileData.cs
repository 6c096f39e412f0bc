/*
 * Drives the profile screen. Start loads the saved team and shows its logo, then either removes
 * the close button when the player name is empty or fills in the stored name and age toggle. The
 * arrow buttons cycle a 1-based team index with wraparound. okBtnClicked turns the toggles into an
 * age from 1 to 3, saves name, age and team, and opens the next menu.
 */
using UnityEngine;

public class UserProfileData : MonoBehaviour {

	public UILabel nameLabel;
	public UILabel ageLabel;
	public UILabel status;	

	public UIToggle option1;
	public UIToggle option2;
	public UIToggle option3;
	private string name;
	private int age;
	public GameObject closeBtn;
	public UISprite team1Logo;
	private string[] arrayOfTeamLogo;
	/// <summary>
	/// 1-based team index shown by the logo, running from 1 to the number of entries in
	/// arrayOfTeamLogo.
	/// </summary>
	private int indexOfTeam1 = 1;
	// Use this for initialization
	void Start () {
		GameConstants.loadMySelectedTeam();
		ControllerScript.team1 = GameConstants.mySelectedTeam;
		arrayOfTeamLogo = ControllerScript.getArrayOfTeams();
		indexOfTeam1 = GameConstants.mySelectedTeam;
		if (ControllerScript.team1 == 1) {
			ControllerScript.team1 = 1;
		}
		team1Logo.spriteName = ControllerScript.getTeamNameInt (ControllerScript.team1);
		if (GameConstants.getPlayerName () == string.Empty) {
			//this is new profile creation panel just display name and age details
			Destroy (closeBtn);
		} else {
			//display details from  here
			nameLabel.text = GameConstants.getPlayerName();


			// Age 1 checks the first toggle, 2 the second, and any other stored value, 0 included,
			// the third.
			if (GameConstants.getPlayerAge () == 1)
				option1.value = true;
			else if (GameConstants.getPlayerAge () == 2)
				option2.value = true;
			else
				option3.value = true;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void downArrowClicked()
	{
		indexOfTeam1 = indexOfTeam1 + 1;
		// Wraps past the end. With five logos, index 5 becomes 6, which is greater than 5, so it
		// returns to 1.
		if (indexOfTeam1 > arrayOfTeamLogo.Length) {
			indexOfTeam1 = 1;
		}
		team1Logo.spriteName = ControllerScript.getTeamNameInt(indexOfTeam1);
		ControllerScript.team1 = indexOfTeam1;
		// Collapsing the logo to zero scale first lets iTween grow it back to full size over 0.05
		// seconds.
		team1Logo.transform.localScale = new Vector3 (0f, 0f, 0f);
		iTween.ScaleTo (team1Logo.gameObject, iTween.Hash ("x", 1, "y", 1, "z", 1, "Time", .05f));
	}
	public void upArrowClicked()
	{
		indexOfTeam1 = indexOfTeam1 - 1;
		if (indexOfTeam1 < 1) {
			indexOfTeam1 = arrayOfTeamLogo.Length;
		}
		team1Logo.spriteName = ControllerScript.getTeamNameInt(indexOfTeam1);
		ControllerScript.team1 = indexOfTeam1;
		team1Logo.transform.localScale = new Vector3 (0f, 0f, 0f);
		iTween.ScaleTo (team1Logo.gameObject, iTween.Hash ("x", 1, "y", 1, "z", 1, "Time", .05f, "EaseType", "easeOutBounce"));
	}
	public void backButtonClicked()
	{

		if(GameConstants.getPlayerName() == string.Empty)
		{
			status.text = "Enter all fields";
		}
		else
		{
			Object.Instantiate( Resources.Load("Menus/PlayerCustomizationMenu"));
			Destroy(transform.root.gameObject);
		}
	}
	public void countryClicked(){
		Object.Instantiate (Resources.Load ("Menus/TeamSelectMenu"));
		Destroy (transform.root.gameObject);
	}

	public void infoUpdateClicked(){
		Debug.Log ("Your Info Updated :)");
	}

	public void okBtnClicked()
	{
		if (option1.value == true)
		{
			age = 1;	
		}
		else if (option2.value == true)
		{
			age=2;	
		}
		else if(option3.value == true)
		{
			age=3;	
		}
		else 
		{
			age=0;
		}
		
		// Needs a non-empty name and a chosen toggle; age 0 means that no toggle was on.
		if(nameLabel.text != string.Empty && age !=0)
		{
			name = nameLabel.text;
			// This comparison runs before the new name and team are written, so the two reset
			// calls run only when either one differs from what GameConstants reports as current.
			if(indexOfTeam1 != GameConstants.mySelectedTeam || name != GameConstants.getPlayerName())
			{   
				GameConstants.wcQuitAndResetStaticVariables();	
				GameConstants.SuddenDeathQuitAndResetStaticVariables();
			}
			PlayerPrefs.SetString("playerName", name);
			PlayerPrefs.SetInt("playerAge", age);			
			PlayerPrefs.Save();
			GameConstants.saveMySelectedTeam ();
			status.text = "updated";
			if(GameObject.FindGameObjectWithTag("Header") != null)
			{
				GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().updateCoins();
			}
			// With "Tutorial" unlocked, the screen goes to the main menu or the customization menu
			// depending on MenuManager.state, and otherwise runs backButtonClicked after two
			// seconds. Without the unlock, the customization menu opens.
			if(GameConstants.isItemUnlocked("Tutorial"))
			{
				if(MenuManager.state == MenuManager.MenuState.MAIN_MENU)
				{
					Instantiate(PrefabsContainer.instance.MainMenuPrefab);
					Destroy(transform.root.gameObject);
					

				}
				else if(MenuManager.state == MenuManager.MenuState.PLAYER_CUSTOM_MENU)
				{

					Object.Instantiate( Resources.Load("Menus/PlayerCustomizationMenu"));
					Destroy(transform.root.gameObject);
				}
				else
					Invoke("backButtonClicked",2);
			}else
			{
				Destroy(transform.root.gameObject);
				Object.Instantiate(Resources.Load("Menus/PlayerCustomizationMenu"));
			}
		}
		else
		{
			status.text = "enter all fields";
		}

		// Whatever status now shows is used as its own localization key before the language is
		// reloaded.
		status.GetComponent<UILocalize>().key=status.text;
		Localization.LoadAndSelect(Localization.language);
	}
}
