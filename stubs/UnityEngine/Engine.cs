/*
 * The engine stand-in's loop: no Unity type, but what the Unity player does around the scripts.
 * It keeps the live objects, runs a frame (Start, FixedUpdate, triggers, Update, Invoke, coroutines,
 * LateUpdate, animators, end-of-frame destruction and scene loads), calls messages by name,
 * loads the scenes whose builders the host registered, and keeps the log of what the game printed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float FrameStep = 1f / 30f;

		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly HashSet<(Collider, Collider)> inTriggers = new HashSet<(Collider, Collider)>();
		static readonly List<Object> destroyQueue = new List<Object>();
		static readonly List<KeyValuePair<Object, float>> delayedDestroys = new List<KeyValuePair<Object, float>>();
		static readonly List<Scheduled> invokes = new List<Scheduled>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		static readonly List<string> log = new List<string>();
		static readonly Dictionary<string, MethodInfo> methodCache = new Dictionary<string, MethodInfo>();
		static readonly List<Action> nextFrame = new List<Action>();
		static List<GameObject> loadingObjects;
		static int pendingScene = -1;
		static long serials;

		/// <summary>The number of exceptions the scripts threw since the last Reset.</summary>
		public static int Exceptions { get; private set; }

		/// <summary>The build index of the active scene, -1 before the first load.</summary>
		public static int ActiveScene { get; private set; } = -1;

		/// <summary>True once the game called Application.Quit.</summary>
		public static bool QuitRequested { get; internal set; }

		class Scheduled
		{
			public MonoBehaviour target;
			public string method;
			public float due;
		}

		/// <summary>Forgets every object, scene and schedule: a fresh player, for tests.</summary>
		public static void Reset()
		{
			// what the last game left in static fields now compares equal to null
			foreach (GameObject go in objects)
			{
				go.destroyed = true;
				foreach (Component c in go.components)
				{
					c.destroyed = true;
				}
			}
			objects.Clear();
			behaviours.Clear();
			inTriggers.Clear();
			destroyQueue.Clear();
			delayedDestroys.Clear();
			invokes.Clear();
			coroutines.Clear();
			scenes.Clear();
			log.Clear();
			nextFrame.Clear();
			Tweening.Reset();
			pendingScene = -1;
			ActiveScene = -1;
			Exceptions = 0;
			QuitRequested = false;
			Time.Reset();
			Input.Reset();
			PlayerPrefs.Reload();
		}

		// ---------------------------------------------------------------- log

		public static void Log(string line)
		{
			log.Add(line);
		}

		/// <summary>The lines logged since the last call.</summary>
		public static List<string> TakeLog()
		{
			List<string> lines = new List<string>(log);
			log.Clear();
			return lines;
		}

		internal static void LogException(Exception e)
		{
			if (e is TargetInvocationException && e.InnerException != null)
			{
				e = e.InnerException;
			}
			Exceptions++;
			Log("Exception: " + e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
		}

		// ---------------------------------------------------------------- objects

		internal static void Register(GameObject go)
		{
			go.serial = ++serials;
			go.sceneIndex = ActiveScene;
			objects.Add(go);
			if (loadingObjects != null)
			{
				loadingObjects.Add(go);
			}
		}

		/// <summary>Every live object of the loaded scenes, in the order they were made.</summary>
		public static IEnumerable<GameObject> LiveObjects()
		{
			return objects.Where(g => !g.destroyed).ToList();
		}

		/// <summary>The root objects of the scenes, in the order they were made.</summary>
		public static IEnumerable<GameObject> Roots()
		{
			return LiveObjects().Where(g => g.transform.parent == null);
		}

		/// <summary>True while a scene's builder runs: what it makes wakes when the scene is built.</summary>
		internal static bool Loading
		{
			get { return loadingObjects != null; }
		}

		/// <summary>Whether a root object is kept across scene loads (DontDestroyOnLoad).</summary>
		public static bool IsKept(GameObject root)
		{
			return root.keptOnLoad;
		}

		/// <summary>An object and all below it, parents before children.</summary>
		public static List<GameObject> Tree(GameObject root)
		{
			return Subtree(root);
		}

		internal static List<GameObject> Subtree(GameObject root)
		{
			List<GameObject> list = new List<GameObject>();
			Stack<Transform> stack = new Stack<Transform>();
			stack.Push(root.transform);
			while (stack.Count > 0)
			{
				Transform t = stack.Pop();
				list.Add(t.gameObject);
				for (int i = t.children.Count - 1; i >= 0; i--)
				{
					stack.Push(t.children[i]);
				}
			}
			return list;
		}

		internal static void Attached(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null)
			{
				return;
			}
			if (c.gameObject.isPlaceholder && loadingObjects == null)
			{
				Placeholders.Fill(c, c.gameObject.placeholderDepth);
			}
			if (!c.gameObject.isTemplate)
			{
				behaviours.Add(mb);
			}
			if (loadingObjects == null && c.gameObject.activeInHierarchy)
			{
				Awaken(mb);
			}
		}

		static void Awaken(MonoBehaviour mb)
		{
			if (mb.awoken || mb.destroyed)
			{
				return;
			}
			mb.awoken = true;
			CallMessage(mb, "Awake");
			if (mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy)
			{
				CallMessage(mb, "OnEnable");
			}
			// the application is running (not paused) when a script wakes, as Unity tells it at start
			MethodInfo pause = FindMethod(mb.GetType(), "OnApplicationPause", 1);
			if (pause != null && !mb.destroyed)
			{
				Call(mb, pause, new object[] { false });
			}
		}

		/// <summary>Runs OnEnable and OnDisable on the objects whose activeInHierarchy changed.</summary>
		internal static void ApplyActivation(List<GameObject> tree, bool[] before)
		{
			if (loadingObjects != null)
			{
				return;
			}
			for (int i = 0; i < tree.Count; i++)
			{
				bool now = tree[i].activeInHierarchy;
				if (now == before[i])
				{
					continue;
				}
				foreach (MonoBehaviour mb in tree[i].components.OfType<MonoBehaviour>().ToList())
				{
					if (now)
					{
						if (!mb.awoken)
						{
							Awaken(mb);
						}
						else if (mb.enabled)
						{
							CallMessage(mb, "OnEnable");
						}
					}
					else
					{
						if (mb.awoken && mb.enabled)
						{
							CallMessage(mb, "OnDisable");
						}
						StopCoroutines(mb);
					}
				}
			}
		}

		/// <summary>Wakes a tree made inactive (a scene's objects or a clone), as a scene load does.</summary>
		internal static void Activate(IEnumerable<GameObject> made)
		{
			foreach (GameObject go in made.ToList())
			{
				foreach (Component c in go.components.ToList())
				{
					if (c is MonoBehaviour)
					{
						if (!behaviours.Contains((MonoBehaviour)c))
						{
							behaviours.Add((MonoBehaviour)c);
						}
						if (go.activeInHierarchy)
						{
							Awaken((MonoBehaviour)c);
						}
					}
				}
			}
		}

		internal static void QueueDestroy(Object obj)
		{
			if (!destroyQueue.Contains(obj))
			{
				destroyQueue.Add(obj);
			}
		}

		internal static void DestroyLater(Object obj, float delay)
		{
			delayedDestroys.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
		}

		static void DestroyNow(Object obj)
		{
			if (obj.destroyed)
			{
				return;
			}
			GameObject go = obj as GameObject;
			if (go == null)
			{
				Component c = (Component)obj;
				if (c is Transform)
				{
					return;
				}
				if (c is MonoBehaviour && ((MonoBehaviour)c).awoken)
				{
					if (c.gameObject.activeInHierarchy && ((MonoBehaviour)c).enabled)
					{
						CallMessage(c, "OnDisable");
					}
					CallMessage(c, "OnDestroy");
				}
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				ForgetBehaviour(c as MonoBehaviour);
				return;
			}
			List<GameObject> tree = Subtree(go);
			foreach (GameObject g in tree)
			{
				bool wasActive = g.activeInHierarchy;
				foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToList())
				{
					if (mb.awoken && wasActive && mb.enabled)
					{
						CallMessage(mb, "OnDisable");
					}
				}
			}
			foreach (GameObject g in tree)
			{
				foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToList())
				{
					if (mb.awoken)
					{
						CallMessage(mb, "OnDestroy");
					}
				}
			}
			if (go.transform.parent != null)
			{
				go.transform.parent.children.Remove(go.transform);
			}
			foreach (GameObject g in tree)
			{
				g.destroyed = true;
				foreach (Component c in g.components)
				{
					c.destroyed = true;
					ForgetBehaviour(c as MonoBehaviour);
				}
			}
			objects.RemoveAll(o => o.destroyed);
		}

		static void ForgetBehaviour(MonoBehaviour mb)
		{
			if (mb == null && (object)mb == null)
			{
				return;
			}
			behaviours.Remove(mb);
			invokes.RemoveAll(s => ReferenceEquals(s.target, mb));
			coroutines.RemoveAll(c => ReferenceEquals(c.owner, mb));
		}

		// ---------------------------------------------------------------- messages

		internal static MethodInfo FindMethod(Type type, string name, int arguments)
		{
			string key = type.FullName + "." + name + "/" + arguments;
			MethodInfo found;
			if (methodCache.TryGetValue(key, out found))
			{
				return found;
			}
			for (Type t = type; t != null && found == null; t = t.BaseType)
			{
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length == arguments && !m.IsGenericMethodDefinition);
			}
			methodCache[key] = found;
			return found;
		}

		/// <summary>Calls a parameterless message by name, as Unity does; exceptions are logged.</summary>
		internal static object CallMessage(Component target, string name)
		{
			MethodInfo method = FindMethod(target.GetType(), name, 0);
			if (method == null)
			{
				return null;
			}
			return Call(target, method, null);
		}

		internal static object Call(object target, MethodInfo method, object[] arguments)
		{
			try
			{
				object result = method.Invoke(target, arguments);
				if (result is IEnumerator && target is MonoBehaviour)
				{
					return StartCoroutine((MonoBehaviour)target, (IEnumerator)result);
				}
				return result;
			}
			catch (Exception e)
			{
				LogException(e);
				return null;
			}
		}

		internal static void SendMessage(GameObject go, string name, object value)
		{
			bool received = false;
			foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
			{
				MethodInfo method = value == null ? FindMethod(mb.GetType(), name, 0) : null;
				object[] arguments = null;
				if (method == null)
				{
					method = FindMethod(mb.GetType(), name, 1);
					arguments = new object[] { value };
				}
				if (method != null)
				{
					received = true;
					Call(mb, method, method.GetParameters().Length == 0 ? null : arguments);
				}
			}
			if (!received)
			{
				Log("SendMessage " + name + " has no receiver!");
			}
		}

		/// <summary>
		/// Calls a public method of a script as an inspector-wired button does. The argument, if any,
		/// is typed as the method wants it: a number, a text, or the name of an object (looked for
		/// below the script's own root first, as a button hands on one of its menu's objects).
		/// </summary>
		public static bool Click(MonoBehaviour target, string method, string argument)
		{
			MethodInfo m = FindMethod(target.GetType(), method, argument == null ? 0 : 1);
			if (m == null || !m.IsPublic)
			{
				return false;
			}
			object[] arguments = null;
			if (argument != null)
			{
				Type wanted = m.GetParameters()[0].ParameterType;
				object value;
				if (wanted == typeof(GameObject) || typeof(Component).IsAssignableFrom(wanted))
				{
					GameObject named = Subtree(target.transform.root.gameObject).LastOrDefault(g => g.name == argument && g.activeInHierarchy)
						?? LiveObjects().LastOrDefault(g => g.name == argument && g.activeInHierarchy);
					value = named == null || wanted == typeof(GameObject) ? (object)named : named.GetComponent(wanted);
				}
				else if (wanted.IsEnum)
				{
					value = Enum.Parse(wanted, argument);
				}
				else
				{
					value = Convert.ChangeType(argument, wanted, System.Globalization.CultureInfo.InvariantCulture);
				}
				arguments = new object[] { value };
			}
			Call(target, m, arguments);
			return true;
		}

		/// <summary>Runs an outside service's answer at the start of the next frame, as a callback would come.</summary>
		public static void NextFrame(Action action)
		{
			nextFrame.Add(action);
		}

		// ---------------------------------------------------------------- invoke and coroutines

		internal static void Invoke(MonoBehaviour target, string method, float delay)
		{
			invokes.Add(new Scheduled { target = target, method = method, due = Time.time + delay });
		}

		internal static void CancelInvoke(MonoBehaviour target, string method)
		{
			invokes.RemoveAll(s => ReferenceEquals(s.target, target) && (method == null || s.method == method));
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine co = new Coroutine { owner = owner };
			co.stack.Push(routine);
			coroutines.Add(co);
			Step(co);
			return co;
		}

		internal static void StopCoroutine(Coroutine co)
		{
			if (co != null)
			{
				co.finished = true;
				coroutines.Remove(co);
			}
		}

		internal static void StopCoroutines(MonoBehaviour owner)
		{
			foreach (Coroutine co in coroutines.Where(c => ReferenceEquals(c.owner, owner)).ToList())
			{
				StopCoroutine(co);
			}
		}

		static bool Ready(Coroutine co)
		{
			object wait = co.waitingOn;
			if (wait == null)
			{
				return true;
			}
			if (wait is WaitForSeconds)
			{
				return Time.time >= co.resumeAt;
			}
			if (wait is AsyncOperation)
			{
				return ((AsyncOperation)wait).isDone;
			}
			if (wait is WWW)
			{
				return ((WWW)wait).isDone;
			}
			if (wait is Coroutine)
			{
				return ((Coroutine)wait).finished;
			}
			return true;
		}

		static void Step(Coroutine co)
		{
			while (!co.finished && co.stack.Count > 0)
			{
				IEnumerator top = co.stack.Peek();
				bool more;
				try
				{
					more = top.MoveNext();
				}
				catch (Exception e)
				{
					LogException(e);
					more = false;
					co.stack.Clear();
				}
				if (!more)
				{
					if (co.stack.Count > 0)
					{
						co.stack.Pop();
					}
					continue;
				}
				object yielded = top.Current;
				if (yielded is IEnumerator)
				{
					co.stack.Push((IEnumerator)yielded);
					continue;
				}
				co.waitingOn = yielded;
				if (yielded is WaitForSeconds)
				{
					co.resumeAt = Time.time + ((WaitForSeconds)yielded).seconds;
				}
				return;
			}
			co.finished = true;
			coroutines.Remove(co);
		}

		// ---------------------------------------------------------------- scenes

		/// <summary>Adds a scene to the build list; its builder creates the scene's root objects.</summary>
		public static void RegisterScene(string name, Action builder)
		{
			scenes.Add(new KeyValuePair<string, Action>(name, builder));
		}

		public static string SceneName(int index)
		{
			return index >= 0 && index < scenes.Count ? scenes[index].Key : "";
		}

		internal static int SceneIndex(string name)
		{
			return scenes.FindIndex(s => s.Key == name);
		}

		internal static void RequestScene(int index)
		{
			if (index < 0 || index >= scenes.Count)
			{
				Debug.LogError("Scene with build index " + index + " couldn't be loaded because it has not been added to the build settings");
				return;
			}
			pendingScene = index;
		}

		/// <summary>Loads a scene now: the objects not kept by DontDestroyOnLoad go, the builder runs.</summary>
		public static void LoadScene(int index)
		{
			pendingScene = -1;
			foreach (GameObject root in Roots().Where(r => !r.keptOnLoad).ToList())
			{
				DestroyNow(root);
			}
			ActiveScene = index;
			Time.LevelLoaded();
			Log("[scene] " + scenes[index].Key);
			loadingObjects = new List<GameObject>();
			List<GameObject> made = loadingObjects;
			try
			{
				scenes[index].Value();
			}
			catch (Exception e)
			{
				LogException(e);
			}
			// the placeholders too wake with the scene, not before it
			for (int i = 0; i < made.Count; i++)
			{
				foreach (Component c in made[i].components.ToList())
				{
					Placeholders.Fill(c, made[i].isPlaceholder ? made[i].placeholderDepth : 0);
				}
			}
			loadingObjects = null;
			Activate(made);
		}

		// ---------------------------------------------------------------- frames

		/// <summary>Runs one frame of the game.</summary>
		public static void Frame()
		{
			Time.Advance(FrameStep);
			Input.BeginFrame();
			foreach (Action action in nextFrame.ToList())
			{
				nextFrame.Remove(action);
				try
				{
					action();
				}
				catch (Exception e)
				{
					LogException(e);
				}
			}
			foreach (MonoBehaviour mb in behaviours.ToList())
			{
				if (!mb.started && Runs(mb))
				{
					mb.started = true;
					CallMessage(mb, "Start");
				}
			}
			Each("FixedUpdate");
			Triggers();
			Each("Update");
			foreach (Scheduled s in invokes.Where(s => s.due <= Time.time).OrderBy(s => s.due).ToList())
			{
				if (!invokes.Remove(s) || s.target.destroyed)
				{
					continue;
				}
				MethodInfo method = FindMethod(s.target.GetType(), s.method, 0);
				if (method == null)
				{
					Log("Trying to Invoke method: " + s.target.GetType().Name + "." + s.method + " couldn't be called.");
				}
				else
				{
					Call(s.target, method, null);
				}
			}
			foreach (Coroutine co in coroutines.ToList())
			{
				if (co.finished)
				{
					continue;
				}
				if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy)
				{
					StopCoroutine(co);
				}
				else if (Ready(co))
				{
					Step(co);
				}
			}
			Each("LateUpdate");
			foreach (Animator animator in LiveObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Animator>()).ToList())
			{
				animator.Tick(Time.deltaTime);
			}
			Tweening.Tick();
			foreach (KeyValuePair<Object, float> due in delayedDestroys.Where(d => d.Value <= Time.time).ToList())
			{
				delayedDestroys.Remove(due);
				QueueDestroy(due.Key);
			}
			while (destroyQueue.Count > 0)
			{
				Object obj = destroyQueue[0];
				destroyQueue.RemoveAt(0);
				DestroyNow(obj);
			}
			if (pendingScene >= 0)
			{
				LoadScene(pendingScene);
			}
		}

		/// <summary>Runs frames for that much game time (unscaled: a paused game still takes taps).</summary>
		public static void Run(float seconds)
		{
			int frames = Math.Max(1, (int)Math.Round(seconds / FrameStep));
			for (int i = 0; i < frames && !QuitRequested; i++)
			{
				Frame();
			}
		}

		static bool Runs(MonoBehaviour mb)
		{
			return !mb.destroyed && mb.awoken && mb.enabled && mb.gameObject.activeInHierarchy;
		}

		// a trigger box reports each collider whose object comes into it: OnTriggerEnter(other)
		static void Triggers()
		{
			List<Collider> live = objects.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<Collider>()).Where(c => c.enabled).ToList();
			foreach (BoxCollider box in live.OfType<BoxCollider>().Where(c => c.isTrigger))
			{
				Vector3 half = Vector3.Scale(box.size, box.transform.lossyScale) * 0.5f;
				foreach (Collider other in live.Where(c => c.gameObject != box.gameObject))
				{
					Vector3 d = other.transform.position - (box.transform.position + box.center);
					if (Mathf.Abs(d.x) > half.x || Mathf.Abs(d.y) > half.y || Mathf.Abs(d.z) > half.z)
					{
						inTriggers.Remove((box, other));
					}
					else if (inTriggers.Add((box, other)))
					{
						foreach (MonoBehaviour mb in box.GetComponents<MonoBehaviour>().Where(Runs))
						{
							MethodInfo enter = FindMethod(mb.GetType(), "OnTriggerEnter", 1);
							if (enter != null)
							{
								Call(mb, enter, new object[] { other });
							}
						}
					}
				}
			}
		}

		static void Each(string message)
		{
			foreach (MonoBehaviour mb in behaviours.ToList())
			{
				if (mb.started && Runs(mb))
				{
					CallMessage(mb, message);
				}
			}
		}

		/// <summary>Ends the game as Application.Quit does: OnApplicationQuit, then the prefs are written.</summary>
		internal static void Quit()
		{
			foreach (MonoBehaviour mb in behaviours.ToList())
			{
				if (mb.awoken && !mb.destroyed)
				{
					CallMessage(mb, "OnApplicationQuit");
				}
			}
			PlayerPrefs.Save();
			QuitRequested = true;
		}
	}
}
