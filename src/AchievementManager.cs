/*
 * Tracks achievement unlocks, player level and unlocked count in PlayerPrefs. Unlocking saves the
 * level and count as one more than their stored values, then marks the achievement. An
 * achievement's key is its enum name as a string.
 */
using UnityEngine;

public class AchievementManager : MonoBehaviour
{
    /// <summary>
    /// ToString of each value is the PlayerPrefs key, for example "DRAWAMATCH", so renaming a value
    /// orphans any saved unlock.
    /// </summary>
    public enum AchievementNames
    {
        UNLOCKKNOCKOUT, UNLOCKTOURNAMENT, DRAWAMATCH, MAKE7GOALS, MAKE10GOALS, WIN10MATCHES, WIN5CONTINOUSMATHCES,WINKNOCKOUT,WINTOURNAMENT,EARN1000COINS
    }

    public static bool unLockTournament;
    public static bool make10Goals;
	public static int win10Matches =0;
    public static int win5ContinousMatches = 0;
    public static bool winKnockout;
    public static bool winTournament;
    public static int earn1000Coins = 0;
    public static bool unLockKnockout = true;
    public static bool drawAMatch = true;
    public static bool make7Goals = true;

    // Use this for initialization
    void Start()
    {

	}

    // Update is called once per frame
    void Update()
    {

    }

    public static bool IsAchievementUnlock(AchievementNames achievementName)
    {
        // A missing key reads as 0, so an achievement is unlocked only after UnlockAchievement has
        // stored 1.
        return PlayerPrefs.GetInt(achievementName.ToString(), 0) == 1;
    }

    public static void UnlockAchievement(AchievementNames achievementName)
    {
        // There is no IsAchievementUnlock check here, so each call raises both counters. On a
        // fresh install, level goes from the default 1 to 2 and the count from 0 to 1.
        SavePlayerLevel(getPlayerLevel() + 1);
        SaveNumberOfAchivementsUnlocked(getTotalNumberOfAchievementsUnlocked() + 1);
        PlayerPrefs.SetInt(achievementName.ToString(), 1);
        PlayerPrefs.Save();
        Debug.Log("UNLOCK ACHIEVEMENT  " + achievementName);
    }

    public static void SavePlayerLevel(int playerLevel)
    {
        PlayerPrefs.SetInt("playerLevel", playerLevel);
        PlayerPrefs.Save();
    }
    public static int getPlayerLevel()
    {
        // The default of 1 means the level starts at 1 before anything is saved.
        return PlayerPrefs.GetInt("playerLevel",1);
    }

    public static int getTotalNumberOfAchievementsUnlocked()
    {
        return PlayerPrefs.GetInt("NumberOfUnlockedAchievements", 0);
    }

    public static void SaveNumberOfAchivementsUnlocked(int acheivements)
    {
        PlayerPrefs.SetInt("NumberOfUnlockedAchievements", acheivements);
        PlayerPrefs.Save();
    }
}
