/*
 * Stand-in for the DOTween plug-in: a Tweener that moves its value over its duration on the engine's
 * frames (scaled time), loops as many times as asked (-1: for ever), and can be placed anywhere along
 * its path (fullPosition). Only the members the scripts call.
 */
using System;
using UnityEngine;

namespace DG.Tweening
{
	public enum Ease
	{
		Linear
	}

	public enum RotateMode
	{
		Fast,
		LocalAxisAdd
	}

	public class Tween
	{
		internal float duration;
		internal float position;
		internal int loops = 1;
		internal bool playing = true;
		internal Action<float> apply;

		/// <summary>Time along the whole tween, loops included.</summary>
		public float fullPosition
		{
			get { return position; }
			set
			{
				position = value;
				Apply();
			}
		}

		internal void Apply()
		{
			if (apply != null && duration > 0)
			{
				float inLoop = position % duration;
				apply(position > 0 && inLoop == 0 ? 1f : inLoop / duration);
			}
		}

		/// <summary>One frame: false once the tween has ended.</summary>
		internal bool Tick(float deltaTime)
		{
			if (!playing)
			{
				return true;
			}
			position += deltaTime;
			if (loops >= 0 && position >= duration * loops)
			{
				position = duration * loops;
				Apply();
				playing = false;
				return false;
			}
			Apply();
			return true;
		}
	}

	public class Tweener : Tween
	{
	}

	public static class TweenExtensions
	{
		public static bool IsPlaying(this Tween t) { return t.playing; }

		public static float Duration(this Tween t, bool includeLoops = true)
		{
			return includeLoops && t.loops > 0 ? t.duration * t.loops : t.duration;
		}
	}

	public static class TweenSettingsExtensions
	{
		public static T SetEase<T>(this T t, Ease ease) where T : Tween { return t; }

		public static T SetLoops<T>(this T t, int loops) where T : Tween
		{
			t.loops = loops;
			return t;
		}
	}

	public static class ShortcutExtensions
	{
		public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
		{
			Quaternion start = target.localRotation;
			Tweener t = new Tweener { duration = duration };
			t.apply = f =>
			{
				if (target)
				{
					target.localRotation = start * Quaternion.Euler(endValue * f);
				}
			};
			Tweening.Add(t);
			return t;
		}
	}

	internal static class Tweening
	{
		internal static void Add(Tween t)
		{
			UnityEngine.Tweening.Add(dt => t.Tick(dt));
		}
	}
}

namespace UnityEngine
{
	/// <summary>The tweens that run on the engine's frames.</summary>
	internal static class Tweening
	{
		static readonly System.Collections.Generic.List<Func<float, bool>> active = new System.Collections.Generic.List<Func<float, bool>>();

		internal static void Add(Func<float, bool> tick) { active.Add(tick); }

		internal static void Tick()
		{
			foreach (Func<float, bool> tick in active.ToArray())
			{
				if (!tick(Time.deltaTime))
				{
					active.Remove(tick);
				}
			}
		}

		internal static void Reset() { active.Clear(); }
	}
}
