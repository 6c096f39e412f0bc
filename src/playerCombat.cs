/*
 * The player fighter's combat: its state machines, and its strikes and guard. A strike lands when
 * the enemy stands within the attack's reach and is not guarding; its damage comes from the
 * player's strength against the enemy's defence. The strike is animated here, and AttackSMB applies
 * the damage (playerAnimation.DamageDone) when the animation reaches it.
 */
using UnityEngine;

public class playerCombat : MonoBehaviour {

	public enum myPlayerState {
		idle, attack, impact, rest, substitute, afterDeath
	}

	public enum playerState {
		idle, offensive, defensive, breathing, ROUND_VICTORY, ROUND_DEFEAT
	}

	public static myPlayerState currentState;
	public static playerState playerCurrentState;

	// no strike once a fighter is down or the round is over
	public bool canAct {
		get { return GameConstants.playerLife > 0 && GameConstants.enemyLife > 0 && !GameConstants.isRoundOver; }
	}
	// how much further than the attack's distance a strike still reaches
	public float reachMargin = 1f;

	playerAnimation anim;

	void Awake () {
		anim = GetComponent<playerAnimation> ();
		currentState = myPlayerState.idle;
	}

	// the distance at which an attack of this id is thrown
	public static float AttackDistance (int attackType) {
		if (attackType >= 30) {
			return GameConstants.Attacking_Distance_ComboGetup [Mathf.Clamp (attackType - 30, 0, GameConstants.Attacking_Distance_ComboGetup.Length - 1)];
		}
		if (attackType >= 20) {
			return GameConstants.Attacking_Distance_Combo [attackType - 20];
		}
		return GameConstants.Attacking_Distance_Simple [attackType];
	}

	// a strike's damage: base by kind, raised by the attacker's strength, lowered by the defender's defence
	public static float Damage (int attackType, float strength, float defence) {
		float baseDamage = attackType >= 20 ? 15f : 6f;
		if (attackType == GameConstants.Chair_Attack || attackType == GameConstants.Table_Attack) {
			baseDamage = 12f;
		}
		return baseDamage * (0.5f + strength / 100f) * (1.5f - defence / 100f);
	}

	public void CallAttack (int attackType) {
		// a combo called from afar strikes on arrival: not once a fighter is down
		if (!canAct) {
			return;
		}
		currentState = myPlayerState.attack;
		anim.Attack (attackType);
		GameObject enemy = LevelManager.instance.enemy;
		bool inReach = Vector3.Distance (transform.position, enemy.transform.position) <= AttackDistance (attackType) + reachMargin;
		bool landed = inReach && !AiScript.instance.guarding;
		float damage = Damage (attackType, GameConstants.PLAYER_STRENGTH_VALUE, GameConstants.ENEMY_DEFENCE_VALUE);
		LevelManager.instance.PlayerHit (landed, damage);
		if (landed) {
			playerAnimation.Share.hitOnEnemy = true;
			playerAnimation.Share.causedDamage = damage;
			AiAnimation.Share.Impact (attackType);
			GameConstants.playerComboStamina = Mathf.Min (100f, GameConstants.playerComboStamina + 10f);
		} else if (inReach) {
			AiAnimation.Share.Block ("jab");
		}
	}

	// "block_1" raises the guard, "block_3" lowers it
	public void CallDefense (string blockAnim) {
		anim.Defended (blockAnim);
	}

	// at the end of a sprint: face the enemy
	public void SetPosition () {
		Vector3 target = LevelManager.instance.enemy.transform.position;
		transform.LookAt (new Vector3 (target.x, transform.position.y, target.z));
	}
}
