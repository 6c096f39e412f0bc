/*
 * Chooses which menu to build when the menu scene starts, using the static MenuManager.state.
 * Shared values are reset first. Then one branch instantiates a prefab from PrefabsContainer or
 * from a Resources path, and two branches destroy this object's whole hierarchy instead of living
 * beside it.
 */
using UnityEngine;

public class MenuManager : MonoBehaviour {
	/// <summary>
	/// Being static, this keeps its value across scene loads; if it is never set it is MAIN_MENU,
	/// the enum's first member.
	/// </summary>
	public static MenuState state;
	public static SubMenuState subState;
	// Use this for initialization
	void Start () {
		GameConstants.ResetNecessaryValues ();
		if (MenuManager.state == MenuState.MAIN_MENU) {
			// A result of 0 sends the player to team building and removes this menu root.
			if (GameConstants.isUserPlayingFirstTime () == 0) {
				Instantiate (PrefabsContainer.instance.BuildTeamMenu);
				Destroy (transform.root.gameObject);
			} else {
				Instantiate (PrefabsContainer.instance.MainMenuPrefab);
			}
		} else if (MenuManager.state == MenuState.SUDDEN_DEATH_MENU) {
			Instantiate (Resources.Load ("Menus/SuddenDeathTournament"));
		} else if (MenuManager.state == MenuState.WORLDCUP_MENU) {
			// A zero wcknockoutMatch opens the group-stage menu, and any other value opens the
			// knockouts.
			if (GameConstants.wcknockoutMatch == 0) {
				Instantiate (Resources.Load ("Menus/wcGroupStage"));
			} else {
				Instantiate (Resources.Load ("Menus/wcKnockOuts"));
			}
		} else if (MenuManager.state == MenuState.PLAYER_POSTCUSTOM_MENU) {
			Instantiate (Resources.Load ("Menus/PostCustomizationMenu"));
		} else if (MenuManager.state == MenuState.PLAYER_GYM_MENU) {
			Instantiate (PrefabsContainer.instance.PlayerGymMenu);
		} else if (MenuManager.state == MenuState.CAREER_MENU) {
			Instantiate (Resources.Load ("Menus/CareerMenu"));	
		} else if (MenuManager.state == MenuState.VERSUS_MENU) {
			Instantiate (PrefabsContainer.instance.VersusMenuPrefab);
		} else if (MenuManager.state == MenuState.WCKNOCKOUTS) {
			Instantiate (Resources.Load ("Menus/wcKnockOuts"));
		} else if (MenuManager.state == MenuState.LANGUAGE_MENU) {
			Instantiate (Resources.Load ("Menus/LanguageSettings"));
		} else if (MenuManager.state == MenuState.CLASH_MENU) {
			Instantiate (PrefabsContainer.instance.clashModeMenu);
		} else if (MenuManager.state == MenuState.LINEUP_MENU) {
			ManagerConstants.lineUpMenuCalled ();
		} else {
			// This is the fallback for every state without its own branch, such as FIGHT_MENU; a
			// player with an empty stored name goes to the profile menu first.
			if (GameConstants.getPlayerName () == string.Empty) {
				Instantiate (Resources.Load ("Menus/PlayerProfileMenu"));
				Destroy (transform.root.gameObject);
			} else {
				Instantiate (PrefabsContainer.instance.MainMenuPrefab);
			}
		}
	}

	public enum MenuState{
		MAIN_MENU, LANGUAGE_MENU, PLAYER_CUSTOM_MENU, PLAYER_GYM_MENU, PLAYER_POSTCUSTOM_MENU, INSUFFICIENT_COIN_MENU, MAP_MENU, FIGHT_MENU, TOURNAMENT_MENU, SUDDEN_DEATH_MENU, VERSUS_MENU, CUSTOMIZE_MENU, WORLDCUP_MENU, SELECTION_MENU, WCKNOCKOUTS, CAREER_MENU, CLASH_MENU, MANAGER, LINEUP_MENU	
	}

	public enum SubMenuState{
		NONE, VERSUS, MAIN_MENU, CUSTOM_PLAYER, POST_CUSTOM, STORE, GYM
	}
}
