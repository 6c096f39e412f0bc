/*
 * Stand-in for Unity's run-time services: Time (a fixed frame step scaled by timeScale), Input (set by
 * the host: no device), Debug (into the engine's log), Application, Screen, PlayerPrefs (a real store
 * written to a file under Application.persistentDataPath), SceneManager, WWW (no network: it ends with
 * an error), JsonUtility and the small enums and attributes the scripts name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class Time
	{
		static float scale = 1f;

		public static float timeScale
		{
			get { return scale; }
			set { scale = Math.Max(0f, value); }
		}

		public static float deltaTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static float time { get; private set; }
		public static float unscaledTime { get; private set; }
		/// <summary>
		/// Sums the fixed steps rather than reading the wall clock as Unity does, so it moves only
		/// as fast as frames are stepped.
		/// </summary>
		public static float realtimeSinceStartup { get { return unscaledTime; } }
		public static float timeSinceLevelLoad { get { return time - levelLoadedAt; } }
		public static int frameCount { get; private set; }

		static float levelLoadedAt;

		internal static void Advance(float step)
		{
			unscaledDeltaTime = step;
			deltaTime = step * scale;
			unscaledTime += step;
			time += deltaTime;
			frameCount++;
		}

		internal static void LevelLoaded() { levelLoadedAt = time; }

		internal static void Reset()
		{
			scale = 1f;
			deltaTime = unscaledDeltaTime = time = unscaledTime = levelLoadedAt = 0f;
			frameCount = 0;
		}
	}

	public enum KeyCode
	{
		/// <summary>
		/// The numbers differ from Unity's, where A is 97 and Space is 32, so only the names match
		/// and casting to int gives other values.
		/// </summary>
		None, A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		Space, Escape, Return, UpArrow, DownArrow, LeftArrow, RightArrow
	}

	public static class Input
	{
		static readonly HashSet<string> held = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
		static readonly HashSet<string> pressedNow = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
		static readonly HashSet<string> pressedNext = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		/// <summary>Where the pointer is; the host sets it for swipes.</summary>
		public static Vector3 mousePosition { get; set; }

		/// <summary>The host presses a key or button: down during the next frame.</summary>
		public static void Press(string name) { pressedNext.Add(name); }

		/// <summary>The host holds a key down, or lets it go.</summary>
		public static void Hold(string name, bool down)
		{
			if (down)
			{
				held.Add(name);
			}
			else
			{
				held.Remove(name);
			}
		}

		/// <summary>The host sets an axis (keyboard axes; CnInputManager reads the same table).</summary>
		public static void SetAxis(string name, float value) { axes[name] = value; }

		internal static void BeginFrame()
		{
			pressedNow.Clear();
			pressedNow.UnionWith(pressedNext);
			pressedNext.Clear();
		}

		internal static void Reset()
		{
			held.Clear();
			pressedNow.Clear();
			pressedNext.Clear();
			axes.Clear();
			mousePosition = Vector3.zero;
		}

		public static float GetAxis(string name)
		{
			float value;
			// An axis the host never set reads 0, where Unity throws for an axis not defined in
			// its input settings. No smoothing is applied.
			return axes.TryGetValue(name, out value) ? value : 0f;
		}

		/// <summary>
		/// Any name is accepted and unknown ones give false, where Unity throws for a key name it
		/// does not know.
		/// </summary>
		public static bool GetKey(string name) { return held.Contains(name) || pressedNow.Contains(name); }
		public static bool GetKey(KeyCode key) { return GetKey(key.ToString()); }
		public static bool GetKeyDown(string name) { return pressedNow.Contains(name); }
		public static bool GetKeyDown(KeyCode key) { return GetKeyDown(key.ToString()); }
		public static bool GetButtonDown(string name) { return pressedNow.Contains(name); }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Log(message == null ? "Null" : message.ToString()); }
		public static void LogWarning(object message) { Engine.Log("Warning: " + message); }
		public static void LogError(object message) { Engine.Log("Error: " + message); }
		public static void LogException(Exception e) { Engine.LogException(e); }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	public enum NetworkReachability
	{
		NotReachable,
		ReachableViaCarrierDataNetwork,
		ReachableViaLocalAreaNetwork
	}

	public enum RuntimePlatform
	{
		OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer
	}

	public enum SystemLanguage
	{
		English
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Application
	{
		static string dataPath;

		/// <summary>Where PlayerPrefs and the save files go; the host or a test may set it.</summary>
		public static string persistentDataPath
		{
			get
			{
				if (dataPath == null)
				{
					dataPath = Path.Combine(AppContext.BaseDirectory, "PersistentData");
				}
				Directory.CreateDirectory(dataPath);
				return dataPath;
			}
			set
			{
				dataPath = value;
				PlayerPrefs.Reload();
			}
		}

		public static string productName { get; set; } = "Wrestling";
		/// <summary>
		/// Always Android, and systemLanguage is always English, whatever the machine. Unity
		/// reports the real ones.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static SystemLanguage systemLanguage { get { return SystemLanguage.English; } }
		/// <summary>No network here; a test may say otherwise to reach what the game offers online.</summary>
		public static NetworkReachability internetReachability { get; set; } = NetworkReachability.NotReachable;
		public static bool isPlaying { get { return true; } }
		public static string loadedLevelName { get { return Engine.SceneName(Engine.ActiveScene); } }

		public static void LoadLevel(string name) { Engine.RequestScene(Engine.SceneIndex(name)); }

		public static AsyncOperation LoadLevelAsync(string name)
		{
			return SceneManagement.SceneManager.LoadSceneAsync(name);
		}

		/// <summary>
		/// Only logs the link, where Unity opens it.
		/// </summary>
		public static void OpenURL(string url) { Engine.Log("[OpenURL] " + url); }

		public static void Quit()
		{
			Engine.Log("[Quit]");
			Engine.Quit();
		}
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed 1280 by 720, where Unity gives the real window size.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
		public static int sleepTimeout { get; set; }
	}

	public static class PlayerPrefs
	{
		class Store
		{
			public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
			public Dictionary<string, float> floats { get; set; } = new Dictionary<string, float>();
			public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
		}

		static Store store;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

		static Store Data
		{
			get
			{
				if (store == null)
				{
					store = File.Exists(FilePath) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(FilePath)) : new Store();
				}
				return store;
			}
		}

		/// <summary>Forgets what is held in memory; the next read takes the file again.</summary>
		public static void Reload() { store = null; }

		/// <summary>
		/// Only this call writes the file. Unity also writes PlayerPrefs on quit without being
		/// asked.
		/// </summary>
		public static void Save() { File.WriteAllText(FilePath, JsonSerializer.Serialize(Data)); }

		public static void SetInt(string key, int value)
		{
			Forget(key);
			Data.ints[key] = value;
		}

		public static void SetFloat(string key, float value)
		{
			Forget(key);
			Data.floats[key] = value;
		}

		public static void SetString(string key, string value)
		{
			Forget(key);
			Data.strings[key] = value;
		}

		public static int GetInt(string key) { return GetInt(key, 0); }

		public static int GetInt(string key, int defaultValue)
		{
			int value;
			return Data.ints.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static float GetFloat(string key) { return GetFloat(key, 0f); }

		public static float GetFloat(string key, float defaultValue)
		{
			float value;
			return Data.floats.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static string GetString(string key) { return GetString(key, ""); }

		public static string GetString(string key, string defaultValue)
		{
			string value;
			return Data.strings.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void DeleteKey(string key) { Forget(key); }

		public static void DeleteAll()
		{
			store = new Store();
		}

		static void Forget(string key)
		{
			Data.ints.Remove(key);
			Data.floats.Remove(key);
			Data.strings.Remove(key);
		}
	}

	/// <summary>A web request with no network: it is done at once and ends with an error.</summary>
	public class WWW : IDisposable
	{
		public readonly string url;

		public WWW(string url)
		{
			this.url = url;
			Engine.Log("[WWW] " + url + ": no network");
		}

		public bool isDone { get { return true; } }
		public string error { get { return "Cannot resolve destination host"; } }
		public string text { get { return ""; } }
		public void Dispose() { }
	}

	public static class JsonUtility
	{
		static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

		/// <summary>
		/// Unlike Unity's JsonUtility, this also fills public properties and skips private
		/// [SerializeField] fields.
		/// </summary>
		public static T FromJson<T>(string json) { return JsonSerializer.Deserialize<T>(json, options); }
	}

	public struct LayerMask
	{
		static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Player", "Enemy", "Environment" };

		public static int NameToLayer(string layerName) { return Array.IndexOf(names, layerName); }
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public int buildIndex { get; internal set; }
		public string name { get { return Engine.SceneName(buildIndex); } }
	}

	public static class SceneManager
	{
		public static Scene GetActiveScene() { return new Scene { buildIndex = Engine.ActiveScene }; }

		public static void LoadScene(int index) { Engine.RequestScene(index); }
		public static void LoadScene(string name) { Engine.RequestScene(Engine.SceneIndex(name)); }

		public static AsyncOperation LoadSceneAsync(int index)
		{
			Engine.RequestScene(index);
			// Reports done at once, where Unity's isDone turns true only on a later frame.
			return new AsyncOperation { done = true };
		}

		public static AsyncOperation LoadSceneAsync(string name) { return LoadSceneAsync(Engine.SceneIndex(name)); }
	}
}
