using UnityEngine;
using System.Collections;

public class ClashConstants : MonoBehaviour {

    public static int matchNumber = 0;
    public static int totalMatches = 4;
    public static int clashTournamentSave = 0;

    public static bool lastMatchWinbyMe = true;
    public static System.Collections.ArrayList clashPlayingTeams = new System.Collections.ArrayList();       //list of teams participated
    public static System.Collections.ArrayList clashQuarterFinalTeams = new System.Collections.ArrayList();        //select team gonaa sb in top 8
    public static System.Collections.ArrayList clashKOTeams = new System.Collections.ArrayList();           //team clash order of matches in top 8
    public static System.Collections.ArrayList clashSFTeams = new System.Collections.ArrayList();            //top 4 teams participated
    public static System.Collections.ArrayList clashFinalTeams = new System.Collections.ArrayList();           //select team after winning match4

    void Start () {
	
	}
	
	void Update () {
	   
	}


    public static void clashSavetournamentStaticVariablesValue()
    {
        PlayerPrefs.SetInt("clashTournamentSave", 1);
        PlayerPrefs.SetInt("clashMatchNumber", matchNumber);
        clashSaveWinningTeam();
        PlayerPrefs.Save();             //save it now
    }


    public static void clashLoadtournamentStaticVariablesValue()
    {
        clashTournamentSave = PlayerPrefs.GetInt("clashTournamentSave", 0);
        clashPlayingTeams.Clear();
        matchNumber = PlayerPrefs.GetInt("clashMatchNumber", 0);  //match number played

        if (IsClashLoadWinningMyTeam())
        {
            lastMatchWinbyMe = true;
        }
        else
        {
            lastMatchWinbyMe = false;
        }
    }


    public static void clashResetTournament()
    {
        clashPlayingTeams.Clear();      //clear the players choosen for clash
        clashQuarterFinalTeams.Clear();
        clashKOTeams.Clear();
        clashSFTeams.Clear();
        clashFinalTeams.Clear();            //clear final tournament teams

        matchNumber = 0;            //match number reseted
        clashTournamentSave = 0;
        PlayerPrefs.SetInt("clashTournamentSave", 0);
        PlayerPrefs.SetInt("clashMatchNumber", 0);
        PlayerPrefs.SetInt("ClashModeStarted", 0);              //tournament lobby not started at all
        PlayerPrefs.SetInt("SelectedTop8", 0);
        PlayerPrefs.SetInt("SelectedTop4", 0);
        PlayerPrefs.SetInt("SelectedTop1", 0);

        lastMatchWinbyMe = true;               //lastmatch winning team made to my team so i can choose the team in top 8
        clashSaveWinningTeam();

    }

    public static void clashSaveWinningTeam()
    {
        if (lastMatchWinbyMe)
        {
            PlayerPrefs.SetInt("ClashWinner", 1);
        }
        else
        {
            PlayerPrefs.SetInt("ClashWinner", 0);
        }
        PlayerPrefs.Save();
    }

    public static bool IsClashLoadWinningMyTeam()
    {
        return PlayerPrefs.GetInt("ClashWinner", 1) == 1;
    }


    public static int totalMatchesPlayed()
    {
        return PlayerPrefs.GetInt("clashMatchNumber", 0);        //match number played
    }



    public static void getTop8Teams()
    {
        if (IsClashLoadWinningMyTeam())
        {
        }
    }


    //make last match win to true
    //increases match count
    //and save everything
    public static void winClashMatch()
    {
        clashLoadtournamentStaticVariablesValue();
        lastMatchWinbyMe = true;
        clashSaveWinningTeam();
        matchNumber++;
        clashSavetournamentStaticVariablesValue();
    }

    //make last match win to false
    //increases match count
    //and save everything
    public static void looseClashMatch()
    {
        clashLoadtournamentStaticVariablesValue();
        lastMatchWinbyMe = false;
        clashSaveWinningTeam();
        matchNumber++;
        clashSavetournamentStaticVariablesValue();
    }


}
