/*
 * Stand-in for the iTween plug-in: each tween is an iTween component on its target that moves the
 * scale, position or rotation linearly to the end value over its time (after its delay; in real time
 * where "ignoretimescale" is set), then calls "oncomplete" on "oncompletetarget" (else the target) by
 * SendMessage and removes itself. A looping tween ("looptype" loop or pingpong) never ends. Easing is
 * not modelled: only where the values end, and when.
 */
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		linear,
		easeInOutSine,
		easeOutBounce
	}

	enum Kind
	{
		Scale,
		Move,
		Rotate,
		Fade
	}

	Kind kind;
	Hashtable args;
	Vector3 from;
	Vector3 to;
	bool local;
	float elapsed;
	float duration;
	float delay;
	bool realTime;
	string loop;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			table[args[i].ToString().ToLowerInvariant()] = args[i + 1];
		}
		return table;
	}

	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Scale, false, false); }
	public static void ScaleFrom(GameObject target, Hashtable args) { Launch(target, args, Kind.Scale, true, false); }
	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Move, false, false); }
	public static void MoveFrom(GameObject target, Hashtable args) { Launch(target, args, Kind.Move, true, false); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Rotate, false, false); }
	public static void RotateAdd(GameObject target, Hashtable args) { Launch(target, args, Kind.Rotate, false, true); }
	/// <summary>
	/// FadeTo changes nothing in this stub, because Current and Apply have no case for Fade, so the
	/// tween only waits out its time and then completes. Real iTween fades the alpha of the
	/// target's material.
	/// </summary>
	public static void FadeTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Fade, false, false); }

	static float Number(Hashtable args, string key, float fallback)
	{
		return args.ContainsKey(key) ? System.Convert.ToSingle(args[key]) : fallback;
	}

	static void Launch(GameObject target, Hashtable args, Kind kind, bool reverse, bool add)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.local = args.ContainsKey("islocal") && (bool)args["islocal"];
		tween.duration = Number(args, "time", 1f);
		tween.delay = Number(args, "delay", 0f);
		tween.realTime = args.ContainsKey("ignoretimescale") && (bool)args["ignoretimescale"];
		tween.loop = args.ContainsKey("looptype") ? args["looptype"].ToString().ToLowerInvariant() : "none";
		Vector3 now = tween.Current();
		Vector3 given = add ? Vector3.zero : now;
		given = new Vector3(Number(args, "x", given.x), Number(args, "y", given.y), Number(args, "z", given.z));
		if (add)
		{
			given = now + given;
		}
		tween.from = reverse ? given : now;
		tween.to = reverse ? now : given;
		tween.Apply(tween.from);
	}

	Vector3 Current()
	{
		switch (kind)
		{
			case Kind.Scale:
				return transform.localScale;
			case Kind.Move:
				return local ? transform.localPosition : transform.position;
			case Kind.Rotate:
				return local ? transform.localEulerAngles : transform.eulerAngles;
			default:
				return Vector3.zero;
		}
	}

	void Apply(Vector3 value)
	{
		switch (kind)
		{
			case Kind.Scale:
				transform.localScale = value;
				break;
			case Kind.Move:
				if (local)
				{
					transform.localPosition = value;
				}
				else
				{
					transform.position = value;
				}
				break;
			case Kind.Rotate:
				if (local)
				{
					transform.localEulerAngles = value;
				}
				else
				{
					transform.eulerAngles = value;
				}
				break;
		}
	}

	void Update()
	{
		elapsed += realTime ? Time.unscaledDeltaTime : Time.deltaTime;
		float t = duration <= 0 ? 1f : Mathf.Clamp01((elapsed - delay) / duration);
		if (elapsed < delay)
		{
			return;
		}
		Apply(from + (to - from) * t);
		if (t < 1f)
		{
			return;
		}
		if (loop == "loop" || loop == "pingpong")
		{
			elapsed = delay;
			if (loop == "pingpong")
			{
				Vector3 swap = from;
				from = to;
				to = swap;
			}
			return;
		}
		Destroy(this);
		if (args.ContainsKey("oncomplete"))
		{
			GameObject target = args.ContainsKey("oncompletetarget") ? (GameObject)args["oncompletetarget"] : gameObject;
			// No argument is sent. Real iTween passes "oncompleteparams" to this callback; this
			// stub ignores that key, and it never reads "onstart" or "onupdate" either.
			target.SendMessage((string)args["oncomplete"]);
		}
	}
}
