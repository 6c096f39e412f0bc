using UnityEngine;
using Xunit;

public class SavedStateTests : Play
{
	[Fact]
	public void AnAchievementStaysUnlockedAfterARestart()
	{
		AchievementManager.UnlockAchievement(AchievementManager.AchievementNames.WINKNOCKOUT);

		PlayerPrefs.Reload();

		Assert.True(AchievementManager.IsAchievementUnlock(AchievementManager.AchievementNames.WINKNOCKOUT));
		Assert.False(AchievementManager.IsAchievementUnlock(AchievementManager.AchievementNames.WINTOURNAMENT));
		Assert.Equal(2, AchievementManager.getPlayerLevel());
	}
}
