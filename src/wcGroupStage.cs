/*
 * Runs the world cup group stage: it builds an eight-team field with the player's team first,
 * splits it into two four-team groups, shows each group's standings and sends the player on to the
 * next match, the knockouts or a loss menu. Start must call teamLineUp before loadtournamentTeams,
 * because the first-match team list is built from wcTeamArray. groupA and groupB store the top two
 * teams and player names of each group in static fields, which wcKnockOutStage reads as semifinal
 * seeds. Progress lives in GameConstants and is saved at the start of nextButtonClicked.
 */
using UnityEngine;
using System.Collections;
#pragma warning disable 168
#pragma warning disable 219
public class wcGroupStage : MainMenuListener
{

	/// <summary>
	/// Counts taps on the reset control; resetWorldCup acts on the second tap.
	/// </summary>
	int resetCount ;
	public UILabel resetCounter ;
	public UILabel group ;
	public UILabel matchTitleLabel;
	public UISlider matchProgressBar;
	public UILabel progressPercentage ;

    //containers
    public GameObject[] wcGroupA;
    public GameObject[] wcGroupB;
    public GameObject[] wcGroupC;
    public GameObject[] wcGroupD;
    //group container
    public GameObject gA;
    public GameObject gB;
    public GameObject gC;
    public GameObject gD;

    /**
     * - used to track teams in both group A and B for entering match clash 
     */ 
    public static string a1;
    public static string b1;
    public static string c1;
    public static string d1;
    public static string a2;
    public static string b2;
    public static string c2;
    public static string d2;

    // used to track the players in both the group A and B for entering match clash and leatter display the player name .(name strock).
    public static string a1PlayerName;
    public static string b1PlayerName;
    public static string a2PlayerName;
    public static string b2PlayerName;
    public GameObject groupAButtonPressedState;
    public GameObject groupBButtonPressedState;
    /// <summary>
    /// tournament1 holds entries 0 to 3 of GameConstants.wcPlayingTeams (group A), and tournament2
    /// holds entries 4 to 7 (group B).
    /// </summary>
    wcTournament tournament1 , tournament2, tournament3, tournament4;
    string[] teamNamesArray;
    string[] PlayerNamesArray;
	/// <summary>
	/// Names of the eight entrants; after teamLineUp, slot 0 holds the player's selected team.
	/// </summary>
	string[] wcTeamArray = new string[8];
	string[] wcTeamPlayerName = new string[28];
    void Awake()
    {
        groupBButtonPressedState.SetActive(false);
    }

	public void loadtournamentTeams(){
		GameConstants.wcLoadtournamentStaticVariablesValue ();
		matchTitleLabel.text = "Match # "+GameConstants.wcMatchNumber;
		// A new tournament is recognised by match 0 with an empty team list; otherwise the loaded
		// list is kept, so results carry over.
		if(GameConstants.wcMatchNumber == 0 && GameConstants.wcPlayingTeams.Count <= 0){
			tournamentRandomTeamSelection ();
		}
	}
	void Start () {
		resetCount = 0;
		resetCounter.text = "Reset All";
        GameConstants.loadMySelectedTeam();
        GameConstants.wcLoadWinningTeam();
        ControllerScript.team1  = GameConstants.mySelectedTeam; 
        ControllerScript.myPlayerName = GameConstants.getPlayerName(); 
        PlayerNamesArray = ControllerScript.getArrayOfPlayerNames();
        teamNamesArray = ControllerScript.getArrayOfPlayingTeams();

        // Must come before loadtournamentTeams, because tournamentRandomTeamSelection copies
        // wcTeamArray, which this call fills.
        teamLineUp();

		loadtournamentTeams ();
		tournament1 = new wcTournament ();
		// Both splits read wcPlayingTeams up to index 7, so the list needs at least eight entries.
		tournament1.intialized (GameConstants.wcPlayingTeams, 0, 3);
		tournament2 = new wcTournament ();
		tournament2.intialized (GameConstants.wcPlayingTeams, 4, 7);

		// Before the first match every team still has zero points, so the built order is kept;
		// after that each group is ranked by points, highest first.
		if(GameConstants.wcMatchNumber >= 1) {
			tournament1.wcTeams.Sort (new sortPlayerStatsSpeed());
			tournament2.wcTeams.Sort (new sortPlayerStatsSpeed());
		}
		
		gA.SetActive (true);
		gB.SetActive (false);
		groupA ();

		// Marks as playing only the first team whose match number equals the current match.
		for (int i = 0; i <GameConstants.wcPlayingTeams.Count ; i++) {			
			tournamentTeam teams =(tournamentTeam)GameConstants.wcPlayingTeams[i];
			if(teams.matchNumber == GameConstants.wcMatchNumber ){
				teams.playing = true;
				break;
			}
		}
		matchProgressBar.value = 0.0f;
	}
	
	/// <summary>
	/// Unsubscribes from the static event after opening the knockouts, so a later dialog confirm
	/// does not call back into this destroyed menu.
	/// </summary>
	void AlertDialogConfirmButtonClicked(){
		Instantiate (Resources.Load ("Menus/wcKnockOuts"));
		Destroy (transform.root.gameObject);
		AlertDialogManager.AlertDialogConfirmButtonClicked -= AlertDialogConfirmButtonClicked;
	}
	void LateUpdate () {
		// The bar moves toward wcMatchNumber/3 by 0.005 per frame. At match 2 the target is 0.667,
		// reached after about 134 frames from zero. The <= test can carry it one step past the
		// target.
		if (GameConstants.wcMatchNumber >= 1) {
			float value = GameConstants.wcMatchNumber;
			value /= 3.0f;
			if(matchProgressBar.value <= value){
				matchProgressBar.value = matchProgressBar.value+0.005f;
			}
			progressPercentage.text = ""+GameConstants.wcMatchNumber+"/3";
		}else{
			matchProgressBar.value = 0.001f;
			progressPercentage.text = "0/3";
		}
	}

	public void teamLineUp(){
		gA.SetActive (true);
		gB.SetActive (false);
		gC.SetActive (false);
		gD.SetActive (false);
		// Slot 0 of both team arrays becomes the player's team.
		teamNamesArray [0] = ControllerScript.getTeamNameInt(GameConstants.mySelectedTeam);
		int j = 0;
		wcTeamArray [j] = teamNamesArray [0];
		wcTeamPlayerName [j] = GameConstants.getPlayerName ().ToString();
		// Copies entries 1 to 7. Where the team at index i has the player's team name, the last
		// team and player names from the lookup tables take its place, so the player's team is not
		// listed twice. For example, with selected team 3, index 3 receives the last entry's
		// names.
		for(int i = 1 ; i < 8 ; i++){
			if (ControllerScript.getTeamNameInt (i).Equals (ControllerScript.getTeamNameInt (GameConstants.mySelectedTeam))) {
                print("matched: " + teamNamesArray[i]);
                teamNamesArray[i] = ControllerScript.getTeamNameInt(teamNamesArray.Length - 1);
                PlayerNamesArray[i] = ControllerScript.getPlayerNameInt(PlayerNamesArray.Length - 1);
			}
            wcTeamArray[i] = teamNamesArray[i];
            wcTeamPlayerName[i] = PlayerNamesArray[i];
		}
	}

    /**
     * - group A representation  - player  A, B, C, D --> you, team2, team3, team4.
     */ 
	public void groupA(){
        // Fills four rows from tournament1, whose order is the points ranking once at least one
        // match has been played.
        GameConstants.loadMySelectedTeam();
        groupAButtonPressedState.SetActive(true);
        groupBButtonPressedState.SetActive(false);
        gA.SetActive(true);
        gB.SetActive(false);

        for (int i = 0; i < 4; i++)
        {
            tournamentTeam teams = (tournamentTeam)tournament1.wcTeams[i];
            // Labels are taken by position in GetComponentsInChildren order (win, lose, draw,
            // player name, points), so the prefab's child order must match.
            UILabel[] labelArray = wcGroupA[i].GetComponentsInChildren<UILabel>();
            wcGroupA[i].GetComponentInChildren<UISprite>().spriteName = teams.name;
            labelArray[0].text = teams.win.ToString();
            labelArray[1].text = teams.lose.ToString();
            labelArray[2].text = teams.draw.ToString();
            labelArray[3].text = teams.PlayerName.ToString();
            labelArray[4].text = teams.pointss.ToString();
            // The player name also serves as the localization key, and the language is reloaded so
            // the label is translated again.
            labelArray[3].GetComponent<UILocalize>().key = labelArray[3].text;
			Localization.LoadAndSelect (Localization.language);

            if (i == 0)
            {
                a1PlayerName = labelArray[3].text;
            }
            else if (i == 1)
            {
                a2PlayerName = labelArray[3].text;
            }
				
        }
        // a1 and a2 are the team names of the top two rows, read back from the sprites just set.
        a1 = wcGroupA[0].GetComponentInChildren<UISprite>().spriteName;
        a2 = wcGroupA[1].GetComponentInChildren<UISprite>().spriteName;

        // If the player's team is second it is moved to a1, which nextButtonClicked and the
        // knockout seeding treat as the player's slot. The player names are not swapped here;
        // wcKnockOutStage realigns them.
        if (a2 == ControllerScript.getTeamNameInt(GameConstants.mySelectedTeam)) {
            a1 = wcGroupA[1].GetComponentInChildren<UISprite>().spriteName;
            a2 = wcGroupA[0].GetComponentInChildren<UISprite>().spriteName;
        }

	}

	/// <summary>
	/// Renders group B from tournament2 in the same way, storing b1, b2 and their player names
	/// without reordering.
	/// </summary>
	public void groupB(){
		gA.SetActive (false);
		gB.SetActive (true);
        groupAButtonPressedState.SetActive(false);
        groupBButtonPressedState.SetActive(true);
		for (int i = 0; i < 4; i++) {
			tournamentTeam teams = (tournamentTeam)tournament2.wcTeams[i];
			wcGroupB[i].GetComponentInChildren<UISprite>().spriteName = teams.name;                       
			UILabel[] labelArray = wcGroupB[i].GetComponentsInChildren<UILabel>();                    
			labelArray[0].text = teams.win.ToString();
			labelArray[1].text = teams.lose.ToString();
			labelArray[2].text = teams.draw.ToString();
			labelArray[3].text = teams.PlayerName.ToString();
			labelArray[4].text = teams.pointss.ToString();
            labelArray[3].GetComponent<UILocalize>().key = labelArray[3].text.ToString();
			Localization.LoadAndSelect (Localization.language);
			
            if (i == 0)
            {
                b1PlayerName = labelArray[3].text;
            }
            else if (i == 1)
            {
                b2PlayerName = labelArray[3].text;
            }

		}
        b1 = wcGroupB[0].GetComponentInChildren<UISprite>().spriteName;
        b2 = wcGroupB[1].GetComponentInChildren<UISprite>().spriteName;
	}
	
	public void nextButtonClicked(){
		// Saves progress, then redraws both groups so a1, a2, b1 and b2 match the current
		// standings before they are tested.
		GameConstants.wcSavetournamentStaticVariablesValue ();

		groupA ();
		groupB ();
	
		if (GameConstants.wcMatchNumber == 3) {

            #region alert dailog message -->customized 
            // The confirm dialog opens only when the player's team leads group A and no knockout
            // match has been played; its confirm handler then loads the knockouts.
            if (GameConstants.wcMatchNumber == 3 && a1 == ControllerScript.getTeamNameInt(GameConstants.mySelectedTeam) && GameConstants.wcknockoutMatch == 0)
            {
                AlertDialogManager.AlertDialogConfirmButtonClicked += AlertDialogConfirmButtonClicked;
                groupA ();
                groupB ();
                AlertDialogManager.descriptionText = "good job. advanced to knockout stage !!!";
                AlertDialogManager.shouldShowCoinWidget = false;
                AlertDialogManager.enableCloseButton = true;

                Instantiate(Resources.Load("SubMenus/AlertDialog"));
             
            }
            #endregion

            #region  group stage winner decider
            // Finishing in either of group A's top two slots qualifies, but the knockouts open
            // directly here only after a knockout match has been played. Any other position opens
            // the loss menu.
            if (a1 == ControllerScript.getTeamNameInt(GameConstants.mySelectedTeam)||a2 == ControllerScript.getTeamNameInt(GameConstants.mySelectedTeam)) {
                   
                     if(GameConstants.wcknockoutMatch > 0){
                        Instantiate(Resources.Load("Menus/wcKnockOuts"));
                        Destroy(transform.root.gameObject);
                    }

                 } else {
                     Instantiate(Resources.Load("SubMenus/wcLossMenu"));
            }
            #endregion
		} else {
            #region group stage middle loader
            // Walks group A in its current order and picks the first team that has not yet met the
            // player and is not the player's team. The opponent names and team2 are written for
            // every team checked, so the chosen team's values are the ones left at the break; if
            // no team qualifies, the fourth team's values remain.
            for (int i = 0; i < 4; i++) {
				tournamentTeam teams = (tournamentTeam) tournament1.wcTeams[i];
				GameConstants.OpponentPlayerName = teams.PlayerName;
				GameConstants.OpponentTeamName = teams.name;
                // team2 becomes the index, among 0 to 8, whose team name matches the opponent.
                for (int j = 0; j < 9; j++)
                {
                    if (ControllerScript.getTeamNameInt(j) == GameConstants.OpponentTeamName)
                    {
                        ControllerScript.team2 = j;
                        print ("-" + ControllerScript.getTeamNameInt (ControllerScript.team2));
                    }
                }
                if (teams.alreadyPlayedWithHost == false && teams.name != ControllerScript.getTeamNameInt(GameConstants.mySelectedTeam)) {
					teams.alreadyPlayedWithHost = true;
					GameConstants.tournamentOppenentTeam = teams.name;
					break;
				}
			}
			Instantiate(Resources.Load("SubMenus/VersusMenu3d"));
            Destroy(transform.root.gameObject);
			#endregion
		}
	}

    public void backButtonClicked()
    {

        // Once the knockout count is 2, leaving asks whether to reset the tournament instead of
        // going back to the career menu.
        if (GameConstants.wcknockoutMatch == 2)
        {
            AlertDialogManager.AlertDialogConfirmButtonClicked += resetWorldCupAllSettings;
            AlertDialogManager.descriptionText = "current tournament will be reset?";
            AlertDialogManager.enableCloseButton = true;
            AlertDialogManager.shouldShowCoinWidget = false;
            Instantiate(Resources.Load("SubMenus/AlertDialog"));
        }
        else
        {
            MenuManager.state = MenuManager.MenuState.CAREER_MENU;
            Instantiate(Resources.Load("Menus/CareerMenu"));
            Destroy(transform.root.gameObject);
        }
       
      
    }
    /// <summary>
    /// Handles the reset confirm: it opens the career menu, clears world cup state, destroys this
    /// menu and unsubscribes itself.
    /// </summary>
    void resetWorldCupAllSettings(){
		Instantiate (Resources.Load ("Menus/CareerMenu"));
		GameConstants.wcQuitAndResetStaticVariables ();
		resetCount = 0;
		Destroy (transform.root.gameObject);
        AlertDialogManager.AlertDialogConfirmButtonClicked -= resetWorldCupAllSettings;
	}

	/// <summary>
	/// Orders the field as the player's team, then indexes 7, 6, 5 and 4, then 3, 2 and 1. Group A
	/// therefore starts as the player plus entrants 7, 6 and 5, and group B as 4, 3, 2 and 1. Each
	/// team's array index is passed as the fourth constructor argument, with 0 for the player.
	/// </summary>
	public void tournamentRandomTeamSelection(){
		if (GameConstants.wcPlayingTeams == null) {
			GameConstants.wcPlayingTeams = new System.Collections.ArrayList();
		}
		tournamentTeam tmp = new tournamentTeam(wcTeamArray[0], wcTeamPlayerName[0],0, 0, false, 0, 0, 0, false);
		GameConstants.wcPlayingTeams.Add (tmp);
		for (int i = wcTeamArray.Length-1;  i >= wcTeamArray.Length-4; i--) {
			tmp = new tournamentTeam(wcTeamArray[i], wcTeamPlayerName[i], 0, i, false, 0, 0, 0, false);
			GameConstants.wcPlayingTeams.Add (tmp);
		}
		for (int i = wcTeamArray.Length-5; i >= 1; i--) {
			tmp = new tournamentTeam(wcTeamArray[i], wcTeamPlayerName[i],0, i, false, 0, 0, 0, false);
			GameConstants.wcPlayingTeams.Add (tmp);
		}
	}

	/// <summary>
	/// Needs two taps: the first only changes the label to a prompt, and the second resets all
	/// world cup state and opens the main menu.
	/// </summary>
	public void resetWorldCup(){
		resetCount++;
		if (resetCount == 1) {
			resetCounter.text = "Tap Again";
		}
		if (resetCount == 2) {
			Instantiate (Resources.Load ("Menus/MainMenu"));
			GameConstants.wcQuitAndResetStaticVariables ();
            resetCount = 0;
            resetCounter.text = "Reset All";
            Destroy(transform.root.gameObject); 
        }

	}

    #region sortPlayerStatsSpeed for group stage
    /// <summary>
    /// Orders teams by points, highest first. For 3 against 6 points Compare returns 1, so the
    /// 6-point team sorts first. Equal points return 0, and ArrayList.Sort does not keep such teams
    /// in their prior order.
    /// </summary>
    class sortPlayerStatsSpeed : System.Collections.IComparer
    {
        int System.Collections.IComparer.Compare(object a, object b)
        {
            tournamentTeam aa = (tournamentTeam)a;
            tournamentTeam bb = (tournamentTeam)b;
            if (aa.pointss < bb.pointss) { return 1; }
            if (aa.pointss > bb.pointss) { return -1; }
            return 0;
        }
    }
    #endregion 

}
