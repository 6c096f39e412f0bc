/*
 * Tells a double tap: the second of two taps within doubleClickTime.
 */
using UnityEngine;

public class ClickManager : MonoBehaviour {

	public static ClickManager instance;

	public float doubleClickTime = 0.3f;
	float lastClick = -1f;

	void Awake () {
		instance = this;
	}

	public bool DoubleClick () {
		if (lastClick >= 0 && Time.unscaledTime - lastClick <= doubleClickTime) {
			lastClick = -1f;
			return true;
		}
		lastClick = Time.unscaledTime;
		return false;
	}
}
