/*
 * Stand-in for Unity's object model: Object, GameObject, Component, Behaviour, MonoBehaviour.
 * A real object tree with Unity's message order (Awake and OnEnable on activation, Start before the
 * first Update, OnDisable and OnDestroy on deactivation and destruction at the end of the frame),
 * destroyed objects that compare equal to null, tags, layers, Instantiate of whole hierarchies, and
 * blank placeholders that stand for the scene's missing art. Engine.cs runs the frames.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		[NonSerialized] internal bool destroyed;
		[NonSerialized] string objectName = "";

		public virtual string name
		{
			get { return objectName; }
			set { objectName = value ?? ""; }
		}

		static bool IsNull(Object o) { return (object)o == null || o.destroyed; }

		public static bool operator ==(Object a, Object b)
		{
			if (IsNull(a) || IsNull(b))
			{
				return IsNull(a) && IsNull(b);
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static implicit operator bool(Object o) { return !IsNull(o); }

		/// <summary>
		/// Compares references only, so a destroyed object's Equals(null) is false here though ==
		/// null is true. Unity's Equals goes through the same null check as ==.
		/// </summary>
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		public static void Destroy(Object obj) { Destroy(obj, 0f); }

		public static void Destroy(Object obj, float t)
		{
			if (IsNull(obj))
			{
				return;
			}
			if (t > 0f)
			{
				Engine.DestroyLater(obj, t);
			}
			else
			{
				Engine.QueueDestroy(obj);
			}
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (go != null)
			{
				go.transform.root.gameObject.keptOnLoad = true;
			}
		}

		public static Object Instantiate(Object original)
		{
			return Cloner.Instantiate(original);
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)Cloner.Instantiate(original);
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return FindObjectsOfType<T>().FirstOrDefault();
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			List<T> found = new List<T>();
			foreach (GameObject go in Engine.LiveObjects())
			{
				if (!go.activeInHierarchy)
				{
					continue;
				}
				if (go is T)
				{
					found.Add(go as T);
				}
				foreach (Component c in go.components)
				{
					if (c is T && !c.destroyed && (!(c is Behaviour) || ((Behaviour)c).enabled))
					{
						found.Add(c as T);
					}
				}
			}
			return found.ToArray();
		}
	}

	public class GameObject : Object
	{
		[NonSerialized] internal readonly List<Component> components = new List<Component>();
		[NonSerialized] internal bool activeSelfValue = true;
		[NonSerialized] internal bool keptOnLoad;
		[NonSerialized] internal bool isTemplate;
		[NonSerialized] internal bool isPlaceholder;
		[NonSerialized] internal int placeholderDepth;
		[NonSerialized] internal int sceneIndex;
		[NonSerialized] internal long serial;
		[NonSerialized] string tagValue = "Untagged";

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			components.Add(new Transform { gameObjectValue = this });
			Engine.Register(this);
		}

		internal GameObject(string name, bool template)
		{
			this.name = name;
			isTemplate = template;
			components.Add(new Transform { gameObjectValue = this });
			if (!template)
			{
				Engine.Register(this);
			}
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }

		public string tag
		{
			get { return tagValue; }
			// Any string is taken, while Unity throws for a tag that is not defined in the
			// project.
			set { tagValue = value ?? "Untagged"; }
		}

		/// <summary>
		/// Any number is kept, where Unity accepts only layers 0 to 31.
		/// </summary>
		public int layer { get; set; }

		public bool activeSelf { get { return activeSelfValue; } }

		public bool activeInHierarchy
		{
			get
			{
				if (destroyed || isTemplate || !activeSelfValue)
				{
					return false;
				}
				Transform parent = transform.parent;
				return parent == null || parent.gameObject.activeInHierarchy;
			}
		}

		/// <summary>The obsolete name of activeInHierarchy.</summary>
		public bool active
		{
			get { return activeInHierarchy; }
			set { SetActive(value); }
		}

		public void SetActive(bool value)
		{
			if (activeSelfValue == value)
			{
				return;
			}
			List<GameObject> tree = Engine.Subtree(this);
			bool[] before = tree.Select(g => g.activeInHierarchy).ToArray();
			activeSelfValue = value;
			Engine.ApplyActivation(tree, before);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			if (type == typeof(Transform))
			{
				return transform;
			}
			if (type == typeof(RectTransform))
			{
				return BecomeRect();
			}
			foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (GetComponentRaw(required.m_Type0) == null)
				{
					AddComponent(required.m_Type0);
				}
			}
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObjectValue = this;
			components.Add(c);
			Engine.Attached(c);
			return c;
		}

		RectTransform BecomeRect()
		{
			Transform old = transform;
			RectTransform rect = new RectTransform { gameObjectValue = this };
			rect.localPositionValue = old.localPositionValue;
			rect.localRotationValue = old.localRotationValue;
			rect.localScaleValue = old.localScaleValue;
			rect.parentValue = old.parentValue;
			rect.children.AddRange(old.children);
			foreach (Transform child in old.children)
			{
				child.parentValue = rect;
			}
			if ((object)old.parentValue != null)
			{
				old.parentValue.children[old.parentValue.children.IndexOf(old)] = rect;
			}
			components[0] = rect;
			return rect;
		}

		internal Component GetComponentRaw(Type type)
		{
			foreach (Component c in components)
			{
				if (!c.destroyed && type.IsInstanceOfType(c))
				{
					return c;
				}
			}
			return null;
		}

		public Component GetComponent(Type type)
		{
			Component c = GetComponentRaw(type);
			// Unity's GetComponent never adds a component. Here only placeholders do, and other
			// objects give null as in Unity.
			if (c == null && isPlaceholder && !type.IsAbstract && typeof(Component).IsAssignableFrom(type))
			{
				// A blank placeholder holds whatever the code asks of it.
				c = AddComponent(type);
			}
			return c;
		}

		public T GetComponent<T>()
		{
			return (T)(object)GetComponent(typeof(T));
		}

		public T GetComponentInChildren<T>()
		{
			if (!activeInHierarchy && !isTemplate)
			{
				return default(T);
			}
			T own = GetComponent<T>();
			if (own != null && !(own is Object && !(Object)(object)own))
			{
				return own;
			}
			foreach (Transform child in transform.children.ToList())
			{
				if (child.gameObject.activeSelf)
				{
					T found = child.gameObject.GetComponentInChildren<T>();
					if (found != null)
					{
						return found;
					}
				}
			}
			return default(T);
		}

		public T[] GetComponents<T>()
		{
			return components.Where(c => !c.destroyed).OfType<T>().ToArray();
		}

		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			List<T> found = new List<T>();
			foreach (GameObject go in Engine.Subtree(this))
			{
				if (includeInactive || go.activeInHierarchy || go.isTemplate)
				{
					found.AddRange(go.components.Where(c => !c.destroyed).OfType<T>());
				}
			}
			return found.ToArray();
		}

		public void SendMessage(string methodName)
		{
			Engine.SendMessage(this, methodName, null);
		}

		public void SendMessage(string methodName, object value)
		{
			Engine.SendMessage(this, methodName, value);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return FindGameObjectsWithTag(tag).FirstOrDefault();
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			// A tag that is not defined gives an empty array in this stub, unlike Unity, which
			// throws.
			return Engine.LiveObjects().Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
		}

		public static GameObject Find(string name)
		{
			// Matches the whole name, so a name holding '/' is not read as a path through the
			// hierarchy, as Unity reads it.
			return Engine.LiveObjects().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		[NonSerialized] internal GameObject gameObjectValue;

		public GameObject gameObject { get { return gameObjectValue; } }
		public Transform transform { get { return gameObjectValue == null ? null : gameObjectValue.transform; } }

		public override string name
		{
			get { return gameObjectValue == null ? base.name : gameObjectValue.name; }
			set
			{
				if (gameObjectValue != null)
				{
					gameObjectValue.name = value;
				}
			}
		}

		public string tag
		{
			get { return gameObject.tag; }
			set { gameObject.tag = value; }
		}

		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
		public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
		public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return gameObject.GetComponentsInChildren<T>(includeInactive); }
		public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { gameObject.SendMessage(methodName, value); }
	}

	public class Behaviour : Component
	{
		[NonSerialized] internal bool enabledValue = true;

		public bool enabled
		{
			get { return enabledValue; }
			set
			{
				if (enabledValue == value)
				{
					return;
				}
				enabledValue = value;
				if (this is MonoBehaviour && gameObject != null && gameObject.activeInHierarchy && ((MonoBehaviour)this).awoken)
				{
					Engine.CallMessage(this, value ? "OnEnable" : "OnDisable");
				}
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool awoken;
		[NonSerialized] internal bool started;

		public static void print(object message) { Debug.Log(message); }

		public void Invoke(string methodName, float time) { Engine.Invoke(this, methodName, time); }
		public void CancelInvoke(string methodName) { Engine.CancelInvoke(this, methodName); }
		public void CancelInvoke() { Engine.CancelInvoke(this, null); }

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
		public void StopCoroutine(Coroutine routine) { Engine.StopCoroutine(routine); }
		public void StopAllCoroutines() { Engine.StopCoroutines(this); }
	}

	public class ScriptableObject : Object
	{
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object waitingOn;
		internal float resumeAt;
		internal bool finished;
	}

	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class AsyncOperation : YieldInstruction
	{
		internal bool done;

		public bool isDone { get { return done; } }
		public float progress { get { return done ? 1f : 0.9f; } }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header) { }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		/// <summary>
		/// Only one type is kept. Unity's attribute also takes two or three types in m_Type1 and
		/// m_Type2, which AddComponent here would not know.
		/// </summary>
		public Type m_Type0;

		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}
}
