/*
 * Marks the helper bones of an enemy model: its chair grip and camera focus carry the enemy's tags.
 */
using UnityEngine;

public class BoneScript {

	public static void AttachBonesToEnemy (Transform enemyRoot) {
		foreach (Transform bone in enemyRoot.GetComponentsInChildren<Transform> (true)) {
			if (bone.tag == "ChairGrip") {
				bone.tag = "EnemyChairGrip";
			} else if (bone.tag == "PlayerCamerFocus") {
				bone.tag = "EnemyCameraFocus";
			}
		}
	}
}
