/*
 * Stand-in for the Simple Waypoint System plug-in's movers. A splineMove follows its waypoints (the
 * transforms of its pathContainer's children, in order) at its speed once started, through a DOTween
 * Tweener that can be paused, resumed and placed along the path; navMove only stops.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

namespace SWS
{
	public class splineMove : MonoBehaviour
	{
		public enum LoopType
		{
			none,
			loop,
			pingPong
		}

		public Transform pathContainer;
		public float speed = 5f;
		public bool onStart;
		public LoopType loopType = LoopType.none;

		public Tweener tween;

		void Start()
		{
			if (onStart)
			{
				StartMove();
			}
		}

		List<Vector3> Points()
		{
			List<Vector3> points = new List<Vector3>();
			if (pathContainer != null)
			{
				foreach (Transform child in pathContainer)
				{
					points.Add(child.position);
				}
			}
			return points;
		}

		public void StartMove()
		{
			List<Vector3> points = Points();
			float length = 0;
			for (int i = 1; i < points.Count; i++)
			{
				length += Vector3.Distance(points[i - 1], points[i]);
			}
			tween = new Tweener { duration = speed > 0 && length > 0 ? length / speed : 1f };
			tween.loops = loopType == LoopType.none ? 1 : -1;
			tween.apply = f => MoveAlong(points, f);
			UnityEngine.Tweening.Add(dt => tween.Tick(dt));
		}

		void MoveAlong(List<Vector3> points, float f)
		{
			if (points.Count == 0 || !this)
			{
				return;
			}
			float at = f * (points.Count - 1);
			int index = Mathf.Clamp((int)at, 0, points.Count - 1);
			Vector3 next = points[Mathf.Clamp(index + 1, 0, points.Count - 1)];
			transform.position = Vector3.Lerp(points[index], next, at - index);
		}

		public void Pause(float seconds = 0f)
		{
			if (tween != null)
			{
				tween.playing = false;
			}
		}

		public void Resume()
		{
			if (tween != null)
			{
				tween.playing = true;
			}
		}

		public void Stop()
		{
			tween = null;
		}
	}

	public class navMove : MonoBehaviour
	{
		public bool moving { get; private set; }

		public void Stop()
		{
			moving = false;
		}
	}
}
