/*
 * The scenes of the build, in build order, and what each holds: the host's stand-in for the scene
 * files. Each builder creates the scene's root objects with the scripts, tags and names the code
 * looks up there; the engine then gives the fields left unset their blank placeholders.
 */
using System.Linq;
using UnityEngine;

public static class Scenes
{
	public static void Register()
	{
		Engine.RegisterScene("boot", Boot);
		Engine.RegisterScene("MainMenuScene", MainMenu);
		Engine.RegisterScene("Wrestling_Match", Fight);
		Engine.RegisterScene("MapScene", Map);
		Engine.RegisterScene("Victory Scene", Victory);
	}

	static GameObject Prefab(string path)
	{
		return (GameObject)Resources.Load(path);
	}

	static T Add<T>(string name, string tag = null) where T : Component
	{
		GameObject go = new GameObject(name);
		if (tag != null)
		{
			go.tag = tag;
		}
		return go.AddComponent<T>();
	}

	/// <summary>The registry of prefabs, in every scene that instantiates them.</summary>
	static void Prefabs()
	{
		PrefabsContainer prefabs = Add<PrefabsContainer>("PrefabsContainer");
		prefabs.MainMenuPrefab = Prefab("Menus/MainMenu");
		prefabs.BuildTeamMenu = Prefab("Menus/BuildTeamMenu");
		prefabs.PlayerLineUpMenu = Prefab("Menus/PlayerLineUpMenu");
		prefabs.PlayerProfileMenu = Prefab("Menus/PlayerProfileMenu");
		prefabs.SettingsMenu = Prefab("Menus/SettingsMenu");
		prefabs.EpisodeMenu = Prefab("Menus/EpisodeMenu");
		prefabs.mapMenu = Prefab("Menus/MapMenu");
		prefabs.clashModeMenu = Prefab("Menus/ClashModeMenu");
		prefabs.VersusMenuPrefab = Prefab("SubMenus/VersusMenu3d");
		prefabs.PlayerGymMenu = Prefab("Menus/PlayerGymMenu");
		prefabs.PlayerSelectionMenuPrefab = Prefab("Menus/PlayerCustomizationMenu");
		prefabs.LoadingMenu = Prefab("SubMenus/LoadingMenu");
		prefabs.AlertDialogue = Prefab("SubMenus/AlertDialog");
		prefabs.InsufficientAmountDialogue = Prefab("SubMenus/InsufficientAmoutDialog");
		prefabs.QuickMatchEndMenuManager = Prefab("SubMenus/QuickMatchEndMenu");
		prefabs.RateUsDialogue = Prefab("SubMenus/RateUsDialog");
		GameObject wrestler = Prefab("Prefabs/Wrestler");
		prefabs.Player_MenuPrefab = wrestler;
		prefabs.Sec_Player_MenuPrefab = wrestler;
		prefabs.mainPlayerPrefab = new GameObject[] { wrestler };
		prefabs.ParentBoxerPrefab = Prefab("Prefabs/ParentBoxer");
		prefabs.Wrestlers = Enumerable.Repeat(wrestler, 20).ToArray();
		prefabs.playerAvatars = Enumerable.Range(1, 20).Select(n => new Sprite { name = "w_" + n }).ToArray();
	}

	static void Boot()
	{
		AdloadPlistJsonData loader = Add<AdloadPlistJsonData>("AdLoader");
		loader.jsonfile = (TextAsset)Resources.Load("AdSettings");
		loader.Iosjsonfile = loader.jsonfile;
	}

	/// <summary>The header bar with the coins, the name and the home and settings buttons.</summary>
	static void Header()
	{
		GameObject header = new GameObject("HeaderMenu");
		header.tag = "Headermenu";
		HeaderMenuListener headerBar = Add<HeaderMenuListener>("Header", "Header");
		headerBar.transform.parent = header.transform;
	}

	static void MainMenu()
	{
		Prefabs();
		Add<Camera>("Main Camera", "MainCamera");
		Add<MenuManager>("MenuManager");
		Header();
		BackgroundMusicController music = Add<BackgroundMusicController>("BGMController", "BGMController");
		music.gameObject.AddComponent<AudioSource>().clip = new AudioClip { name = "menu music" };
	}

	static void Fight()
	{
		Prefabs();
		Add<Camera>("Main Camera", "MainCamera");
	}

	/// <summary>The level map of the SmartLevelsMap plug-in (nothing in the game loads it).</summary>
	static void Map()
	{
		Prefabs();
		Add<Camera>("Main Camera", "MainCamera");
		Add<MapMenuListner>("MapMenu");
	}

	/// <summary>The knockout tournament's victory screen; the header's home button leads back.</summary>
	static void Victory()
	{
		Prefabs();
		Add<Camera>("Main Camera", "MainCamera");
		Header();
	}
}
