/*
 * Spins the object forever about its local X axis, adding rotation degrees every duration seconds
 * at a constant rate.
 */
using UnityEngine;
using DG.Tweening;

public class RotationHelper : MonoBehaviour {

	public float duration;
	public int rotation;

	// Use this for initialization
	void Start () {
		transform.DORotate(new Vector3(rotation, 0f, 0f), duration, RotateMode.LocalAxisAdd).SetEase(Ease.Linear).SetLoops(-1);
	}
}
