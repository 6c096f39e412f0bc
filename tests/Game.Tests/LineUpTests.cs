/*
 * Checks the team line-up: a bench wrestler swapped in stays there after the stored list is
 * reloaded, and a locked bench wrestler costs 200 coins and cannot be bought without them.
 */
using UnityEngine;
using Xunit;

public class LineUpTests : Game
{
	[Fact]
	public void ABenchPlayerSwapsIntoTheLineUpAndStaysThere()
	{
		BuildTheTeam();

		Tap("click PlayerLineUpMenu lineUpPlayerClicked 1", "click PlayerLineUpMenu selectedSubPlayer 3", "click PlayerLineUpMenu substitutePlayer", "wait 2");

		// The range 4..6 takes two labels, the swapped-in slot's number and name.
		Assert.Equal(new[] { "3", "Shang" }, Labels("lineUpManager")[4..6]);
		Assert.Equal("successfully changed", Shown("PlayerLineUpMenu").GetComponent<PlayerLineUpManager>().managerAdvice.text);
		// The list is cleared first, so the name can only come from what plistLoad reads back.
		ManagerConstants.teamPlayerList.Clear();
		PlayerListStorage.plistLoad();
		Assert.Equal("Shang", ((TeamManagement)ManagerConstants.teamPlayerList[1]).PlayerName);
	}

	[Fact]
	public void ALockedBenchPlayerIsBoughtForTwoHundredCoinsOnlyWhileTheyLast()
	{
		BuildTheTeam();
		// updateCoins sets the total to 350. The first purchase of 200 leaves 150, short of the
		// second.
		GameConstants.updateCoins(350);

		Tap("click PlayerLineUpMenu stepUp", "click PlayerLineUpMenu LockClicked 7", "click PlayerLineUpMenu BuyButtonClicked");
		Assert.Equal(150, GameConstants.getCoins());
		Assert.True(GameConstants.IsPlayerUnlocked(7));
		Assert.False(Shown("step2Locks").transform.GetChild(2).gameObject.activeSelf);

		Tap("click PlayerLineUpMenu LockClicked 8", "click PlayerLineUpMenu BuyButtonClicked", "wait 0.5");
		Assert.Equal(150, GameConstants.getCoins());
		Assert.False(GameConstants.IsPlayerUnlocked(8));
		Assert.NotNull(Shown("InsufficientAmoutDialog"));
	}
}
