/*
 * Handles a watch-video button on the level map. A click marks the reward as a map-level reward
 * and asks the ad controller on the UI-tagged object to change state. When the video completes,
 * the highest unlocked level found by CheckUnlockedLevel is completed with three stars and the
 * button hides.
 */
using Assets.Plugins.SmartLevelsMap.Scripts;
using UnityEngine;

public class WatchVideo : MonoBehaviour
{
	public static int currentLevelNumber;
	private static IMapProgressManager _mapProgressManager = new PlayerPrefsMapProgressManager();
	public static WatchVideo instance;

	private void Awake()
	{
		if (instance == null)
		{
			instance = this;
		}
	}

	private void Start()
	{
		CheckUnlockedLevel();
	}

	private void Update()
	{
	}

	public void OnMouseDown()
	{
		Debug.Log("Watch video button clicked");
		GameConstants.rewardCurrentState = GameConstants.AdRewardStates.MapLevel;
		GameObject ui = GameObject.FindGameObjectWithTag("UI");
		// Without a UI-tagged object the click does nothing beyond setting the reward state.
		if (ui)
		{
			AdConstants.currentState = AdConstants.States.OnRewarded;
			ui.GetComponent<AdController>().ChangeState();
		}
	}

	public void OnVideoComplete()
	{
		Debug.Log("Video completed: Unlock Level");
		LevelsMap.CompleteLevel(currentLevelNumber, 3);
		gameObject.SetActive(false);
	}

	/// <summary>
	/// Steps upward until it finds a locked level. If levels 1 to 3 have stars and level 3 is the
	/// last one with stars, level 4 is locked and currentLevelNumber ends at 3.
	/// </summary>
	public static void CheckUnlockedLevel()
	{
		int i = 0;
		while (!IsLevelLocked(i))
		{
			currentLevelNumber = i;
			i++;
		}
	}

	/// <summary>
	/// Levels 0 and 1 are never locked. Level n is locked while level n - 1 has zero saved stars.
	/// </summary>
	public static bool IsLevelLocked(int number)
	{
		if (number <= 1)
		{
			return false;
		}
		return _mapProgressManager.LoadLevelStarsCount(number - 1) == 0;
	}
}
