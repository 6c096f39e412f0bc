/*
 * The World Cup's post-match screen. It counts the match that was just played: in the group stage
 * the winner of the pair gets the win and three points and the loser the loss, and the match count
 * goes up; in the knockouts a win advances to the final or takes the cup (the winning team is kept
 * for the knockout menu), a loss hands the winning team to the opponent. A won match pays its coins,
 * the cup its prize. Then the World Cup menu opens again, or after a lost knockout match the offer to
 * play it again for coins (wcLooseAlert).
 */
using UnityEngine;

public class WCMatchEndMenuManager : MonoBehaviour 
{
	public UILabel coinLabel;
	public UILabel bonusLabel;
	bool lostKnockout;

	void Start () 
	{
		GameObject ui = GameObject.FindGameObjectWithTag("UI");
		if (ui != null)
		{
			AdConstants.currentState =  AdConstants.States.OnGameOver;
			ui.GetComponent<AdController>().ChangeState();
		}
		GameConstants.recordAMatchComplete();
		bool won = GameConstants.winner == GameConstants.Player.PLAYER_ONE;
		string ownTeam = ControllerScript.getTeamNameInt(GameConstants.mySelectedTeam);
		int coinsToAdd = 0;
		if(GameConstants.wcMatchNumber < 3)
		{
			foreach(tournamentTeam team in GameConstants.wcPlayingTeams)
			{
				bool winner = team.name == (won ? ownTeam : GameConstants.tournamentOppenentTeam);
				bool loser = team.name == (won ? GameConstants.tournamentOppenentTeam : ownTeam);
				if(winner)
				{
					team.win++;
					team.pointss += 3;
				}
				else if(loser)
				{
					team.lose++;
				}
			}
			GameConstants.wcMatchNumber++;
		}
		else
		{
			ControllerScript.winningTeam = won ? ownTeam : GameConstants.tournamentOppenentTeam;
			lostKnockout = !won;
			GameConstants.wcSaveWinningTeam();
			if(won)
			{
				GameConstants.wcknockoutMatch++;
				if(GameConstants.wcknockoutMatch == 2)
				{
					coinsToAdd += GameConstants.coinsToWinCup;
				}
			}
		}
		if(won)
		{
			GameConstants.recordAMatchWon();
			coinsToAdd += GameConstants.totalCoinEarnWCMatchWin;
			GameConstants.updateCoins(GameConstants.getCoins() + coinsToAdd);
			bonusLabel.text = "reward";
		}
		else
		{
			bonusLabel.text = "match loss";
		}
		coinLabel.gameObject.GetComponent<NGUICountingLabelScript>().endingValue = coinsToAdd;
		coinLabel.text = coinsToAdd.ToString();
		GameConstants.wcSavetournamentStaticVariablesValue();
		ControllerScript.displayRateUsDialog ();
	}

	public void nextMatchButtonClicked()
	{
		Time.timeScale = 1;
		if(lostKnockout)
		{
			Instantiate(Resources.Load("SubMenus/wcLooseAlert"));
			Destroy(transform.root.gameObject);
			return;
		}
		MenuManager.state = MenuManager.MenuState.WORLDCUP_MENU;
		ControllerScript.LoadMainMenuScene();
		Destroy(transform.root.gameObject);
	}
}
