/*
 * Checks what surrounds a fight: pausing and resuming, conceding a quick match, a match decided on
 * points once the clock runs out, and the tutorial. Each test starts from a helper that sets up
 * the fight or the menus. It then drives the game by tap scripts of clicks and waits and checks
 * the time scale, the round clock, the winner, coins and which menu is shown.
 */
using UnityEngine;
using Xunit;

public class AroundTheFightTests : Game
{
	[Fact]
	public void PauseFreezesTheFightAndResumeGoesOn()
	{
		StartTheFirstLevelsFight();

		Tap("click HUD pauseButtonClicked", "wait 1");
		Assert.Equal(0f, Time.timeScale);
		Assert.NotNull(Shown("PauseMenu"));
		// The clock value at pause is kept so the next two seconds of waiting can be shown to
		// leave it unchanged while the time scale is 0.
		float clock = LevelManager.instance.roundTime;
		Tap("wait 2");
		Assert.Equal(clock, LevelManager.instance.roundTime);

		Tap("click PauseMenu ResumeButtonClicked", "wait 1");
		Assert.Equal(1f, Time.timeScale);
		Assert.True(LevelManager.instance.roundTime > clock);
	}

	[Fact]
	public void ConcedingAQuickMatchLosesItAndLeadsBackToTheMenus()
	{
		StartTheFirstLevelsFight();
		GameConstants.mode = GameConstants.GameMode.QUICK_MATCH;

		// Conceding takes three steps in one script: pause, end the match, confirm. A loss pays
		// nothing, so the coins stay at the starting 500.
		Tap("click HUD pauseButtonClicked", "click PauseMenu EndMatchButtonClicked", "click AlertDialog okButtonClicked", "wait 1");

		Assert.Equal(GameConstants.Winner.AI, GameConstants.winner);
		Assert.Equal(500, GameConstants.getCoins());
		Assert.Equal("match loss", Shown("QuickMatchEndMenu").GetComponent<QuickMatchEndMenuManager>().winBonusLabel.text);
		Tap("click QuickMatchEndMenu ResumeButtonClicked", "wait 2");
		Assert.Equal(1f, Time.timeScale);
		Assert.NotNull(Shown("PlayerLineUpMenu"));
	}

	[Fact]
	public void AMatchDecidedOnPointsGoesThroughTheSummaryToTheResult()
	{
		// A single five-second round, so after one landed jab the 8-second wait ends the match on
		// points, with the player ahead.
		GameConstants.totTime = 5;
		GameConstants.totRounds = 1;
		StartTheFirstLevelsFight();
		QuietEnemy();
		EnemyAt(1.5f);
		Tap("click HUD Button_Jab_Cross", "wait 8", "click dialog closeDialogButtonClicked", "wait 1", "click RoundUpScoringMenu resumeButtonClicked", "wait 3", "click MatchSummary continueButtonClicked", "wait 1");

		MatchEndMenuManager result = Shown("MatchEndMenu_Quick").GetComponent<MatchEndMenuManager>();
		Assert.Equal("result: win", result.results.text);
		Tap("click MatchEndMenu_Quick QuitMatchButtonClicked", "wait 1");
		Assert.Equal(500 + GameConstants.CoinsEarnQuickMatchWin, GameConstants.getCoins());
	}

	[Fact]
	public void TheTutorialTeachesEachMoveInTurnAndEndsBackInTheMenus()
	{
		StartAsReturningPlayer();
		Tap("click MainMenu settingsButtonClicked", "wait 1", "click SettingsMenu showTutorialButton", "wait 1", "click AlertDialog okButtonClicked", "wait 6");
		Assert.Equal(GameConstants.GameMode.TUTORIAL, GameConstants.mode);

		// Each of the three strikes is taught twice, and the enemy is put back within reach before
		// every tap.
		foreach (string button in new[] { "Button_Jab_Cross", "Button_Jab_Cross", "ButtonHook_Left_Right", "ButtonHook_Left_Right", "ButtonUpperCut_Left_Right", "ButtonUpperCut_Left_Right" })
		{
			EnemyAt(1.5f);
			Tap("click HUD " + button, "wait 4");
		}

		Assert.Equal("Tap, To Perform Double Punch!", TutorialMenuManager.instance.instructionLabel.text);
		EnemyAt(1.5f);
		Tap("click HUD Button_DoublePunch", "wait 4");
		Assert.Equal("Tap, To Perform Combo!", TutorialMenuManager.instance.instructionLabel.text);
		EnemyAt(1.5f);
		Tap("click HUD AttackCombo", "wait 9");
		Assert.Equal("Tap button To Substitute!", TutorialMenuManager.instance.instructionLabel.text);
		// The long wait lets the tutorial finish and return to the main menu, with "Tutorial" then
		// marked unlocked.
		Tap("click HUD substitutionPressed", "wait 30");
		Assert.True(GameConstants.isItemUnlocked("Tutorial"));
		Assert.NotNull(Shown("MainMenu"));
	}
}
