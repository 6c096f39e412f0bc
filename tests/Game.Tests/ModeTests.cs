/*
 * Checks the career modes: the knockout tournament's fee, prizes, restarts and progress; the World
 * Cup's group stage, knockouts, concessions and replays; and the clash bracket. Tests reach each
 * mode from the main and career menus by tap scripts. They win fights with helpers or concede them
 * through the pause menu. They then check coins, counters and saved progress in GameConstants and
 * ClashConstants, often after reloading what was stored.
 */
using UnityEngine;
using Xunit;

public class ModeTests : Game
{
	[Fact]
	public void TheKnockoutFeeIsPaidOnceThenAWonFightPaysItsCoinsAndLeadsToTheNext()
	{
		StartAsReturningPlayer();
		GameConstants.updateCoins(100);
		// With 100 coins the fee cannot be paid, so the mode stays locked and the shortfall is the
		// fee minus 100.
		Tap("click MainMenu careerButtonClicked", "wait 1", "click CareerMenu KnockOutButtonClicked", "click CareerMenu KnockOutButtonClicked", "wait 0.5", "click EntryFeeDialog okButtonClicked", "wait 0.5");
		Assert.Equal(0, GameConstants.isKO_Unlocked());
		Assert.Equal(GameConstants.suddenDeathTournamentEntryFees - 100, GameConstants.neededCoins);

		// updateCoins sets the total, so the paid fee is taken from 1000.
		GameConstants.updateCoins(1000);
		Tap("click InsufficientAmoutDialog closeButtonClicked", "click CareerMenu KnockOutButtonClicked", "click CareerMenu KnockOutButtonClicked", "wait 0.5", "click EntryFeeDialog okButtonClicked", "wait 1");
		Assert.Equal(1000 - GameConstants.suddenDeathTournamentEntryFees, GameConstants.getCoins());
		Assert.Equal(1, GameConstants.isKO_Unlocked());
		Assert.NotNull(Shown("SuddenDeathTournament"));

		Tap("click SuddenDeathTournament nextButtonClicked", "wait 1");
		WinTheFightFromTheVersusScreen();
		// Coins are read before quitting the result menu, so the assertion isolates the prize that
		// quitting adds.
		int before = GameConstants.getCoins();
		Tap("click MatchEndMenu_KO QuitMatchButtonClicked", "wait 1");
		Assert.Equal(before + GameConstants.coinsToWinSuddenDeathMatch, GameConstants.getCoins());

		Tap("click KOMatchEndMenuManager nextMatchButtonClicked", "wait 2");
		Assert.Equal(2, GameConstants.suddenDeathMatchNumber);
		Assert.NotNull(Shown("SuddenDeathTournament"));
		// Reloading the preferences and the tournament state shows that match 2 was saved.
		PlayerPrefs.Reload();
		GameConstants.LoadSuddenDeathTournament();
		Assert.Equal(2, GameConstants.suddenDeathMatchNumber);
	}

	[Fact]
	public void ALostKnockoutFightIsRestartedForCoinsOrKnocksThePlayerOut()
	{
		StartAsReturningPlayer();
		GameConstants.koUnlock(1);
		// The tournament starts at match 3, saved, so a lost fight can be shown to leave the
		// number at 3.
		GameConstants.suddenDeathMatchNumber = 3;
		GameConstants.saveSuddenDeathTournament();
		Tap("click MainMenu careerButtonClicked", "wait 1", "click CareerMenu KnockOutButtonClicked", "wait 1", "click SuddenDeathTournament nextButtonClicked", "wait 1",
			"click VersusMenu3d startMatchButtonClicked", "wait 1", "click WarmUp startMatchButtonClicked", "wait 1");
		Tap("click HUD pauseButtonClicked", "click PauseMenu EndMatchButtonClicked", "click AlertDialog okButtonClicked", "wait 1");
		Assert.Equal("match loss", Shown("KOMatchEndMenuManager").GetComponent<TournamentPostMatchSummary>().bonusLabel.text);

		// A restart confirmed in the alert costs coinsToRestartSuddenDeathMatch and returns to the
		// warm-up of the same fight.
		Tap("click KOMatchEndMenuManager restartButtonClicked", "wait 0.5", "click AlertDialog okButtonClicked", "wait 2");
		Assert.Equal(500 - GameConstants.coinsToRestartSuddenDeathMatch, GameConstants.getCoins());
		Assert.NotNull(Shown("WarmUp"));

		// A second loss, quit this time instead of restarted, ends the tournament: the match
		// number stays 3, the winner flag is 0, and the knocked-out message shows.
		Tap("click WarmUp startMatchButtonClicked", "wait 1", "click HUD pauseButtonClicked", "click PauseMenu EndMatchButtonClicked", "click AlertDialog okButtonClicked", "wait 1",
			"click KOMatchEndMenuManager QuitMatchButtonClicked", "wait 2");
		Assert.Equal(3, GameConstants.suddenDeathMatchNumber);
		Assert.Equal(0, GameConstants.isSuddenMatchWinner);
		Assert.Equal("you are knocked out !!!", Shown("SuddenDeathTournament").GetComponent<SuddenDeathTournamentScript>().message.text);
	}

	[Fact]
	public void AKnockoutFightWonOnPointsPaysAndLeadsToTheNext()
	{
		// One five-second round, so a single jab and an 8-second wait end the fight on points. The
		// quick-match result menu then pays the same prize as a knockout win.
		GameConstants.totTime = 5;
		GameConstants.totRounds = 1;
		StartAsReturningPlayer();
		GameConstants.koUnlock(1);
		Tap("click MainMenu careerButtonClicked", "wait 1", "click CareerMenu KnockOutButtonClicked", "wait 1", "click SuddenDeathTournament nextButtonClicked", "wait 1",
			"click VersusMenu3d startMatchButtonClicked", "wait 1", "click WarmUp startMatchButtonClicked", "wait 1");
		QuietEnemy();
		EnemyAt(1.5f);
		Tap("click HUD Button_Jab_Cross", "wait 8", "click dialog closeDialogButtonClicked", "wait 1", "click RoundUpScoringMenu resumeButtonClicked", "wait 3", "click MatchSummary continueButtonClicked", "wait 1");
		int before = GameConstants.getCoins();

		Tap("click MatchEndMenu_Quick QuitMatchButtonClicked", "wait 1");
		Assert.Equal(before + GameConstants.coinsToWinSuddenDeathMatch, GameConstants.getCoins());
		Tap("click KOMatchEndMenuManager nextMatchButtonClicked", "wait 2");
		Assert.Equal(2, GameConstants.suddenDeathMatchNumber);
	}

	[Fact]
	public void TheEighthKnockoutWinLeadsToTheVictoryAndItsPrize()
	{
		StartAsReturningPlayer();
		GameConstants.koUnlock(1);
		// Starting at match 8, winning it leads on to the Victory Scene rather than to another
		// match.
		GameConstants.suddenDeathMatchNumber = 8;
		GameConstants.saveSuddenDeathTournament();
		Tap("click MainMenu careerButtonClicked", "wait 1", "click CareerMenu KnockOutButtonClicked", "wait 1", "click SuddenDeathTournament nextButtonClicked", "wait 1");
		WinTheFightFromTheVersusScreen();
		Tap("click MatchEndMenu_KO QuitMatchButtonClicked", "wait 1");
		// Read after the fight's own prize, so the difference below is the tournament prize alone.
		int before = GameConstants.getCoins();

		Tap("click KOMatchEndMenuManager nextMatchButtonClicked", "wait 2");

		Assert.Equal("Victory Scene", Application.loadedLevelName);
		Assert.Equal(before + GameConstants.coinsToWinSuddenDeathTournament, GameConstants.getCoins());
		Tap("click KnockoutVictory okButtonClicked", "click Header homeButtonClicked", "wait 2");
		Assert.Equal("MainMenuScene", Application.loadedLevelName);
	}

	[Fact]
	public void AWorldCupGroupWinCountsItsPointsAndPaysAndTheGroupStageGoesOn()
	{
		StartAsReturningPlayer();
		Tap("click MainMenu careerButtonClicked", "wait 1", "click CareerMenu ChampionShipButtonClicked", "wait 0.5", "click EntryFeeDialog okButtonClicked", "wait 1");
		Assert.Equal(500 - GameConstants.wcTournamentEntryFees, GameConstants.getCoins());
		Assert.NotNull(Shown("wcGroupStage"));

		Tap("click wcGroupStage nextButtonClicked", "wait 1");
		// The opponent is read before the fight so its loss can be found in the table afterwards.
		string opponent = GameConstants.tournamentOppenentTeam;
		WinTheFightFromTheVersusScreen();
		Tap("click MatchEndMenu_KO QuitMatchButtonClicked", "wait 1");
		Assert.Equal(500 - GameConstants.wcTournamentEntryFees + GameConstants.totalCoinEarnWCMatchWin, GameConstants.getCoins());

		Tap("click WCMatchEndMenuManager nextMatchButtonClicked", "wait 2");
		Assert.NotNull(Shown("wcGroupStage"));
		// Clearing the teams and reloading them proves the table was saved. The player's team at
		// index 0 has three points and a win, and the opponent has a loss.
		GameConstants.wcPlayingTeams.Clear();
		GameConstants.wcLoadtournamentStaticVariablesValue();
		Assert.Equal(1, GameConstants.wcMatchNumber);
		tournamentTeam own = (tournamentTeam)GameConstants.wcPlayingTeams[0];
		Assert.Equal(3, own.pointss);
		Assert.Equal(1, own.win);
		Assert.Contains(GameConstants.wcPlayingTeams.ToArray(), t => ((tournamentTeam)t).name == opponent && ((tournamentTeam)t).lose == 1);
	}

	[Fact]
	public void ThreeGroupWinsQualifyForTheSemiFinalAndTheFinalsWinPaysTheCup()
	{
		StartAsReturningPlayer();
		WinTheWorldCupGroupStage();
		Assert.NotNull(Shown("wcKnockOuts"));
		// The teams at indices 1 to 3 each show one loss.
		Assert.All(GameConstants.wcPlayingTeams.GetRange(1, 3).ToArray(), team => Assert.Equal(1, ((tournamentTeam)team).lose));
		for (int match = 0; match < 2; match++)
		{
			Tap("click wcKnockOuts nextButtonClicked", "wait 1");
			WinTheFightFromTheVersusScreen();
			Tap("click MatchEndMenu_KO QuitMatchButtonClicked", "wait 1", "click WCMatchEndMenuManager nextMatchButtonClicked", "wait 2");
		}

		Assert.Equal(2, GameConstants.wcknockoutMatch);
		// 500 minus the fee, plus five match wins (three in the group, two in the knockouts), plus
		// the cup prize.
		Assert.Equal(500 - GameConstants.wcTournamentEntryFees + 5 * GameConstants.totalCoinEarnWCMatchWin + GameConstants.coinsToWinCup, GameConstants.getCoins());
		Assert.Equal("Ann(USA)", Shown("wcKnockOuts").GetComponent<wcKnockOutStage>().WinnerLabel.text);
	}

	[Fact]
	public void AConcededWorldCupFightGivesTheOpponentItsPointsAndPaysNothing()
	{
		StartAsReturningPlayer();
		Tap("click MainMenu careerButtonClicked", "wait 1", "click CareerMenu ChampionShipButtonClicked", "wait 0.5", "click EntryFeeDialog okButtonClicked", "wait 1",
			"click wcGroupStage nextButtonClicked", "wait 1", "click VersusMenu3d startMatchButtonClicked", "wait 1", "click WarmUp startMatchButtonClicked", "wait 1");
		string opponent = GameConstants.tournamentOppenentTeam;
		Tap("click HUD pauseButtonClicked", "click PauseMenu EndMatchButtonClicked", "click AlertDialog okButtonClicked", "wait 1", "click WCMatchEndMenuManager nextMatchButtonClicked", "wait 2");

		Assert.Equal(500 - GameConstants.wcTournamentEntryFees, GameConstants.getCoins());
		Assert.NotNull(Shown("wcGroupStage"));
		tournamentTeam own = (tournamentTeam)GameConstants.wcPlayingTeams[0];
		// The player's team gets no points and one loss, and the opponent gets the three points of
		// a win.
		Assert.Equal(new[] { 0, 1 }, new[] { own.pointss, own.lose });
		Assert.Contains(GameConstants.wcPlayingTeams.ToArray(), t => ((tournamentTeam)t).name == opponent && ((tournamentTeam)t).pointss == 3);
	}

	[Fact]
	public void ALostWorldCupKnockoutIsPlayedAgainForCoinsOrLeftForTheMainMenu()
	{
		StartAsReturningPlayer();
		WinTheWorldCupGroupStage();
		int coins = GameConstants.getCoins();
		Tap("click wcKnockOuts nextButtonClicked", "wait 1", "click VersusMenu3d startMatchButtonClicked", "wait 1", "click WarmUp startMatchButtonClicked", "wait 1");
		string opponent = GameConstants.tournamentOppenentTeam;
		// One concede sequence kept as a comma-separated string, split into tap steps at each use.
		// It ends on the loss alert.
		string concede = "click HUD pauseButtonClicked,click PauseMenu EndMatchButtonClicked,click AlertDialog okButtonClicked,wait 1,click WCMatchEndMenuManager nextMatchButtonClicked,wait 1";
		Tap(concede.Split(','));

		// OK on the loss alert charges coinsToRestartwcMatch and reloads the fight scene against
		// the same opponent.
		Tap("click wcLooseAlert okButtonClicked", "wait 2");
		Assert.Equal(coins - GameConstants.coinsToRestartwcMatch, GameConstants.getCoins());
		Assert.Equal("Wrestling_Match", Application.loadedLevelName);
		Assert.Equal(opponent, GameConstants.tournamentOppenentTeam);

		Tap("click WarmUp startMatchButtonClicked", "wait 1");
		Tap(concede.Split(','));
		// Closing the alert instead gives up the replay and returns to the main menu.
		Tap("click wcLooseAlert closeButtonClicked", "wait 2");
		Assert.NotNull(Shown("MainMenu"));
	}

	[Fact]
	public void AConcededClashFightCountsAsLostInTheBracket()
	{
		StartAsReturningPlayer();
		Tap("click MainMenu clashModeButtonClicked", "wait 1", "click ClashModeMenu nextButtonClicked", "wait 1", "click VersusMenu3d startMatchButtonClicked", "wait 1", "click WarmUp startMatchButtonClicked", "wait 1",
			"click HUD pauseButtonClicked", "click PauseMenu EndMatchButtonClicked", "click AlertDialog okButtonClicked", "wait 1", "click QuickMatchEndMenu ResumeButtonClicked", "wait 2");

		// The conceded fight counts as played but not won, and it pays nothing.
		Assert.Equal(1, ClashConstants.totalMatchesPlayed());
		Assert.False(ClashConstants.IsClashLoadWinningMyTeam());
		Assert.Equal(500, GameConstants.getCoins());
	}

	static ClashModeMenuListener ReopenTheClashMenu()
	{
		// The menu state is set before the main menu scene loads, so the scene opens on the clash
		// menu; the wait lets it draw.
		MenuManager.state = MenuManager.MenuState.CLASH_MENU;
		ControllerScript.LoadMainMenuScene();
		Tap("wait 2");
		return Shown("ClashModeMenu").GetComponent<ClashModeMenuListener>();
	}

	/// <summary>The first wrestler's face in each slot of a bracket row.</summary>
	static string[] Sprites(GameObject[] row)
	{
		// Slot order is kept, so two readings of a row can be compared element by element.
		return System.Array.ConvertAll(row, slot => slot.transform.GetChild(0).GetComponent<UISprite>().spriteName);
	}

	[Fact]
	public void TheClashBracketAdvancesWithEachWinAndNamesTheWinnerAfterTheFourthFight()
	{
		StartAsReturningPlayer();
		Tap("click MainMenu clashModeButtonClicked", "wait 1", "click ClashModeMenu nextButtonClicked", "wait 1");
		KnockOutAndSetUpTheLadderFromTheVersusScreen();
		// After the knockout the fight is not won yet: there is no winner, the ladder appears, and
		// the HUD shows its praise.
		Assert.Equal(GameConstants.Winner.NONE, GameConstants.winner);
		Assert.True(LevelManager.instance.ladder.activeSelf);
		Assert.Equal("Great.", Shown("HUD").GetComponent<MarkerManager>().messages.text);
		// Waits in 0.1-second steps, at most 200 of them (20 seconds), until the reward
		// controller's chairGrip is the object tagged ChairGrip.
		for (int i = 0; i < 200 && TitleRewardController.instance.chairGrip != GameObject.FindGameObjectWithTag("ChairGrip"); i++)
		{
			Tap("wait 0.1");
		}
		// the enemy reaches for the briefcase a moment after the player took it
		GameObject.FindGameObjectWithTag("EnemyCollider").transform.position = TitleRewardController.instance.transform.position;
		Tap("wait 20");
		Assert.Equal(GameConstants.Winner.PLAYER, GameConstants.winner);
		// The reward ends up parented under the ChairGrip object, and the player is back below
		// height 1.
		Assert.Equal(GameObject.FindGameObjectWithTag("ChairGrip").transform, TitleRewardController.instance.transform.parent);
		Assert.True(LevelManager.instance.player.transform.position.y < 1f);
		Tap("click MatchEndMenu_KO QuitMatchButtonClicked", "wait 1", "click QuickMatchEndMenu ResumeButtonClicked", "wait 2");
		Assert.Equal(1, ClashConstants.totalMatchesPlayed());

		// winClashMatch records a win without a fight. The player then shows as a semi-finalist,
		// and no winner is named yet.
		ClashConstants.winClashMatch();
		Tap("click PlayerLineUpMenu backButtonClicked", "wait 1", "click MainMenu clashModeButtonClicked", "wait 1");
		ClashModeMenuListener clash = Shown("ClashModeMenu").GetComponent<ClashModeMenuListener>();
		Assert.Equal("w_" + GameConstants.GetSelectedPlayer(0), Sprites(clash.semiFinalist)[0]);
		Assert.Equal("", clash.WinnerLabel.text);
		// The qualifiers row is kept to show later that reopening the menu does not redraw it.
		string[] drawn = Sprites(clash.qualifiers);

		// the final: the bracket drawn so far stays, and the finalist shown is the one met, each time the menu opens
		ClashConstants.winClashMatch();
		clash = ReopenTheClashMenu();
		Assert.Equal(drawn, Sprites(clash.qualifiers));
		string finalist = Sprites(clash.Finalist)[1];
		// The finalist shown is the first selected enemy plus one, and reopening the menu again
		// shows the same one.
		Assert.Equal(finalist, "w_" + (GameConstants.GetSelectedEnemy(0) + 1));
		Assert.Equal(finalist, Sprites(ReopenTheClashMenu().Finalist)[1]);

		// A third recorded win names YOU as the winner. Leaving the menu then resets the bracket,
		// so matches played go back to 0.
		ClashConstants.winClashMatch();
		Assert.Equal("YOU", ReopenTheClashMenu().WinnerLabel.text);
		Tap("click ClashModeMenu backBtn", "wait 1");
		Assert.Equal(0, ClashConstants.totalMatchesPlayed());
	}
}
