/*
 * Holds static tournament state: the current mode, the match index, and the list of drawn
 * opponents. The title and skill lookups index four-entry arrays, so matchNumber must be 0 to 3.
 * Random selection fills the list up to tournamentTotalMatches, and the reset method clears it
 * between runs.
 */
using UnityEngine;
using System.Collections;

public class GameModeManager : MonoBehaviour 
{
	public enum GameMode
	{
		QUICK_MATCH,
		TOURNAMENT,		
		WORLDCUP,
		LEAGUE,
		SUDDEN_DEATH,
		QUARTERFINAL,
		WCKNOCKOUTS
	}

	public static GameMode mode;
	public static int tournamentMatchNumber = 0;
	public static int tournamentTotalMatches = 4;
	public static ArrayList tornamentPlayingTeams = new ArrayList();

	public static string tournamentMatchTitle(int matchNumber)
	{
		string[] titles = {"Qualifying","First Round", "Semi Final","Final"}; 
		return titles[matchNumber];
	}
	
	public static string  tournamentTeamsSkillLevelPercentage(int matchNumber)
	{
		int[] percentages = {60,70,80,90};
		// The int overload of Random.Range excludes its upper bound, so match 2 yields "80%" to
		// "88%".
		return string.Empty + (percentages[matchNumber]+Random.Range(0,9))+"%";
	}

	public static void tournamentRandomTeamSelection()
	{
		if(tornamentPlayingTeams == null)
		{
			tornamentPlayingTeams = new ArrayList();
		}
		string[] teamsPlaying = ControllerScript.getArrayOfTeams();
		// Draws only from indices 0 to 8, so the team array needs at least nine entries. A
		// duplicate or the player's own team triggers a recursive retry.
		int random = Random.Range(0,9);
		string newTeamToAdd = teamsPlaying[random];
		if(!tornamentPlayingTeams.Contains(newTeamToAdd) && !newTeamToAdd.Equals(ControllerScript.team1))
		{
			tornamentPlayingTeams.Add(newTeamToAdd);
			Debug.Log(ControllerScript.team1 + " VS "+ newTeamToAdd);
			if(tornamentPlayingTeams.Count<tournamentTotalMatches)
			{
				tournamentRandomTeamSelection();
			}
		}
		else
		{
			tournamentRandomTeamSelection();
		}
	}

	public static void tournamentQuitAndResetStaticVariables()
	{
		tornamentPlayingTeams.Clear();
		tournamentMatchNumber = 0;
	}
}
