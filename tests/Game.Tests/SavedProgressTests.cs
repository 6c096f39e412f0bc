/*
 * Checks that knockout and World Cup progress written to PlayerPrefs come back after a save and
 * reload, and that the quit-and-reset calls clear it for good.
 */
using UnityEngine;
using Xunit;

/// <summary>The saved progress that the menus rest on, read back as after a restart.</summary>
public class SavedProgressTests : Play
{
	/// <summary>
	/// Saving and then reloading mimics a restart, so values read afterwards come from storage
	/// rather than memory.
	/// </summary>
	static void Restart()
	{
		PlayerPrefs.Save();
		PlayerPrefs.Reload();
	}

	[Fact]
	public void KnockoutAndWorldCupProgressComeBackAndResetForGood()
	{
		GameConstants.suddenDeathMatchNumber = 4;
		GameConstants.saveSuddenDeathTournament();
		GameConstants.wcPlayingTeams.Clear();
		for (int i = 0; i < 8; i++)
		{
			GameConstants.wcPlayingTeams.Add(new tournamentTeam("team" + i, "player" + i, i, 0, false, 0, 0, 0, false));
		}
		GameConstants.wcMatchNumber = 2;
		GameConstants.wcSavetournamentStaticVariablesValue();
		Restart();
		// The statics are overwritten after the restart, so the checks below pass only if loading
		// brings back the saved values.
		GameConstants.suddenDeathMatchNumber = 1;
		GameConstants.wcMatchNumber = 0;
		GameConstants.wcPlayingTeams.Clear();

		GameConstants.LoadSuddenDeathTournament();
		GameConstants.wcLoadtournamentStaticVariablesValue();
		Assert.Equal(4, GameConstants.suddenDeathMatchNumber);
		Assert.Equal(2, GameConstants.wcMatchNumber);
		Assert.Equal(8, GameConstants.wcPlayingTeams.Count);
		// Team 5 was built with 5 as the third constructor argument, which is read back here as
		// pointss.
		Assert.Equal(5, ((tournamentTeam)GameConstants.wcPlayingTeams[5]).pointss);

		PlayerPrefs.SetInt("isSuddenMatchWinner", 0);
		GameConstants.SuddenDeathQuitAndResetStaticVariables();
		GameConstants.wcQuitAndResetStaticVariables();
		Restart();
		GameConstants.LoadSuddenDeathTournament();
		GameConstants.wcLoadtournamentStaticVariablesValue();
		Assert.Equal(1, GameConstants.suddenDeathMatchNumber);
		// The key was set to 0 before the reset, so reading 1 with a default of 1 shows that the
		// reset removed it or wrote 1.
		Assert.Equal(1, PlayerPrefs.GetInt("isSuddenMatchWinner", 1));
		Assert.Equal(0, GameConstants.wcMatchNumber);
		Assert.Empty(GameConstants.wcPlayingTeams);
	}
}
