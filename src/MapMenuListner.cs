/*
 * Reacts to level map events while enabled. A selection event records the level number only when
 * map confirmation is on. The first reached event shows the loading menu, switches to map-match
 * mode, stores the level number as both MapLevelStar and MapLevelNo, loads the main menu scene and
 * updates analytics. Back returns to quick-match mode and the main menu.
 */
using UnityEngine;
using Assets.Plugins.SmartLevelsMap.Scripts;

public class MapMenuListner : MonoBehaviour {


	public int SelectedLevelNumber;
	private bool isLevelReached;
	private bool calledToLoadLevel;
	// Use this for initialization
	void Start ()
	{
		isLevelReached = false;
		calledToLoadLevel = false;
		AnalyticConstants.InitalCalls ();
	}
	

	void Update ()
	{

	}

	public void OnEnable()
	{
		// The events are static, so subscribing here and unsubscribing in OnDisable stops a
		// disabled or destroyed listener from still being called.
		LevelsMap.LevelSelected += OnLevelSelected;
		LevelsMap.LevelReached += OnLevelReached;
	}
	
	public void OnDisable()
	{
		LevelsMap.LevelSelected -= OnLevelSelected;
		LevelsMap.LevelReached -= OnLevelReached;
	}
	
	private void OnLevelSelected(object sender, LevelReachedEventArgs e)
	{
		if (LevelsMap.GetIsConfirmationEnabled())
			SelectedLevelNumber = e.Number;
	}
	
	private void OnLevelReached(object sender, LevelReachedEventArgs e)
	{
		// Later reached events on this instance are ignored.
		if (!isLevelReached) {
			isLevelReached = true;
			Instantiate(PrefabsContainer.instance.LoadingMenu);
			GameConstants.MapLevelStar = e.Number;
			MenuManager.state = MenuManager.MenuState.VERSUS_MENU;
			GameConstants.mode = GameConstants.GameMode.MAP_MATCH;
			if(!calledToLoadLevel)
			{
				ControllerScript.LoadMainMenuScene();
				calledToLoadLevel = true;
			}

			GameConstants.MapLevelNo = e.Number;
			AnalyticConstants.UpdateAnalytics();
		}

	}

	public void Back(){
		GameConstants.mode = GameConstants.GameMode.QUICK_MATCH;
		MenuManager.state = MenuManager.MenuState.MAIN_MENU;
		ControllerScript.LoadMainMenuScene ();
	}

	public void MoreGamesButtonClicked()
	{
		GameObject ui = GameObject.FindGameObjectWithTag("UI");
		if (ui != null) {
			AdConstants.currentState = AdConstants.States.OnMoreGames;
			ui.GetComponent<AdController>().ChangeState();
		}
	}
}
