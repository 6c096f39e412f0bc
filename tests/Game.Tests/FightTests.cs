/*
 * Checks the fight's core rules: when a strike lands, when a guard stops damage, how a knockout
 * ends a match and opens the next level, and how the round clock ends rounds. Tests place the
 * enemy at a set distance with EnemyAt, often call QuietEnemy first, then tap HUD buttons. They
 * read life, hit counters and the winner from GameConstants and LevelManager.
 */
using UnityEngine;
using Xunit;

public class FightTests : Game
{
	[Fact]
	public void AStrikeHurtsTheEnemyOnlyWithinReachAndWhenHeDoesNotGuard()
	{
		StartTheFirstLevelsFight();
		QuietEnemy();

		// At distance 4 the jab is out of reach: it counts as a thrown hit but not a successful
		// one, and life stays at 100. At 1.5 the same jab lands.
		EnemyAt(4f);
		Tap("click HUD Button_Jab_Cross", "wait 1");
		Assert.Equal(100f, GameConstants.enemyLife);
		Assert.Equal(1, LevelManager.instance.plTotalHitsPerRound);
		Assert.Equal(0, LevelManager.instance.plSuccessHitsPerRound);

		EnemyAt(1.5f);
		Tap("click HUD Button_Jab_Cross", "wait 1");
		Assert.True(GameConstants.enemyLife < 100f);
		Assert.Equal(1, LevelManager.instance.plSuccessHitsPerRound);
		float afterHit = GameConstants.enemyLife;

		// A guard chance of 1 with guarding already set means the next jab takes no life.
		AiScript.instance.guardChance = 1f;
		AiScript.instance.guarding = true;
		Tap("click HUD Button_Jab_Cross", "wait 1");
		Assert.Equal(afterHit, GameConstants.enemyLife);
	}

	[Fact]
	public void AGuardingPlayerTakesNoDamageFromTheEnemysStrikes()
	{
		StartTheFirstLevelsFight();
		EnemyAt(1.5f);
		AiScript.instance.weaponChance = 0f;

		// While the block is held for 8 seconds the enemy throws hits, but none succeed. After
		// release, 6 more seconds are enough for one to land.
		Tap("click HUD blockPressed", "wait 8");
		Assert.True(LevelManager.instance.aiTotalHitsPerRound > 0);
		Assert.Equal(0, LevelManager.instance.aiSuccessHitsPerRound);
		Assert.Equal(100f, GameConstants.playerLife);

		Tap("click HUD blockReleased", "wait 6");
		Assert.True(GameConstants.playerLife < 100f);
	}

	[Fact]
	public void AKnockOutEndsTheMatchAndTheResultMenuNamesTheWinner()
	{
		StartTheFirstLevelsFight();
		Assert.False(GameConstants.isItemUnlocked("1_Level_2"));
		QuietEnemy();
		// Enemy life is set low enough that the single jab below ends the match by knockout.
		GameConstants.enemyLife = 4f;
		EnemyAt(1.5f);

		Tap("click HUD Button_Jab_Cross", "wait 5");

		Assert.Equal(GameConstants.Winner.PLAYER, GameConstants.winner);
		Assert.Equal(GameConstants.WinStatus.KNOCKOUT, GameConstants.winStatus);
		KOMatchEndMenuListener result = Shown("MatchEndMenu_KO").GetComponent<KOMatchEndMenuListener>();
		Assert.Equal("result: win", result.results.text);
		// The continue button comes only after a delay: hidden at first, shown 2.5 seconds later.
		Assert.False(result.continueButton.activeSelf);
		Tap("wait 2.5");
		Assert.True(result.continueButton.activeSelf);
		Assert.True(GameConstants.isItemUnlocked("1_Level_2"));

		Tap("click MatchEndMenu_KO QuitMatchButtonClicked", "wait 1");
		// After the result menu is quit, the win has been paid and counted.
		Assert.Equal(500 + GameConstants.CoinsEarnQuickMatchWin, GameConstants.getCoins());
		Assert.Equal(1, GameConstants.totalNumberOfMatchesWon());
		Tap("click QuickMatchEndMenu ResumeButtonClicked", "wait 2");
		Assert.Equal("MainMenuScene", Application.loadedLevelName);
		Assert.NotNull(Shown("PlayerLineUpMenu"));

		Tap("click PlayerLineUpMenu backButtonClicked", "wait 2", "click MainMenu LevelsButtonClicked", "wait 2", "click EpisodeMenu openMapWidget 1", "wait 1");
		MapManager map = Shown("MapMenu").GetComponent<MapManager>();
		Assert.False(map.Locks[1].activeSelf);
		Assert.True(map.Locks[2].activeSelf);
	}

	[Fact]
	public void TheClockEndsEachRoundIntoABreakAndTheLastRoundOnPoints()
	{
		// Two rounds of 10 seconds. Waiting 12 ends round one in a break with time stopped.
		// Resuming and waiting 11 ends round two on the clock, a timeout won by the player, with
		// points for both rounds.
		GameConstants.totTime = 10;
		GameConstants.totRounds = 2;
		StartTheFirstLevelsFight();
		QuietEnemy();
		EnemyAt(1.5f);
		Tap("click HUD Button_Jab_Cross", "wait 12");

		Assert.NotNull(Shown("RoundBreakDialog"));
		Assert.Equal(0f, Time.timeScale);
		Tap("click dialog closeDialogButtonClicked", "wait 1");
		RoundUpMenuListener roundUp = Shown("RoundUpScoringMenu").GetComponent<RoundUpMenuListener>();
		Assert.Equal("1", roundUp.pTotHits.text);
		Assert.Equal("1", roundUp.currentRoundLabel.text);
		Assert.Equal(GameConstants.WinStatus.NONE, GameConstants.winStatus);

		Tap("click RoundUpScoringMenu resumeButtonClicked", "wait 11");
		Assert.Equal(2, GameConstants.currentRound);
		Assert.Equal(GameConstants.WinStatus.TIMEOUT, GameConstants.winStatus);
		Assert.Equal(GameConstants.Winner.PLAYER, GameConstants.winner);
		Assert.Equal(2, GameConstants.plRoundPoints.Count);
		Assert.NotNull(Shown("RoundBreakDialog"));
	}
}
