/*
 * Checks where the game starts: a new player goes to team building, a returning player sees the
 * main menu with saved coins, name, face and sound setting, and a loading screen with empty ad
 * settings still moves on.
 */
using UnityEngine;
using Xunit;

public class StartTests : Game
{
	[Fact]
	public void ANewPlayerIsTakenToBuildTheTeam()
	{
		// With no saved play, Program.Start opens the build-team menu on MainMenuScene instead of
		// the main menu.
		Program.Start();

		Assert.Equal("MainMenuScene", Application.loadedLevelName);
		Assert.NotNull(Shown("BuildTeamMenu"));
		Assert.Null(Shown("MainMenu"));
		Assert.Equal("ca-app-pub-3940256099942544/1033173712", AdConstants.admobStatic);
		Assert.True(GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>() != null);
		Assert.True(GameObject.FindGameObjectWithTag("BGMController").GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void AReturningPlayerSeesTheMainMenuWithCoinsNameAndFacesAndNoMusicWhenSoundIsOff()
	{
		// Saved state is written and flushed before Program.Start, so the start reads it as a
		// returning player's.
		GameConstants.UserPlayed();
		PlayerPrefs.SetString("playerName", "Ann");
		GameConstants.updateCoins(740);
		GameConstants.SetSecondaryPlayer(12);
		PlayerPrefs.SetInt("soundEnabled", 0);
		PlayerPrefs.Save();

		Program.Start();

		Assert.NotNull(Shown("MainMenu"));
		Assert.Null(Shown("BuildTeamMenu"));
		HeaderMenuListener header = GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>();
		Assert.Equal("740", header.coinsLabel.text);
		Assert.Equal("Ann", header.playerName.text);
		// The secondary player set to 12 shows up as the sprite "w_12".
		Assert.Equal("w_12", header.ownFace2.spriteName);
		Assert.False(GameObject.FindGameObjectWithTag("BGMController").GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void AnAdSettingThatIsNoNumberKeepsItsDefaultAndTheLoadingScreenStillLeadsOn()
	{
		// The boot scene's JSON gives empty strings for both ad settings, which cannot be read as
		// numbers.
		Engine.RegisterScene("boot", () => new GameObject("AdLoader").AddComponent<AdloadPlistJsonData>().jsonfile = new TextAsset("{ \"TimetoDelayAdinSeconds\": \"\", \"onMoreGames\": \"\" }"));
		Engine.RegisterScene("MainMenuScene", () => new GameObject("MainMenu"));
		Engine.LoadScene(0);
		// Five seconds of running are enough for the loading screen to move on to MainMenuScene,
		// and timeToDelayAds keeps its default of 5.
		Engine.Run(5f);

		Assert.Equal("MainMenuScene", Application.loadedLevelName);
		Assert.Equal(5f, AdConstants.timeToDelayAds);
	}
}
