/*
 * Drives the enemy's entrance vehicle (car, bike, skateboard) from where it stands to its stop,
 * once the entrance camera turns to the enemy.
 */
using UnityEngine;

public class EntranceMover : MonoBehaviour {

	public static EntranceMover instance;

	public Vector3 stopPosition;
	public float speed = 3f;
	bool moving;

	void Awake () {
		instance = this;
	}

	public void AnimateEnemy () {
		moving = true;
	}

	void Update () {
		if (!moving) {
			return;
		}
		Vector3 toStop = stopPosition - transform.position;
		float step = speed * Time.deltaTime;
		if (toStop.magnitude <= step) {
			transform.position = stopPosition;
			moving = false;
		} else {
			transform.position += toStop.normalized * step;
		}
	}
}
