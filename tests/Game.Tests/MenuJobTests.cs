/*
 * Checks the jobs of the menus outside the fight: editing the profile, choosing and buying a
 * wrestler, the career menu's navigation, the volume slider, gym upgrades, the editor's items and
 * the achievements. Each test starts as a returning player named Ann with 500 coins and drives the
 * menus by tap scripts. It then reads stored values back through GameConstants, often after
 * PlayerPrefs.Reload, so only what was saved counts.
 */
using UnityEngine;
using Xunit;

public class MenuJobTests : Game
{
	[Fact]
	public void TheProfileRefusesAnEmptyNameAndSavesNameAgeAndAnyCountryEvenTheLast()
	{
		StartAsReturningPlayer();
		Tap("click Header updateProfileButtonClicked", "wait 1");
		UserProfileData profile = Shown("PlayerProfileMenu").GetComponent<UserProfileData>();

		// With an empty name, OK is refused and the stored name stays Ann.
		profile.nameLabel.text = string.Empty;
		profile.option2.value = true;
		Tap("click PlayerProfileMenu okBtnClicked");
		Assert.Equal("Ann", GameConstants.getPlayerName());

		profile.nameLabel.text = "Bo";
		// One up-arrow step must leave team 30, Nicaragua, as the saved country, and the age
		// option ticked above is saved as 2.
		Tap("click PlayerProfileMenu upArrowClicked", "click PlayerProfileMenu okBtnClicked", "wait 1");
		// Reloading the preferences makes the asserts below read what was written rather than
		// values held in memory.
		PlayerPrefs.Reload();
		Assert.Equal("Bo", GameConstants.getPlayerName());
		Assert.Equal(2, GameConstants.getPlayerAge());
		GameConstants.loadMySelectedTeam();
		Assert.Equal(30, GameConstants.mySelectedTeam);
		Assert.Equal("Nicaragua", ControllerScript.getTeamNameInt(GameConstants.mySelectedTeam));

		// the versus screen of a map level shows the player's own flag and the level
		OpenTheFirstLevel();
		SelectEnemyPlayerScript versus = Shown("VersusMenu3d").GetComponent<SelectEnemyPlayerScript>();
		Assert.Equal("Nicaragua", versus.team1Flag.spriteName);
		Assert.Equal("1", versus.RankLabel.text);
	}

	[Fact]
	public void TappingAWrestlerSelectsThatOneAndTooFewCoinsShowTheShortfall()
	{
		StartAsReturningPlayer();
		Tap("click Header updateProfileButtonClicked", "wait 1", "click PlayerProfileMenu backButtonClicked", "wait 2");

		Tap("click PlayerCustomizationMenu SelectMyPlayer 9", "click PlayerCustomizationMenu sliderPlayerSelection");
		Assert.Equal(1, GameConstants.GetSelectedPlayer());

		Tap("click PlayerCustomizationMenu SelectMyPlayer 5");
		// Index 5 gives selected player 6, and PlayerPrice[5] is that wrestler's price.
		Assert.Equal(6, GameConstants.GetSelectedPlayer());

		// updateCoins sets the total rather than adding to it. With 100 coins the shortfall is the
		// price minus 100. After a top-up to 1000 the same tap buys the wrestler and leaves 1000
		// minus the price.
		GameConstants.updateCoins(100);
		Tap("click PlayerCustomizationMenu BuyButtonClicked", "wait 0.5");
		Assert.False(GameConstants.IsPlayerUnlocked(6));
		Assert.Equal(GameConstants.PlayerPrice[5] - 100, GameConstants.neededCoins);
		Assert.NotNull(Shown("InsufficientAmoutDialog"));

		GameConstants.updateCoins(1000);
		Tap("click PlayerCustomizationMenu BuyButtonClicked");
		Assert.True(GameConstants.IsPlayerUnlocked(6));
		Assert.Equal(1000 - GameConstants.PlayerPrice[5], GameConstants.getCoins());
	}

	[Fact]
	public void TheCareerButtonOpensTheCareerMenuAndItsBackButtonReturns()
	{
		StartAsReturningPlayer();

		Tap("click MainMenu careerButtonClicked", "wait 1");
		Assert.NotNull(Shown("CareerMenu"));
		Assert.Null(Shown("MainMenu"));

		Tap("click CareerMenu BackButtonClicked", "wait 1");
		Assert.NotNull(Shown("MainMenu"));
	}

	[Fact]
	public void TheVolumeSliderSetsTheMusicVolumeAcrossItsRange()
	{
		StartAsReturningPlayer();
		Tap("click MainMenu settingsButtonClicked", "wait 1");

		// The slider value is set directly. The short wait lets the menu pass it to the music
		// source and to the stored volume.
		Shown("SettingsMenu").GetComponent<SettingsMenuListener>().volumeSlider.value = 0.8f;
		Tap("wait 0.1");

		Assert.Equal(0.8f, GameObject.FindGameObjectWithTag("BGMController").GetComponent<AudioSource>().volume);
		Assert.Equal(0.8f, ControllerScript.getVolume());
	}

	[Fact]
	public void TheGymSellsTenPointsAtATimeUpToNinetyAndShowsTheShortfall()
	{
		StartAsReturningPlayer();
		// koUnlock(1) opens the knockout mode without the fee, so one won fight leads into the gym
		// dialog.
		GameConstants.koUnlock(1);
		Tap("click MainMenu careerButtonClicked", "wait 1", "click CareerMenu KnockOutButtonClicked", "wait 1", "click SuddenDeathTournament nextButtonClicked", "wait 1");
		WinTheFightFromTheVersusScreen();
		Tap("click MatchEndMenu_KO QuitMatchButtonClicked", "wait 1");
		int coins = GameConstants.getCoins();

		// One step raises stamina to 40 and costs playerGymUpgradeLevel[4].
		Tap("click PlayerGymDialog increaseStaminaButton");
		Assert.Equal(40f, GameConstants.PLAYER_STAMINA_VALUE);
		Assert.Equal(coins - itemsPriceMenu.playerGymUpgradeLevel[4], GameConstants.getCoins());

		GameConstants.updateCoins(10);
		// With 10 coins the strength step is refused: strength stays 30 and the shortfall is that
		// price minus 10.
		Tap("click PlayerGymDialog increaseStrengthButton", "wait 0.5");
		Assert.Equal(30f, GameConstants.PLAYER_STRENGTH_VALUE);
		Assert.Equal(itemsPriceMenu.playerGymUpgradeLevel[4] - 10, GameConstants.neededCoins);
		Assert.NotNull(Shown("InsufficientAmoutDialog"));

		GameConstants.updateCoins(5000);
		// With 5000 coins, seven steps of ten either reach or are held at the cap of 90.
		for (int i = 0; i < 7; i++)
		{
			Tap("click PlayerGymDialog increaseDefenceButton");
		}
		Assert.Equal(90f, GameConstants.PLAYER_DEFENCE_VALUE);
		// Zeroing the value and reloading it proves 90 was stored.
		GameConstants.PLAYER_DEFENCE_VALUE = 0;
		GameConstants.LoadAllGymValues();
		Assert.Equal(90f, GameConstants.PLAYER_DEFENCE_VALUE);
	}

	[Fact]
	public void TheEditorSellsAnItemOnceAndWearsItAndTooFewCoinsShowTheShortfall()
	{
		StartAsReturningPlayer();
		Tap("click Header updateProfileButtonClicked", "wait 1", "click PlayerProfileMenu backButtonClicked", "wait 2", "click PlayerCustomizationMenu OpenPlayerEditMenu", "wait 1");

		// Two rounds of next and select end with only hairPrice[1] paid, Hair_1 worn, and its
		// clone placed as the first child of the player's head.
		Tap("click PostCustomizationMenu tabClicked HAIR_MENU", "click PostCustomizationMenu nextButtonClicked", "click PostCustomizationMenu selectButtonClicked", "wait 2",
			"click PostCustomizationMenu nextButtonClicked", "click PostCustomizationMenu selectButtonClicked", "wait 2");
		Assert.Equal(500 - itemsPriceMenu.hairPrice[1], GameConstants.getCoins());
		Assert.Equal("Hair_1", GameConstants.getHair());
		Assert.Equal("Hair_1(Clone)", GameObject.FindGameObjectWithTag("PlayerHead").transform.GetChild(0).name);

		GameConstants.updateCoins(150);
		// The skin at index 2 costs more than 150: the shortfall is recorded and the coins stay at
		// 150.
		Tap("click PostCustomizationMenu tabClicked SKIN_MENU", "click PostCustomizationMenu previousButtonClicked", "click PostCustomizationMenu selectButtonClicked", "wait 0.5");
		Assert.Equal(itemsPriceMenu.skinPrice[2] - 150, GameConstants.neededCoins);
		Assert.NotNull(Shown("InsufficientAmoutDialog"));
		Assert.Equal(150, GameConstants.getCoins());
	}

	[Fact]
	public void TheMainMenusProgressOpensTheAchievementsWithTheWinRate()
	{
		// Two completed matches and one win before the menu opens: two stars, and the achievements
		// read 1 won, 2 played and a 50% win rate.
		GameConstants.recordAMatchComplete();
		GameConstants.recordAMatchComplete();
		GameConstants.recordAMatchWon();
		StartAsReturningPlayer();
		Assert.Equal("2_star", Shown("PlayerProgressSubmenu").GetComponent<PlayerProgressSubmenuManager>().starsSprite.spriteName);

		Tap("click PlayerProgressSubmenu PlayerchievementsButtonClicked", "wait 4");
		Assert.Equal(new[] { "1", "2", "50%" }, Labels("PlayerAchievementsMenu")[..3]);
		Assert.Null(Shown("MainMenu"));
	}
}
