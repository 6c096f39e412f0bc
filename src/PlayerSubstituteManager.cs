/*
 * Rides with the player fighter during a tag-in: it tells when the outgoing wrestler has reached
 * the corner where the partner waits, and hands the ring over (ActionSwipeListener.switchPlayers).
 */
using UnityEngine;

public class PlayerSubstituteManager : MonoBehaviour {

	public bool isSubstitutionTriggered;
	public float handOverDistance = 1f;

	void Update () {
		if (!GameConstants.substitueInProgress) {
			isSubstitutionTriggered = false;
			return;
		}
		if (isSubstitutionTriggered) {
			return;
		}
		GameObject partner = LevelManager.instance.Player_Substitutes [GameConstants.SelectedSubstitute - 1];
		if (Vector3.Distance (transform.position, partner.transform.position) <= handOverDistance) {
			isSubstitutionTriggered = true;
			ActionSwipeListener.instance.StartCoroutine (ActionSwipeListener.instance.switchPlayers ());
		}
	}
}
