/*
 * Builds and shows the knockout bracket from the group results that wcGroupStage left in its
 * static fields, and starts the next knockout match. Start seeds the semifinals across the groups:
 * the group A winner meets the group B runner-up, and the A runner-up meets the B winner. It fills
 * in the final once GameConstants.wcknockoutMatch reaches 1 and shows the champion at 2.
 * ControllerScript.winningTeam carries the last result between scenes and decides whether
 * nextButtonClicked continues or opens the loss menu.
 */
using UnityEngine;
using System.Collections;
#pragma warning disable 168
#pragma warning disable 219
public class wcKnockOutStage : MonoBehaviour {
	public UISprite[]  qualifiers ;
	public UISprite[]  semiFinalist ;
	public UISprite[]  Finalist ;
	public UISprite Winner;
    public UILabel WinnerLabel;
    string opponentTeam;
    string[] wcSemifinalTeam = new string[4];
    string[] wcSemifinalPlayers = new string[4];
    string[] wcfinalTeam = new string[2];
    string[] wcfinalPlayers = new string[2];
    public GameObject nextBtn;

    wcTournament tournament5, tournament6, final;
	void Start () {
		GameConstants.wcLoadWinningTeam ();
        // Before any knockout match the player's team is stored as the current winner, so the
        // first Next press goes on to the semifinal.
        if (GameConstants.wcknockoutMatch == 0) {
            ControllerScript.winningTeam = ControllerScript.getTeamNameInt(GameConstants.mySelectedTeam);
            GameConstants.wcSaveWinningTeam();
        }
			ControllerScript.team1 = GameConstants.mySelectedTeam;
		
		GameConstants.wcLoadtournamentStaticVariablesValue ();

		wcSemifinalTeam[0] = wcGroupStage.a1;
		wcSemifinalTeam[1] = wcGroupStage.b2;
		wcSemifinalTeam[2] = wcGroupStage.a2;
		wcSemifinalTeam[3] = wcGroupStage.b1;

        // team2 becomes the index, among 0 to 8, of the player's semifinal opponent b2.
        for (int i = 0; i < 9; i++) {
            if (wcSemifinalTeam[1] == ControllerScript.getTeamNameInt(i))
            {
                 ControllerScript.team2 = i;
            }
        }

        // groupA may move the player's team into a1 without swapping names, so this swap keeps
        // a1PlayerName with the player whenever their name sits in a2.
        if (wcGroupStage.a2PlayerName.Equals(GameConstants.getPlayerName().ToString()))
        {
            string tmp = wcGroupStage.a1PlayerName;
            wcGroupStage.a1PlayerName = wcGroupStage.a2PlayerName;
            wcGroupStage.a2PlayerName = tmp;
        }

        wcSemifinalPlayers[0] = wcGroupStage.a1PlayerName;
        wcSemifinalPlayers[1] = wcGroupStage.b2PlayerName;
        wcSemifinalPlayers[2] = wcGroupStage.a2PlayerName;
        wcSemifinalPlayers[3] = wcGroupStage.b1PlayerName;
        GameConstants.OpponentPlayerName = wcGroupStage.b2PlayerName;

        semiFinalist[0].GetComponentInChildren<UILabel>().text = wcSemifinalPlayers[0];
        semiFinalist[1].GetComponentInChildren<UILabel>().text = wcSemifinalPlayers[1];
        semiFinalist[2].GetComponentInChildren<UILabel>().text = wcSemifinalPlayers[2];
        semiFinalist[3].GetComponentInChildren<UILabel>().text = wcSemifinalPlayers[3];

        for(int i = 0; i <= 3; i++) { print("value: "+i); }

		super4 ();
		// From the first knockout result on, the final pairs the winner of the player's semifinal
		// with b1, whose slot is fixed.
		if (GameConstants.wcknockoutMatch >= 1) {
            //set UI for qualifying teams
            wcfinalTeam[0] = ControllerScript.winningTeam;
            // If the player won, their name from a1PlayerName is shown; otherwise the name of b2's
            // player, their semifinal opponent, is shown.
            if(ControllerScript.winningTeam.Equals(ControllerScript.getTeamNameInt(GameConstants.mySelectedTeam)))
            {
                wcfinalPlayers[0] = wcGroupStage.a1PlayerName;
                Finalist[0].GetComponentInChildren<UILabel>().text = wcfinalPlayers[0];
            }
            else
            {
                wcfinalPlayers[0] = wcGroupStage.b2PlayerName;
                Finalist[0].GetComponentInChildren<UILabel>().text = wcfinalPlayers[0];
            }
            wcfinalTeam[1] = wcGroupStage.b1;
            wcfinalPlayers[1] = wcGroupStage.b1PlayerName;
            GameConstants.OpponentPlayerName = wcGroupStage.b1PlayerName;
            Finalist[1].GetComponentInChildren<UILabel>().text = wcfinalPlayers[1];
           // Then Goto map with just one opponent team on the map, one team from semi-final stage.
           //You have to win him else lost the word cup championship .
			finalContender ();
		}

        // After the final, the champion is shown and the Next button is removed, so
        // nextButtonClicked cannot start another match.
        if (GameConstants.wcknockoutMatch == 2) {
            Winner.spriteName = ControllerScript.winningTeam;

            if (ControllerScript.winningTeam.Equals(ControllerScript.getTeamNameInt(GameConstants.mySelectedTeam)))
            {
                WinnerLabel.text = GameConstants.getPlayerName().ToString() + "(" + ControllerScript.winningTeam + ")";
            }
            else
            {
                WinnerLabel.text = Finalist[1].GetComponentInChildren<UILabel>().text + "(" + ControllerScript.winningTeam + ")";
            }
            Destroy(nextBtn);
        }
	}

	void Update () {
	
	}
	/// <summary>
	/// Runs for any non-negative knockout count. super4Selection appends four entries, and the
	/// sprite loop reads indices 0 to 3, which are the entries just added only when the list was
	/// empty beforehand.
	/// </summary>
	void super4(){
		if (GameConstants.wcknockoutMatch >= 0) {
			super4Selection ();
			for (int i = 0; i < 4; i++) {
				tournamentTeam teams = (tournamentTeam)GameConstants.wcSFTeams[i];
				semiFinalist[i].spriteName = teams.name;
			}
			tournament6 = new wcTournament ();
			tournament6.intialized (GameConstants.wcSFTeams, 0, 3);
			GameConstants.wcSavetournamentStaticVariablesValue ();
		}
	
	}
	/// <summary>
	/// Reloads saved state, then appends the four semifinal seeds in bracket order, passing each
	/// one's slot index as the fourth constructor argument.
	/// </summary>
	public void super4Selection(){
		GameConstants.wcLoadtournamentStaticVariablesValue ();
		if (GameConstants.wcSFTeams == null) {
			GameConstants.wcSFTeams = new System.Collections.ArrayList();
		}
		for (int i = 0; i < 4; i++) {
			tournamentTeam tmp = new tournamentTeam(wcSemifinalTeam[i],wcSemifinalPlayers[i] ,0, i, false, 0, 0, 0, false);
			GameConstants.wcSFTeams.Add (tmp);
		}
	}

	/// <summary>
	/// Appends the two finalists, copies the first two list entries onto the final sprites and
	/// labels, and sets team2 to the second finalist's index among 0 to 8.
	/// </summary>
	void finalContender(){
		if (GameConstants.wcknockoutMatch >= 1) {
			GameConstants.wcLoadtournamentStaticVariablesValue ();
			if (GameConstants.wcFinalTeams == null) {
				Debug.Log (" tournament playing teams was null . ");
				GameConstants.wcFinalTeams = new System.Collections.ArrayList ();
			}
			for (int i = 0; i < 2; i++) {
				tournamentTeam tmp = new tournamentTeam (wcfinalTeam[i], wcfinalPlayers[i],0, i, false, 0, 0, 0, false);
				GameConstants.wcFinalTeams.Add (tmp);
			}
            for (int i = 0; i < 2; i++)
            {
                tournamentTeam teams = (tournamentTeam)GameConstants.wcFinalTeams[i];
                Finalist[i].spriteName = teams.name;
                wcfinalPlayers[i] = teams.PlayerName;
                Finalist[i].GetComponentInChildren<UILabel>().text = wcfinalPlayers[i];
                for (int j = 0; j < 9; j++)
                {
                    if (wcfinalTeam[1] == ControllerScript.getTeamNameInt(j))
                    {
                        ControllerScript.team2 = j;
                    }
                }
            }
            final = new wcTournament ();
			final.intialized (GameConstants.wcFinalTeams, 0, 1);
			GameConstants.wcSavetournamentStaticVariablesValue ();

		}

	}
	/// <summary>
	/// Goes back to the group stage menu.
	/// </summary>
	public void backBtn(){
		MenuManager.state = MenuManager.MenuState.WORLDCUP_MENU;
		Instantiate(Resources.Load("Menus/wcGroupStage"));
		Destroy(transform.root.gameObject); 
	 }

	/// <summary>
	/// Continues only if the last recorded winner is the player's team; otherwise the loss menu
	/// opens.
	/// </summary>
	public void nextButtonClicked(){
        //if player win this match
		if(ControllerScript.winningTeam.Equals(ControllerScript.getTeamNameInt(GameConstants.mySelectedTeam))){
				GameModeManager.mode = GameModeManager.GameMode.QUARTERFINAL;
				MenuManager.state = MenuManager.MenuState.WCKNOCKOUTS;
				// At count 0 the opponent is the other side of the first semifinal. If the player
				// is not in slot 0 the loss menu opens, and the versus menu is still loaded and
				// this menu destroyed.
				if(GameConstants.wcknockoutMatch == 0){
					if(semiFinalist[0].spriteName.Equals(ControllerScript.getTeamNameInt(GameConstants.mySelectedTeam))){    // my team is in first semifinal or not;.
						GameConstants.tournamentOppenentTeam = semiFinalist[1].spriteName;									  // choose the team for opponent from first semifianl
					} else {
					    Instantiate(Resources.Load("SubMenus/wcLossMenu"));
                        print ("You loosed the tournament");
				    }
					Instantiate(Resources.Load("SubMenus/VersusMenu3d"));
					Destroy(transform.root.gameObject); 
				}
				// At count 1 the opponent is the other finalist; a count of 2 matches neither
				// branch.
				if(GameConstants.wcknockoutMatch == 1){
				if(Finalist[0].spriteName.Equals(ControllerScript.getTeamNameInt(GameConstants.mySelectedTeam))){    // my team is in final or not;.
					GameConstants.tournamentOppenentTeam = Finalist[1].spriteName;									  // choose the team for opponent from final
				} else {
                    Instantiate(Resources.Load("SubMenus/wcLossMenu"));
                    print ("You loosed the tournament");
				}
				Instantiate(Resources.Load("SubMenus/VersusMenu3d"));
				Destroy(transform.root.gameObject); 
			}
		} else {
            Instantiate(Resources.Load("SubMenus/wcLossMenu"));
            print("You lost the tournament...");
        }
	}
}
