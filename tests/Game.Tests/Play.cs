using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A fresh player for each test: no objects, no scenes, an empty save folder.</summary>
public abstract class Play : IDisposable
{
	protected readonly string saveFolder = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));

	protected Play()
	{
		FreshStatics();
		Engine.Reset();
		UnityEngine.Random.InitState(7);
		Application.persistentDataPath = saveFolder;
	}

	public void Dispose()
	{
		Assert.True(Engine.Exceptions == 0, string.Join("\n", Engine.TakeLog().Where(line => line.StartsWith("Exception"))));
		Engine.Reset();
		if (Directory.Exists(saveFolder))
		{
			Directory.Delete(saveFolder, true);
		}
	}

	static Dictionary<FieldInfo, object> firstValues;

	/// <summary>The static fields as a new process has them: the values they held before any test ran.</summary>
	static void FreshStatics()
	{
		if (firstValues == null)
		{
			firstValues = new Dictionary<FieldInfo, object>();
			foreach (Assembly assembly in new[] { typeof(GameConstants).Assembly, typeof(Engine).Assembly })
			{
				foreach (Type type in assembly.GetTypes().Where(t => !t.ContainsGenericParameters))
				{
					foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (!field.IsLiteral)
						{
							firstValues[field] = Copy(field.GetValue(null));
						}
					}
				}
			}
		}
		foreach (KeyValuePair<FieldInfo, object> first in firstValues)
		{
			if (!first.Key.IsInitOnly)
			{
				first.Key.SetValue(null, Copy(first.Value));
			}
			else if (first.Key.GetValue(null) is IList list && !list.IsFixedSize)
			{
				list.Clear();
				foreach (object item in (IList)first.Value)
				{
					list.Add(item);
				}
			}
		}
	}

	static object Copy(object value)
	{
		if (value is Array array)
		{
			return array.Clone();
		}
		if (value is ICollection)
		{
			return Activator.CreateInstance(value.GetType(), value);
		}
		return value;
	}

	/// <summary>Starts a one-scene game whose builder is given.</summary>
	protected static void StartScene(Action builder)
	{
		Engine.RegisterScene("Test", builder);
		Engine.LoadScene(0);
	}
}

/// <summary>The whole game as the host runs it, played by typed taps.</summary>
public abstract class Game : Play
{
	/// <summary>Types taps, a line each, as a player at the host would.</summary>
	protected static void Tap(params string[] lines)
	{
		foreach (string line in lines)
		{
			Program.Perform(line);
		}
	}

	/// <summary>The active object of that name (a clone's too), or null.</summary>
	protected static GameObject Shown(string name)
	{
		return Engine.LiveObjects().LastOrDefault(g => (g.name == name || g.name == name + "(Clone)") && g.activeInHierarchy);
	}

	/// <summary>The labels on screen below the named object, in order.</summary>
	protected static string[] Labels(string name)
	{
		return Shown(name).GetComponentsInChildren<UILabel>().Select(l => l.text).ToArray();
	}

	/// <summary>A returning player named Ann, at the main menu.</summary>
	protected static void StartAsReturningPlayer()
	{
		GameConstants.UserPlayed();
		PlayerPrefs.SetString("playerName", "Ann");
		PlayerPrefs.Save();
		Program.Start();
	}

	/// <summary>From the main menu through the first episode's map to the first level's versus screen.</summary>
	protected static void OpenTheFirstLevel()
	{
		Tap("click MainMenu LevelsButtonClicked", "wait 2", "click EpisodeMenu openMapWidget 1", "wait 1", "click MapMenu OpenLevel 1", "wait 1");
	}

	/// <summary>From the main menu to the bell of the first level's fight, past its entrance.</summary>
	protected static void StartTheFirstLevelsFight()
	{
		StartAsReturningPlayer();
		OpenTheFirstLevel();
		Tap("click VersusMenu3d startMatchButtonClicked", "wait 1", "click WarmUp startMatchButtonClicked", "wait 1");
	}

	/// <summary>From the versus screen to a knock-out won at once, up to the result menu.</summary>
	protected static void WinTheFightFromTheVersusScreen()
	{
		Tap("click VersusMenu3d startMatchButtonClicked", "wait 1", "click WarmUp startMatchButtonClicked", "wait 1");
		QuietEnemy();
		GameConstants.enemyLife = 1f;
		EnemyAt(1.5f);
		Tap("click HUD Button_Jab_Cross", "wait 5");
	}

	/// <summary>In a ladder match, from the versus screen past a knock-out to the folded ladder set up at the ring's centre.</summary>
	protected static void KnockOutAndSetUpTheLadderFromTheVersusScreen()
	{
		WinTheFightFromTheVersusScreen();
		Transform player = LevelManager.instance.player.transform;
		Tap("wait 20");
		player.position = AiMovement._instance.death_Weapon.transform.position + new Vector3(0f, 0f, 0.5f);
		Tap("wait 1");
		player.position = LevelManager.instance.ringOrigin.transform.position;
		Tap("wait 1");
	}

	/// <summary>From the main menu, the World Cup's fee paid and its three group fights won, up to the knockouts' menu.</summary>
	protected static void WinTheWorldCupGroupStage()
	{
		Tap("click MainMenu careerButtonClicked", "wait 1", "click CareerMenu ChampionShipButtonClicked", "wait 0.5", "click EntryFeeDialog okButtonClicked", "wait 1");
		for (int match = 0; match < 3; match++)
		{
			Tap("click wcGroupStage nextButtonClicked", "wait 1");
			WinTheFightFromTheVersusScreen();
			Tap("click MatchEndMenu_KO QuitMatchButtonClicked", "wait 1", "click WCMatchEndMenuManager nextMatchButtonClicked", "wait 2");
		}
		Tap("click wcGroupStage nextButtonClicked", "click AlertDialog okButtonClicked", "wait 1");
	}

	/// <summary>An enemy that neither strikes nor guards.</summary>
	protected static void QuietEnemy()
	{
		AiScript.instance.CancelInvoke("enableHit");
		AiScript.instance.canAttack = false;
		AiScript.instance.guardChance = 0f;
		AiScript.instance.guarding = false;
	}

	/// <summary>Puts the enemy that far in front of the player.</summary>
	protected static void EnemyAt(float distance)
	{
		Transform player = LevelManager.instance.player.transform;
		LevelManager.instance.enemy.transform.position = player.position + new Vector3(distance, 0f, 0f);
	}

	/// <summary>Plays the first run's team building up to the line-up menu.</summary>
	protected static void BuildTheTeam()
	{
		Program.Start();
		Tap("click BuildTeamMenu hidemanager", "click BuildTeamMenu hidemanager", "click BuildTeamMenu buildTeamButtonCLicked", "wait 20", "click BuildTeamMenu hidemanager", "wait 1");
	}
}
