/*
 * The player's weapon (chair or table): a pickup item within reach offers itself to the attack
 * buttons; it is picked up, swung, thrown at the enemy as the swing leaves the hand, dropped before a
 * combo, and let go when the enemy grabs it.
 */
using UnityEngine;

public class ChairController : MonoBehaviour {

	public static ChairController _instance;

	public CharacterController colliderThis;
	public GameObject chairGrip;
	public bool focusWeapon;
	public bool weaponAttackCompleted = true;
	// how near a weapon must lie to be picked up
	public float pickUpDistance = 2.5f;

	GameObject pickupChair;

	void Awake () {
		_instance = this;
		colliderThis = GetComponent<CharacterController> ();
	}

	public void setHandsForChair () {
		if (GameObject.FindGameObjectWithTag ("ChairGrip")) {
			chairGrip = GameObject.FindGameObjectWithTag ("ChairGrip");
		}
	}

	// the nearest weapon that may be picked up (layer 9) within reach, or null
	GameObject NearestWeapon () {
		GameObject nearest = null;
		foreach (GameObject item in LevelManager.instance.pickupItems) {
			float distance = Vector3.Distance (item.transform.position, transform.position);
			if (item.layer == 9 && distance <= pickUpDistance && (nearest == null || distance < Vector3.Distance (nearest.transform.position, transform.position))) {
				nearest = item;
			}
		}
		return nearest;
	}

	// a weapon at hand turns the attack buttons into a weapon attack
	void Update () {
		if (pickupChair == null) {
			GameConstants.canAttackWithWeapon = NearestWeapon () != null;
		}
	}

	public void AttackChairButtonCalled () {
		GameObject nearest = NearestWeapon ();
		if (nearest == null) {
			return;
		}
		setHandsForChair ();
		pickupChair = nearest;
		pickupChair.transform.parent = chairGrip.transform;
		pickupChair.transform.localPosition = Vector3.zero;
		GameConstants.canAttackWithWeapon = true;
		GameConstants.isWeaponTable = pickupChair.name.Contains ("Table");
		GameConstants.weaponEnabled = true;
	}

	// the swing lets the weapon go towards the enemy
	public void ThrowChair_sec () {
		if (pickupChair == null) {
			return;
		}
		pickupChair.transform.parent = null;
		pickupChair.transform.position = LevelManager.instance.enemy.transform.position;
		pickupChair = null;
		GameConstants.canAttackWithWeapon = false;
		GameConstants.weaponEnabled = false;
		weaponAttackCompleted = true;
	}

	public void DropChair () {
		if (pickupChair != null) {
			pickupChair.transform.parent = null;
			pickupChair = null;
		}
		GameConstants.canAttackWithWeapon = false;
		GameConstants.weaponEnabled = false;
	}

	public void ReleaseChair () {
		pickupChair = null;
		GameConstants.canAttackWithWeapon = false;
		GameConstants.weaponEnabled = false;
	}
}
