/*
 * Stand-in for the SmartLevelsMap plug-in: the stars won on each level are kept in PlayerPrefs per
 * player (PlayerPrefsMapProgressManager.PlayerNumber) and CompleteLevel records them. A tap on a
 * level of the map would raise LevelSelected or LevelReached; no scene of the game holds such a map.
 */
using System;
using UnityEngine;

namespace Assets.Plugins.SmartLevelsMap.Scripts
{
	public class LevelReachedEventArgs : EventArgs
	{
		public LevelReachedEventArgs(int number) { Number = number; }

		public int Number { get; private set; }
	}

	public interface IMapProgressManager
	{
		int LoadLevelStarsCount(int level);
		void SaveLevelStarsCount(int level, int starsCount);
	}

	public class PlayerPrefsMapProgressManager : IMapProgressManager
	{
		public static int PlayerNumber;

		static string Key(int level) { return string.Format("Player{0}_Level{1:00}", PlayerNumber, level); }

		public int LoadLevelStarsCount(int level) { return PlayerPrefs.GetInt(Key(level), 0); }

		public void SaveLevelStarsCount(int level, int starsCount)
		{
			PlayerPrefs.SetInt(Key(level), starsCount);
			PlayerPrefs.Save();
		}
	}

	public static class LevelsMap
	{
		static readonly IMapProgressManager progress = new PlayerPrefsMapProgressManager();

		public static event EventHandler<LevelReachedEventArgs> LevelSelected;
		public static event EventHandler<LevelReachedEventArgs> LevelReached;

		public static bool IsStarsEnabled() { return true; }
		public static bool GetIsConfirmationEnabled() { return false; }

		public static void CompleteLevel(int number) { CompleteLevel(number, 1); }

		public static void CompleteLevel(int number, int starsCount)
		{
			if (progress.LoadLevelStarsCount(number) < starsCount)
			{
				progress.SaveLevelStarsCount(number, starsCount);
			}
		}
	}
}
