/*
 * Stand-in for Unity's built-in components and assets. No rendering, sound or physics solver:
 * each keeps the values the scripts write into it. The CharacterController moves its transform
 * (never below the ground it started on) and keeps its velocity; an AudioSource keeps the clip it
 * plays; the legacy Animation keeps its clips and the one playing. Assets (clips, textures,
 * materials, sprites) are blank objects named after where they came from.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Nothing here changes a value on its own over time: a field moves only when a script or the
	/// engine loop calls into it.
	/// </summary>
	public class AudioClip : Object
	{
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public class Sprite : Object
	{
	}

	public class Mesh : Object
	{
	}

	public class Avatar : Object
	{
	}

	public class TextAsset : Object
	{
		readonly string content;

		public TextAsset() : this("") { }
		public TextAsset(string text) { content = text; }

		public string text { get { return content; } }
	}

	public class Material : Object
	{
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

		public Texture mainTexture { get; set; }

		public Color color
		{
			get { return GetColor("_Color"); }
			set { SetColor("_Color", value); }
		}

		public Color GetColor(string property)
		{
			Color c;
			return colors.TryGetValue(property, out c) ? c : Color.white;
		}

		public void SetColor(string property, Color value) { colors[property] = value; }
	}

	public class Renderer : Component
	{
		Material[] materialList;

		public bool enabled { get; set; } = true;

		public Material material
		{
			// Unity copies the shared material for this renderer on first read, but this stub
			// returns the array entry itself.
			get { return materials[0]; }
			set { materials[0] = value; }
		}

		public Material[] materials
		{
			get
			{
				if (materialList == null)
				{
					materialList = new Material[] { new Material { name = name } };
				}
				return materialList;
			}
			set { materialList = value; }
		}
	}

	public class TextMesh : Component
	{
		public string text { get; set; } = "";
	}

	public class Camera : Behaviour
	{
		public Color backgroundColor { get; set; } = Color.black;

		public static Camera main
		{
			get
			{
				GameObject tagged = GameObject.FindGameObjectWithTag("MainCamera");
				return tagged == null ? null : tagged.GetComponent<Camera>();
			}
		}
	}

	public class ParticleSystem : Component
	{
	}

	/// <summary>The transform of a UI object: it takes the place of the object's plain Transform.</summary>
	public class RectTransform : Transform
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		public bool loop { get; set; }
		public bool isPlaying { get; private set; }

		/// <summary>
		/// isPlaying stays true until Stop, even where Unity would end a clip that does not loop;
		/// PlayOneShot plays nothing.
		/// </summary>
		public void Play() { isPlaying = clip != null; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { }
	}

	public enum WrapMode
	{
		Default = 0,
		Once = 1,
		Loop = 2,
		PingPong = 4,
		ClampForever = 8
	}

	public class AnimationState
	{
		public string name;
		public int layer;
		public float time;
		public float length = 1f;
		public float speed = 1f;
		public WrapMode wrapMode;

		public void AddMixingTransform(Transform mix) { }
	}

	/// <summary>The legacy Animation component: named clips and the one playing.</summary>
	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public WrapMode wrapMode { get; set; }
		public string playing { get; private set; }
		public bool isPlaying { get { return playing != null; } }

		public AnimationState this[string name]
		{
			get
			{
				AnimationState state;
				// A name with no clip gets a new state here, where Unity's indexer gives null;
				// Play also returns true for any name.
				if (!states.TryGetValue(name, out state))
				{
					state = new AnimationState { name = name };
					states[name] = state;
				}
				return state;
			}
		}

		public bool IsPlaying(string name) { return playing == name; }

		public bool Play(string name)
		{
			playing = name;
			this[name].time = 0;
			return true;
		}

		public void CrossFade(string name) { Play(name); }
		public void CrossFade(string name, float fadeLength) { Play(name); }
		public void Blend(string name, float targetWeight, float fadeLength) { this[name].time = 0; }
		public void Stop() { playing = null; }
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }
		public Rigidbody attachedRigidbody { get { return GetComponent<Rigidbody>(); } }
	}

	public class BoxCollider : Collider
	{
		public Vector3 size { get; set; } = Vector3.one;
		public Vector3 center { get; set; }
	}

	public class CapsuleCollider : Collider
	{
		public float radius { get; set; } = 0.5f;
		public float height { get; set; } = 2f;
	}

	public class Rigidbody : Component
	{
		public bool isKinematic { get; set; }
		public bool useGravity { get; set; } = true;
		public bool freezeRotation { get; set; }
		public Vector3 velocity { get; set; }

		/// <summary>
		/// The force goes straight into velocity, not divided by mass or the time step as Unity's
		/// default force mode does.
		/// </summary>
		public void AddForce(Vector3 force) { velocity += force; }
		public void AddExplosionForce(float force, Vector3 position, float radius, float upwards) { }
	}

	[Flags]
	public enum CollisionFlags
	{
		None = 0,
		Sides = 1,
		Above = 2,
		Below = 4
	}

	public class CharacterController : Collider
	{
		bool grounded;
		float groundY = float.NaN;

		public Vector3 velocity { get; private set; }
		public bool isGrounded { get { return grounded; } }

		public CollisionFlags Move(Vector3 motion)
		{
			if (!enabled)
			{
				return CollisionFlags.None;
			}
			Vector3 start = transform.position;
			// The only obstacle is a floor at the height of the first Move, where Unity collides
			// with the scene's colliders.
			if (float.IsNaN(groundY))
			{
				groundY = start.y;
			}
			Vector3 end = start + motion;
			grounded = end.y <= groundY;
			if (grounded)
			{
				end.y = groundY;
			}
			transform.position = end;
			velocity = Time.deltaTime > 0 ? (end - start) / Time.deltaTime : Vector3.zero;
			return grounded ? CollisionFlags.Below : CollisionFlags.None;
		}
	}

	public class ControllerColliderHit
	{
		public Collider collider { get; set; }
		public Vector3 moveDirection { get; set; }
		public Transform transform { get { return collider == null ? null : collider.transform; } }
		public GameObject gameObject { get { return collider == null ? null : collider.gameObject; } }
	}

	public class Collision
	{
		public Collider collider { get; set; }
		public GameObject gameObject { get { return collider == null ? null : collider.gameObject; } }
	}

	public struct RaycastHit
	{
		public float distance { get; set; }
		public Transform transform { get; set; }
		public Vector3 point { get; set; }
	}

	/// <summary>No physics scene here: casts hit nothing.</summary>
	public static class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance, int layerMask)
		{
			hit = new RaycastHit();
			return false;
		}

		public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hit, float maxDistance, int layerMask)
		{
			hit = new RaycastHit();
			return false;
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius) { return new Collider[0]; }
	}

	public enum TextAnchor
	{
		UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight
	}

	public class GUIStyleState
	{
		public Color textColor { get; set; }
	}

	public class GUIStyle
	{
		public GUIStyle() { }
		/// <summary>
		/// Only fontSize and alignment are copied here; Unity copies the whole style, text colours
		/// included.
		/// </summary>
		public GUIStyle(GUIStyle other) { fontSize = other.fontSize; alignment = other.alignment; }

		public int fontSize { get; set; }
		public TextAnchor alignment { get; set; }
		public GUIStyleState normal { get; } = new GUIStyleState();
	}

	public class GUISkin
	{
		public GUIStyle button { get; } = new GUIStyle();
		public GUIStyle label { get; } = new GUIStyle();
	}

	/// <summary>Immediate-mode GUI: nothing is drawn and no button is pressed.</summary>
	public static class GUI
	{
		public static GUISkin skin { get; } = new GUISkin();

		public static bool Button(Rect position, string text) { return false; }
		public static void Label(Rect position, string text) { }
		public static void Label(Rect position, string text, GUIStyle style) { }
		public static void Box(Rect position, string text) { }
		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue) { return value; }
		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect, bool alwaysShowHorizontal, bool alwaysShowVertical) { return scrollPosition; }
		public static void EndScrollView() { }
	}
}

namespace UnityEngine.AI
{
	public class NavMeshAgent : Behaviour
	{
	}
}

namespace UnityEngine.Events
{
	public class UnityEvent
	{
		/// <summary>The listeners are wired in a scene; no scene here wires any.</summary>
		public void Invoke() { }
	}
}

namespace UnityEngine.EventSystems
{
	internal static class ImportedNamespace
	{
	}
}

namespace UnityEngine.UI
{
	public class Image : MonoBehaviour
	{
		public Sprite sprite { get; set; }
	}

	public class Text : MonoBehaviour
	{
		public string text { get; set; } = "";
	}

	public class ScrollRect : MonoBehaviour
	{
		public float horizontalNormalizedPosition { get; set; }
	}
}
