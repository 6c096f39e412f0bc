/*
 * A weapon lying in the ring. Thrown, it is kept inside the ring's bounds.
 */
using UnityEngine;

public class PickItemManager : MonoBehaviour {

	public Vector3 minBounds = new Vector3 (-4f, 0f, -4f);
	public Vector3 maxBounds = new Vector3 (4f, 3f, 4f);
	bool clamping;

	public void StartClamping () {
		clamping = true;
	}

	void Update () {
		if (clamping) {
			Vector3 p = transform.position;
			transform.position = new Vector3 (Mathf.Clamp (p.x, minBounds.x, maxBounds.x), Mathf.Clamp (p.y, minBounds.y, maxBounds.y), Mathf.Clamp (p.z, minBounds.z, maxBounds.z));
		}
	}
}
