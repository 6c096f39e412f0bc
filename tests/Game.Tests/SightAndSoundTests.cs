/*
 * Checks what the player sees and hears: the match clock against game time, the music against the
 * sound toggle, and the entrance camera's pull-back distance.
 */
using UnityEngine;
using Xunit;

public class SightAndSoundTests : Game
{
	[Fact]
	public void TheMatchClockCountsInStepWithGameTime()
	{
		StartTheFirstLevelsFight();
		UILabel clock = Shown("clock").GetComponent<UILabel>();
		string before = clock.text;

		Tap("wait 10");

		// Reads clock text as MM:SS, so "01:05" gives 1 * 60 + 5 = 65 seconds.
		int seconds(string text) { return int.Parse(text.Substring(0, 2)) * 60 + int.Parse(text.Substring(3, 2)); }
		// A 10 s wait may show 9 to 11 seconds, depending on where the clock's one-second ticks
		// fall.
		Assert.InRange(seconds(clock.text) - seconds(before), 9, 11);
	}

	[Fact]
	public void TheMusicStopsWhenTheSoundIsTurnedOffAndPlaysAgainWhenOn()
	{
		StartAsReturningPlayer();
		AudioSource music = GameObject.FindGameObjectWithTag("BGMController").GetComponent<AudioSource>();
		Assert.True(music.isPlaying);

		Tap("click MainMenu gameSoundOnOff");
		Assert.False(music.isPlaying);
		// The toggle changes both the playing music and the stored sound setting, and it swaps the
		// button's sprite.
		Assert.False(ControllerScript.isSoundOn());
		Assert.Equal("Btn_OFF", Shown("MainMenu").GetComponent<MainMenuListener>().soundButton.GetComponent<UISprite>().spriteName);

		Tap("click MainMenu gameSoundOnOff");
		Assert.True(music.isPlaying);
	}

	[Fact]
	public void TheEntranceCameraPullsBackToItsSecondDistanceAndNoFurther()
	{
		StartAsReturningPlayer();
		OpenTheFirstLevel();
		Tap("click VersusMenu3d startMatchButtonClicked", "wait 1");
		EntranceCamera.instance.Distance_2nd = 12.2f;

		Tap("wait 12");

		Assert.Equal(12.5f, EntranceCamera.instance.distance);
	}
}
