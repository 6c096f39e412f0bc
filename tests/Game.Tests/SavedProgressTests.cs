using UnityEngine;
using Xunit;

/// <summary>The saved progress that the menus rest on, read back as after a restart.</summary>
public class SavedProgressTests : Play
{
	static void Restart()
	{
		PlayerPrefs.Save();
		PlayerPrefs.Reload();
	}

	[Fact]
	public void CoinsStartAt500AndTheManagerSpendsFromTheSamePurse()
	{
		Assert.Equal(500, GameConstants.getCoins());

		ManagerConstants.updateCoins(ManagerConstants.getCoins() - ManagerConstants.PlayerPrice[3]);
		GameConstants.updateCoins(GameConstants.getCoins() + 100);
		ManagerConstants.neededCoins = 70;
		Restart();

		Assert.Equal(500 - GameConstants.PlayerPrice[3] + 100, GameConstants.getCoins());
		Assert.Equal(70, GameConstants.neededCoins);
	}

	[Fact]
	public void UnlockedPlayersAndItemsStayUnlocked()
	{
		GameConstants.UnlockPlayer(4);
		ManagerConstants.unlockItem("Players7");
		GameConstants.unlockItem("1_Level_2");
		Restart();

		Assert.True(GameConstants.IsPlayerUnlocked(4));
		Assert.False(GameConstants.IsPlayerUnlocked(5));
		Assert.True(GameConstants.isItemUnlocked("Players7"));
		Assert.True(GameConstants.isItemUnlocked("1_Level_2"));
		Assert.False(GameConstants.isItemUnlocked("1_Level_3"));
		Assert.False(GameConstants.AllPlayersUnlocked());
		GameConstants.UnlockAllPlayers();
		Assert.True(GameConstants.AllPlayersUnlocked());
	}

	[Fact]
	public void TheTeamAndItsTwoWrestlersAreSavedBySlot()
	{
		ControllerScript.team1 = 7;
		GameConstants.saveMySelectedTeam();
		GameConstants.SetSelectedPlayer(3);
		GameConstants.SetSelectedPlayer(1, 14);
		Restart();
		GameConstants.mySelectedTeam = 0;

		GameConstants.loadMySelectedTeam();
		Assert.Equal(7, GameConstants.mySelectedTeam);
		Assert.Equal(3, GameConstants.GetSelectedPlayer(0));
		Assert.Equal(3, PlayerPrefs.GetInt("SelectedPlayer", 1));
		Assert.Equal(14, GameConstants.GetSelectedPlayer(1));
		Assert.Equal(14, GameConstants.GetSecondaryPlayer());
	}

	[Fact]
	public void GymValuesBelongToEachWrestler()
	{
		GameConstants.SetSelectedPlayer(3);
		GameConstants.LoadAllGymValues();
		GameConstants.PLAYER_STAMINA_VALUE += 10f;
		GameConstants.setStamina();
		GameConstants.PLAYER_STRENGTH_VALUE = 70f;
		GameConstants.setStrength(3);
		Restart();

		GameConstants.SetSelectedPlayer(4);
		GameConstants.LoadAllGymValues();
		Assert.Equal(30f, GameConstants.PLAYER_STAMINA_VALUE);
		GameConstants.SetSelectedPlayer(3);
		GameConstants.LoadAllGymValues();
		Assert.Equal(40f, GameConstants.PLAYER_STAMINA_VALUE);
		Assert.Equal(70f, GameConstants.PLAYER_STRENGTH_VALUE);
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
		GameConstants.suddenDeathMatchNumber = 1;
		GameConstants.wcMatchNumber = 0;
		GameConstants.wcPlayingTeams.Clear();

		GameConstants.LoadSuddenDeathTournament();
		GameConstants.wcLoadtournamentStaticVariablesValue();
		Assert.Equal(4, GameConstants.suddenDeathMatchNumber);
		Assert.Equal(2, GameConstants.wcMatchNumber);
		Assert.Equal(8, GameConstants.wcPlayingTeams.Count);
		Assert.Equal(5, ((tournamentTeam)GameConstants.wcPlayingTeams[5]).pointss);

		PlayerPrefs.SetInt("isSuddenMatchWinner", 0);
		GameConstants.SuddenDeathQuitAndResetStaticVariables();
		GameConstants.wcQuitAndResetStaticVariables();
		Restart();
		GameConstants.LoadSuddenDeathTournament();
		GameConstants.wcLoadtournamentStaticVariablesValue();
		Assert.Equal(1, GameConstants.suddenDeathMatchNumber);
		Assert.Equal(1, PlayerPrefs.GetInt("isSuddenMatchWinner", 1));
		Assert.Equal(0, GameConstants.wcMatchNumber);
		Assert.Empty(GameConstants.wcPlayingTeams);
	}
}
