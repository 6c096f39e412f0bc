/*
 * The parent of the ring's weapons; whether a chair may be used in this match.
 */
using UnityEngine;

public class PickupItemsContainer : MonoBehaviour {

	public static PickupItemsContainer instance;

	public bool isChairAllowed = true;

	void Awake () {
		instance = this;
	}
}
