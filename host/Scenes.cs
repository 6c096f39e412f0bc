/*
 * The scenes of the build, in build order, and what each holds: the host's stand-in for the scene
 * files. Each builder creates the scene's root objects with the scripts, tags and names the code
 * looks up there; the engine then gives the fields left unset their blank placeholders.
 */
using System.Linq;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Scenes are registered in build order, and Program.Start loads scene 0 right after this call,
	/// so "boot" runs first; the menu, match, map and victory scenes follow in the order listed.
	/// </summary>
	public static void Register()
	{
		Engine.RegisterScene("boot", Boot);
		Engine.RegisterScene("MainMenuScene", MainMenu);
		Engine.RegisterScene("Wrestling_Match", Fight);
		Engine.RegisterScene("MapScene", Map);
		Engine.RegisterScene("Victory Scene", Victory);
	}

	/// <summary>
	/// Loads a prefab by its Resources path; a null result passes through the cast as null, while
	/// an asset that is not a GameObject makes the cast throw.
	/// </summary>
	static GameObject Prefab(string path)
	{
		return (GameObject)Resources.Load(path);
	}

	/// <summary>
	/// Shorthand for a parentless root object carrying one script: Make adds the script, and
	/// GetComponent hands back that same script so the caller can set its fields at once.
	/// </summary>
	static T Add<T>(string name, string tag = null) where T : Component
	{
		return Make(name, tag, null, typeof(T)).GetComponent<T>();
	}

	/// <summary>An object of the scene, with its tag, its parent and its scripts.</summary>
	static GameObject Make(string name, string tag, GameObject parent, params System.Type[] scripts)
	{
		// Tag and parent are applied before any script is added, so each script is attached to an
		// object that already has both.
		GameObject go = new GameObject(name);
		if (tag != null)
		{
			go.tag = tag;
		}
		if (parent != null)
		{
			// Passing false keeps the child's local position, rotation and scale (zero at
			// creation), so a child made here sits on its parent. The match's PlayerCollider and
			// EnemyCollider rely on this to stand where their fighter stands.
			go.transform.SetParent(parent.transform, false);
		}
		foreach (System.Type script in scripts)
		{
			go.AddComponent(script);
		}
		return go;
	}

	/// <summary>The registry of prefabs, in every scene that instantiates them.</summary>
	static void Prefabs()
	{
		// Every scene except boot builds its own copy of this registry, with the same asset paths
		// each time.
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
		prefabs.PauseMenu = Prefab("SubMenus/PauseMenu");
		// One wrestler prefab fills every wrestler slot: both menu slots, the single main-player
		// entry and all 20 entries of Wrestlers are the same object, so any wrestler index from 0
		// to 19 resolves to it.
		GameObject wrestler = Prefab("Prefabs/Wrestler");
		prefabs.Player_MenuPrefab = wrestler;
		prefabs.Sec_Player_MenuPrefab = wrestler;
		prefabs.mainPlayerPrefab = new GameObject[] { wrestler };
		prefabs.ParentBoxerPrefab = Prefab("Prefabs/ParentBoxer");
		prefabs.Wrestlers = Enumerable.Repeat(wrestler, 20).ToArray();
		// Range(1, 20) yields 1 through 20, so the avatars are twenty sprites named w_1 to w_20,
		// and avatar index 0 is w_1.
		prefabs.playerAvatars = Enumerable.Range(1, 20).Select(n => new Sprite { name = "w_" + n }).ToArray();
	}

	static void Boot()
	{
		// Boot holds nothing but the ad-settings loader, fed the AdSettings text asset from
		// Resources.
		AdloadPlistJsonData loader = Add<AdloadPlistJsonData>("AdLoader");
		loader.jsonfile = (TextAsset)Resources.Load("AdSettings");
		// Both asset fields point at the one loaded text, so whichever field is read gets the same
		// settings.
		loader.Iosjsonfile = loader.jsonfile;
	}

	/// <summary>The header bar with the coins, the name and the home and settings buttons.</summary>
	static void Header()
	{
		// The bar is built as two levels: the root "HeaderMenu" tagged "Headermenu", and its child
		// "Header" tagged "Header" carrying the HeaderMenuListener. GameConstants.PayRewardedVideo
		// finds the bar by that "Header" tag to refresh the shown coins.
		GameObject header = new GameObject("HeaderMenu");
		header.tag = "Headermenu";
		HeaderMenuListener headerBar = Add<HeaderMenuListener>("Header", "Header");
		// Setting transform.parent keeps the child's world position; both objects start at the
		// origin, so the child ends at local zero either way.
		headerBar.transform.parent = header.transform;
	}

	static void MainMenu()
	{
		Prefabs();
		Add<Camera>("Main Camera", "MainCamera");
		Add<MenuManager>("MenuManager");
		Header();
		BackgroundMusicController music = Add<BackgroundMusicController>("BGMController", "BGMController");
		// The music controller gets its AudioSource here, holding a clip object that carries only
		// a name.
		music.gameObject.AddComponent<AudioSource>().clip = new AudioClip { name = "menu music" };
		// the wrestler that the editor dresses: a head for the hair, and a blank model of each wrestler
		SetupMyPlayerScript menuWrestler = Add<SetupMyPlayerScript>("Player_Menu");
		// The head and the twenty models are made as children of Player_Menu, so they move with
		// it. Players holds them as Player_1 to Player_20, so index 0 is Player_1.
		Make("Head", "PlayerHead", menuWrestler.gameObject);
		menuWrestler.Players = Enumerable.Range(1, 20).Select(n => Make("Player_" + n, null, menuWrestler.gameObject)).ToArray();
	}

	/// <summary>The ring: the two fighters and their benches, the HUD, the entrance and the camera.</summary>
	static void Fight()
	{
		Prefabs();
		// The level manager is made first so that each later object can be stored on its fields as
		// soon as it is built.
		LevelManager level = Add<LevelManager>("LevelManager", "LevelManager");
		level.roundBreakDialog = Prefab("SubMenus/RoundBreakDialog");
		level.matchEndMenu = Prefab("SubMenus/MatchEndMenu_KO");
		level.ringOrigin = Make("RingCenter", "RingCenter", null);
		Make("wall", "wall", null);
		// Chair and table are children of PickUp, the object holding PickupItemsContainer.
		// AiScript.FetchWeapon only goes for items whose parent is that container's transform and
		// whose layer is 9, and ChairController only offers layer-9 items, so both conditions are
		// met here.
		GameObject pickUp = Make("PickUp", "PickUp", null, typeof(PickupItemsContainer));
		GameObject chair = Make("Chair", null, pickUp, typeof(PickItemManager), typeof(Rigidbody), typeof(BoxCollider));
		chair.transform.position = new Vector3(3f, 0f, 3f);
		GameObject table = Make("Table", null, pickUp, typeof(PickItemManager), typeof(Rigidbody), typeof(BoxCollider));
		table.transform.position = new Vector3(-3f, 0f, 3f);
		level.pickupItems = new GameObject[] { chair, table };
		// Layer 9 is set after creation. With the player starting at (-1.5, 0, 0), the table at
		// (-3, 0, 3) lies about 3.35 away and the chair further, both beyond ChairController's 2.5
		// pickUpDistance. No weapon is therefore in reach at the bell.
		chair.layer = table.layer = 9;
		// Each weapon gets its own child named "focus", so both weapons carry one.
		Make("focus", null, chair);
		Make("focus", null, table);
		level.ladder = Make("Ladder", null, null);
		// The ladder is built but starts inactive.
		level.ladder.SetActive(false);
		// a ladder match's folded ladder beside the ring, and the briefcase hanging over its centre
		GameObject foldedLadder = Make("FoldedLadder", null, null, typeof(BoxCollider), typeof(Rigidbody), typeof(PickItemManager));
		foldedLadder.transform.position = new Vector3(0f, 0f, -3f);
		GameObject briefcase = Make("Briefcase", null, null, typeof(BoxCollider), typeof(TitleRewardController));
		// The briefcase's box is a trigger, so it registers overlap instead of blocking. It hangs
		// 4.5 above the ring centre, which Make leaves at the origin.
		briefcase.GetComponent<BoxCollider>().isTrigger = true;
		briefcase.GetComponent<BoxCollider>().size = new Vector3(1.5f, 1f, 1.5f);
		briefcase.transform.position = new Vector3(0f, 4.5f, 0f);
		// the entrance starts first: it hides the fighters until the bell
		GameObject entranceCamera = Make("EntranceCamera", null, null, typeof(EntranceCamera));
		// The warm-up prefab is instantiated and renamed, so Program.Named finds it as "WarmUp"
		// without its "(Clone)" fallback; the same holds for EntrancePlayers below.
		WarmUpPlayersMenuManager warmUp = ((GameObject)Object.Instantiate(Prefab("Scenes/WarmUp"))).GetComponent<WarmUpPlayersMenuManager>();
		warmUp.name = "WarmUp";
		warmUp.entranceClips = new AudioClip[] { new AudioClip { name = "entrance 1" }, new AudioClip { name = "entrance 2" } };
		GameObject entrancePlayers = (GameObject)Object.Instantiate(Prefab("Scenes/Entrance"));
		entrancePlayers.name = "EntrancePlayers";
		// The entrance list holds the camera first, then the warm-up, then the entrance players.
		level.entrance = new GameObject[] { entranceCamera, warmUp.gameObject, entrancePlayers };

		// "Fighters" groups both teams, their benches and both HUDs, and the level manager keeps
		// it as playerManager.
		GameObject fighters = Make("Fighters", null, null);
		level.playerManager = fighters;
		PlayerInstantiationScript team = Make("PlayerContainer", null, fighters, typeof(PlayerInstantiationScript)).GetComponent<PlayerInstantiationScript>();
		// The player gets its CharacterController, animation, audio and all four player scripts in
		// one Make call, already tagged "MyPlayer" and parented under Fighters.
		GameObject player = Make("Player", "MyPlayer", fighters, typeof(CharacterController), typeof(Animator), typeof(Animation), typeof(AudioSource),
			typeof(playerAnimation), typeof(playerCombat), typeof(playerStatus), typeof(playerMovement));
		player.GetComponent<Animator>().runtimeAnimatorController = (RuntimeAnimatorController)Resources.Load("WrestlerController");
		player.GetComponent<playerAnimation>().playerContainer = team.gameObject;
		player.transform.position = new Vector3(-1.5f, 0f, 0f);
		Make("PlayerSubstituteManager", null, player, typeof(PlayerSubstituteManager));
		Make("PlayerCollider", "PlayerCollider", player, typeof(CharacterController), typeof(ChairController));
		// The chained assignment starts all three player fields as this one object.
		level.currentPlayer = level.player = level.priPlayer = player;

		GameObject enemyContainer = Make("EnemyContainer", null, fighters);
		GameObject enemy = Make("PlayerEnemyIA", "OponentTeam", fighters, typeof(EnemyInstantiationScript), typeof(CharacterController), typeof(Animator), typeof(AudioSource),
			typeof(AiScript), typeof(AiAnimation), typeof(AiMovement), typeof(AiWeaponController));
		enemy.GetComponent<Animator>().runtimeAnimatorController = (RuntimeAnimatorController)Resources.Load("WrestlerController");
		enemy.GetComponent<AiAnimation>().enemyContainer = enemyContainer;
		// The two fighters start 3 apart on the x axis, one on each side of the ring centre.
		enemy.transform.position = new Vector3(1.5f, 0f, 0f);
		level.enemy = enemy;
		Make("EnemyCollider", "EnemyCollider", enemy, typeof(CharacterController));
		// The folded ladder is not under PickUp, so AiScript.FetchWeapon never chooses it; it
		// reaches the enemy only through death_Weapon.
		enemy.GetComponent<AiMovement>().death_Weapon = foldedLadder;
		enemy.GetComponent<AiMovement>().upMoveSpeed = 0.6f;
		enemy.GetComponent<AiMovement>().gravitySpeed = 0.1f;

		GameObject enemyTeam = Make("SecondaryEnemy", null, fighters, typeof(EnemyInstantiationScript));
		PlayerInstantiationScript bench = Make("PlayerBench", null, fighters, typeof(PlayerInstantiationScript)).GetComponent<PlayerInstantiationScript>();
		bench.bench = true;
		// Two entries per list, one per wrestler of a side, matching GameConstants.TotalPlayers =
		// 2. For i = 0 and 1 the bench gets (-4, 0, -4) and (-4, 0, -3), and the secondary enemy
		// team gets (4, 0, 4) and (4, 0, 3). The main team's entries keep their default values.
		for (int i = 0; i < 2; i++)
		{
			team.myPlayers_Transfrom.Add(new PlayerInstantiationScript.PlayersTransform());
			bench.myPlayers_Transfrom.Add(new PlayerInstantiationScript.PlayersTransform { position = new Vector3(-4f, 0f, -4f + i) });
			enemy.GetComponent<EnemyInstantiationScript>().enemiesTransforms.Add(new EnemyInstantiationScript.EnemyTransform { scale = Vector3.one });
			enemyTeam.GetComponent<EnemyInstantiationScript>().enemiesTransforms.Add(new EnemyInstantiationScript.EnemyTransform { position = new Vector3(4f, 0f, 4f - i), scale = Vector3.one });
		}
		// The substitute markers sit on the first bench slots of each side, (-4, 0, -4) and (4, 0,
		// 4).
		Make("SubstitutePlayer", "SubstitutePlayer", null, typeof(SubstitutePlayerManager)).transform.position = new Vector3(-4f, 0f, -4f);
		Make("SubstituteEnemy", "SubstituteEnemy", null, typeof(SubstituteEnemyManager)).transform.position = new Vector3(4f, 0f, 4f);

		Add<Camera>("Main Camera", "MainCamera").gameObject.AddComponent<CameraScript>();
		Make("CameraObject", "CameraObject", null);
		SoundEffectManager sounds = Add<SoundEffectManager>("SoundEffectManager", "SoundEffectManager");
		sounds.gameObject.AddComponent<AudioSource>();
		sounds.deathSoundClip = new AudioClip[] { new AudioClip { name = "death" } };
		// the HUD, and the tutorial's HUD whose guide the HUD's taps report to; the match shows one
		GameObject joystick = Make("Joystick", "Joystick", null);
		// Both HUD copies share the one joystick object and are both named "HUD". The tutorial
		// copy is deactivated before TutorialMenuManager is added. Because Program.Named only
		// searches active objects, a typed "HUD" reaches the match HUD.
		foreach (bool tutorial in new[] { false, true })
		{
			GameObject hud = (GameObject)Object.Instantiate(Prefab("Scenes/HUD"));
			hud.name = "HUD";
			hud.transform.parent = fighters.transform;
			hud.GetComponent<HUDMenu>().joystick = joystick;
			if (tutorial)
			{
				hud.SetActive(false);
				hud.AddComponent<TutorialMenuManager>();
				level.tutorialHud = hud;
			}
			else
			{
				level.hud = hud;
			}
		}
		Make("MovementFocus", "MovementFocus", null, typeof(MovementCameraFocus));
	}

	/// <summary>The level map of the SmartLevelsMap plug-in (nothing in the game loads it).</summary>
	static void Map()
	{
		Prefabs();
		Add<Camera>("Main Camera", "MainCamera");
		// The map scene holds only the prefab registry, a camera and the map menu listener.
		Add<MapMenuListner>("MapMenu");
	}

	/// <summary>The knockout tournament's victory screen: the prize dialog, and the header.</summary>
	static void Victory()
	{
		Prefabs();
		Add<Camera>("Main Camera", "MainCamera");
		Header();
		// Renamed like the warm-up, so the plain name "KnockoutVictory" finds it.
		Object.Instantiate(Prefab("Scenes/KnockoutVictory")).name = "KnockoutVictory";
	}
}
