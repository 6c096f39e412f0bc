/*
 * The host: what the Unity player does for the game. It registers the scenes in build order, loads
 * scene 0, runs frames, and takes the player's taps from standard input (see README.md), printing
 * after each what changed on screen and what the game logged.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		// the device is offline unless the player says it is online
		if (args.Contains("--online"))
		{
			Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		}
		Start();
		List<string> before = Report(new List<string>());
		string line;
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			if (line.Length == 0 || line.StartsWith("#"))
			{
				continue;
			}
			Console.WriteLine("> " + line);
			if (!Perform(line))
			{
				break;
			}
			before = Report(before);
		}
		if (!Engine.QuitRequested)
		{
			Application.Quit();
		}
		return 0;
	}

	/// <summary>Registers the scenes, loads scene 0 and runs until the first menu is up.</summary>
	public static void Start()
	{
		Scenes.Register();
		Engine.LoadScene(0);
		Engine.Run(5f);
	}

	/// <summary>Carries out one typed line; false when the player quits.</summary>
	public static bool Perform(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (words[0])
		{
			case "click":
				if (words.Length < 3)
				{
					Console.WriteLine("usage: click OBJECT METHOD [ARG]");
				}
				else
				{
					Click(words[1], words[2], words.Length > 3 ? string.Join(" ", words.Skip(3)) : null);
					Engine.Frame();
				}
				return true;
			case "wait":
				float seconds;
				if (words.Length < 2 || !float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
				{
					Console.WriteLine("usage: wait SECONDS");
				}
				else
				{
					Engine.Run(seconds);
				}
				return true;
			case "key":
				if (words.Length < 2)
				{
					Console.WriteLine("usage: key NAME");
				}
				else
				{
					Input.Press(words[1]);
					Engine.Frame();
				}
				return true;
			case "axis":
				float value;
				if (words.Length < 3 || !float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out value))
				{
					Console.WriteLine("usage: axis NAME VALUE");
				}
				else
				{
					Input.SetAxis(words[1], value);
					Engine.Frame();
				}
				return true;
			case "type":
				UILabel field = words.Length < 3 || Named(words[1]) == null ? null : Named(words[1]).GetComponent<UILabel>();
				if (field == null)
				{
					Console.WriteLine("usage: type LABEL TEXT (an active label's object)");
				}
				else
				{
					field.text = string.Join(" ", words.Skip(2));
					Engine.Frame();
				}
				return true;
			case "screen":
				foreach (string shown in Screen())
				{
					Console.WriteLine("  " + shown);
				}
				return true;
			case "quit":
				return false;
			default:
				Console.WriteLine("unknown: " + words[0] + " (click, wait, key, axis, type, screen, quit)");
				return true;
		}
	}

	static GameObject Named(string name)
	{
		List<GameObject> live = Engine.LiveObjects().Where(g => g.activeInHierarchy).ToList();
		return live.LastOrDefault(g => g.name == name) ?? live.LastOrDefault(g => g.name == name + "(Clone)");
	}

	static void Click(string objectName, string method, string argument)
	{
		GameObject target = Named(objectName);
		if (target == null)
		{
			Console.WriteLine("no active object named " + objectName);
			return;
		}
		foreach (MonoBehaviour script in target.GetComponents<MonoBehaviour>())
		{
			if (Engine.Click(script, method, argument))
			{
				return;
			}
		}
		Console.WriteLine(objectName + " has no button " + method);
	}

	/// <summary>What the player sees: each active menu with its buttons, each active label, and each bar not full.</summary>
	public static List<string> Screen()
	{
		List<string> shown = new List<string>();
		foreach (GameObject root in Engine.Roots().Where(r => r.activeInHierarchy))
		{
			foreach (GameObject go in Engine.Tree(root).Where(g => g.activeInHierarchy))
			{
				foreach (MonoBehaviour script in go.GetComponents<MonoBehaviour>().Where(s => s.GetType().Assembly != typeof(UnityEngine.Object).Assembly && !Engine.IsKept(root)))
				{
					IEnumerable<string> buttons = script.GetType().GetMethods()
						.Where(m => m.DeclaringType == script.GetType() && m.IsPublic && !m.IsStatic && !m.IsSpecialName && m.GetParameters().Length <= 1)
						.Select(m => m.Name).Distinct();
					shown.Add("[" + go.name + "] " + script.GetType().Name + ": " + string.Join(" ", buttons));
				}
				UISprite bar = go.GetComponents<UISprite>().FirstOrDefault();
				if (bar != null && bar.fillAmount < 1f)
				{
					shown.Add("  " + go.name + ": " + Math.Round(bar.fillAmount * 100) + "%");
				}
				UILabel label = go.GetComponents<UILabel>().FirstOrDefault();
				if (label != null && !string.IsNullOrEmpty(label.text))
				{
					shown.Add("  " + go.name + ": \"" + label.text.Replace("\n", " ") + "\"");
				}
			}
		}
		return shown;
	}

	/// <summary>Prints the log and what changed on screen since the last report.</summary>
	static List<string> Report(List<string> before)
	{
		foreach (string logged in Engine.TakeLog())
		{
			Console.WriteLine("  log: " + logged);
		}
		List<string> now = Screen();
		foreach (string gone in before.Except(now))
		{
			Console.WriteLine("  - " + gone);
		}
		foreach (string came in now.Except(before))
		{
			Console.WriteLine("  + " + came);
		}
		return now;
	}
}
