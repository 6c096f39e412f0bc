/*
 * The enemy's brain and life. Once the fight has started it faces the player unless walking
 * elsewhere; low on life it tags in a fresher partner (walks to him, hands over, and the partner
 * walks back in with his own life); now and then it fetches a weapon and swings it; and once its
 * hits are enabled it strikes at its own pace (faster with more quickness) whenever the player is
 * within reach; a strike lands unless the player guards, and its damage comes from the enemy's
 * strength against the player's defence. LoseLife takes the player's damage from
 * GameConstants.enemyLife.
 */
using UnityEngine;

public class AiScript : MonoBehaviour {

	public enum EnemyState {
		idle, attack, impact, death
	}

	public enum enemyState {
		IDLE, breathing, ROUND_VICTORY, ROUND_DEFEAT
	}

	public static AiScript instance;
	public static EnemyState currentState;
	public static enemyState enemyCurrentState;

	public GameObject player;
	public bool canAttack;
	public bool canAutoRotate = true;
	public bool subStarted;
	public bool attackWhenSubstitute;
	public float timeForNextAttack = 3f;
	// the enemy raises its guard against this share of the player's strikes
	public float guardChance = 0.2f;
	public bool guarding;
	public float reachMargin = 1f;
	// below this life the enemy tags in its partner, once a partner is fresher
	public float tagInLife = 30f;
	public float handOverDistance = 1.2f;
	// the share of its attack turns in which the enemy goes for a weapon
	public float weaponChance = 0.1f;

	bool started;

	void Awake () {
		instance = this;
		currentState = EnemyState.idle;
		enemyCurrentState = enemyState.IDLE;
	}

	public void GameStarted () {
		started = true;
	}

	// four seconds after the bell the enemy may strike
	void enableHit () {
		canAttack = true;
	}

	void Update () {
		if (started && canAutoRotate && player != null && !GameConstants.enemyInSubstitute) {
			Vector3 target = player.transform.position;
			transform.LookAt (new Vector3 (target.x, transform.position.y, target.z));
		}
		if (!started || !GameConstants.canPlay || GameConstants.isRoundOver || GameConstants.enemyLife <= 0 || GameConstants.playerLife <= 0) {
			return;
		}
		guarding = Random.Range (0f, 1f) < guardChance;
		if (GameConstants.enemyInSubstitute) {
			HandOver ();
			return;
		}
		if (GameConstants.TotalPlayers > 1 && GameConstants.enemyLife < tagInLife && currentState == EnemyState.idle && PartnerLife () > GameConstants.enemyLife) {
			TagIn ();
			return;
		}
		if (!canAttack) {
			return;
		}
		timeForNextAttack -= Time.deltaTime;
		if (timeForNextAttack > 0 || currentState != EnemyState.idle || player == null) {
			return;
		}
		int attackType = GameConstants.Attack_Simple [Random.Range (0, GameConstants.Attack_Simple.Length)];
		if (GameConstants.enemyCanAttackWithWeapon) {
			attackType = GameConstants.enemyIsWeaponTable ? GameConstants.Table_Attack : GameConstants.Chair_Attack;
		} else if (!AiMovement._instance.shouldMoveTowardsWeapon && Random.Range (0f, 1f) < weaponChance) {
			FetchWeapon ();
		}
		if (Vector3.Distance (transform.position, player.transform.position) <= playerCombat.AttackDistance (attackType) + reachMargin) {
			GameConstants.enemyAttackingWithWeapon = GameConstants.enemyCanAttackWithWeapon;
			Attack (attackType);
		}
		timeForNextAttack = 3f - 2f * GameConstants.ENEMY_QUICKNESS_VALUE / 100f;
	}

	void Attack (int attackType) {
		currentState = EnemyState.attack;
		AiAnimation.Share.Hit (attackType);
		bool landed = !playerAnimation.isCovered;
		float damage = playerCombat.Damage (attackType, GameConstants.ENEMY_STRENGTH_VALUE, GameConstants.PLAYER_DEFENCE_VALUE);
		LevelManager.instance.AiHit (landed, damage);
		if (landed) {
			playerAnimation.Share.hitOnPlayer = true;
			playerAnimation.Share.causedDamage = damage;
			playerAnimation.Share.Impact (attackType);
		} else {
			playerAnimation.totalPunchDefended++;
			playerAnimation.Share.Block ("jab");
		}
	}

	// the enemy walks to the nearest weapon that may be picked up
	void FetchWeapon () {
		GameObject nearest = null;
		foreach (GameObject item in LevelManager.instance.pickupItems) {
			if (item.layer == 9 && item.transform.parent == PickupItemsContainer.instance.transform && (nearest == null || Vector3.Distance (item.transform.position, transform.position) < Vector3.Distance (nearest.transform.position, transform.position))) {
				nearest = item;
			}
		}
		if (nearest != null) {
			GameConstants.enemyIsWeaponTable = nearest.name.Contains ("Table");
			AiMovement._instance.weaponTarget = nearest.transform;
			AiMovement._instance.shouldMoveTowardsWeapon = true;
		}
	}

	float PartnerLife () {
		return GameConstants.enemyTotalSubstitute % 2 == 0 ? GameConstants.subEnemyLife : GameConstants.priEnemyLife;
	}

	// the enemy walks to its partner at the ring side
	void TagIn () {
		GameConstants.Enemy_SelectedSubstitute = GameConstants.Enemy_CurrentActive == 1 ? 2 : 1;
		GameConstants.enemyInSubstitute = true;
		AiMovement._instance.canMove = true;
	}

	// at the partner: the partner comes into the ring with his own life, and walks back in
	void HandOver () {
		GameObject partner = LevelManager.instance.Enemy_Substitutes [GameConstants.Enemy_SelectedSubstitute - 1];
		if (!AiMovement._instance.canMove || Vector3.Distance (transform.position, partner.transform.position) > handOverDistance) {
			return;
		}
		if (GameConstants.enemyTotalSubstitute % 2 == 0) {
			GameConstants.priEnemyLife = GameConstants.enemyLife;
		} else {
			GameConstants.subEnemyLife = GameConstants.enemyLife;
		}
		SubstituteEnemyManager.instance.ownPlayers = LevelManager.instance.Enemies.ToArray ();
		SubstituteEnemyManager.instance.substitutionHandler ();
		GameConstants.enemyTotalSubstitute++;
		SubstituteEnemyManager.instance.SubstitutePlayer ();
		GameConstants.Enemy_CurrentActive = GameConstants.Enemy_SelectedSubstitute;
		GetComponent<AiAnimation> ().AssignAvatar ();
		AiMovement._instance.canMove = false;
	}

	public void LoseLife (float damage) {
		GameConstants.enemyLife = Mathf.Max (0f, GameConstants.enemyLife - damage);
	}

	// the enemy has reached a weapon: it swings it at the player
	public void AttackWithWeapon () {
		AiWeaponController._instance.AttackChairButtonCalled (AiMovement._instance.weaponTarget.gameObject);
	}
}
