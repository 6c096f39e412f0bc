/*
 * Runs on attack animation states for both the player and the AI animator, using the "MyPlayer"
 * tag to pick which controller gets the wait-for-attack coroutine. While the state plays, it
 * applies damage once and, for chair or table attacks, starts the held weapon's throw once.
 * isDamageDone and isChairThrown are cleared in OnStateExit, so each entry into the state fires
 * them again.
 */
using UnityEngine;

public class AttackSMB : StateMachineBehaviour {
	float blendValue;
	bool isDamageDone;
	bool isChairThrown;
	bool isPlayer;
	int chairAttack,tableAttack;
	public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		blendValue = animator.GetFloat("BlendValue");
		GameConstants.isPlayerIdle = false;
		GameConstants.isEnemyIdle = false;
		if(animator.transform.gameObject.tag == "MyPlayer")
		{
			isPlayer = true;
			playerAnimation.Share.waitingForAttack = true;
			playerAnimation.Share.StartCoroutine(playerAnimation.Share.WaitForAttack(stateInfo.length));
		}
		else
		{
			isPlayer = false;
			AiAnimation.Share.waitingForAttack = true;
			AiAnimation.Share.StartCoroutine(AiAnimation.Share.WaitForAttack(stateInfo.length));
		}
	}

	public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		// During the first 20% of the clip, the coroutine is restarted if its flag was cleared.
		// The chair and table attack ids are cached here, so later checks use the values read near
		// the start of the state.
		if(stateInfo.normalizedTime<0.2)
		{
			if(isPlayer && playerAnimation.Share.waitingForAttack== false)
			{
				playerAnimation.Share.waitingForAttack = true;
				playerAnimation.Share.StartCoroutine(playerAnimation.Share.WaitForAttack(stateInfo.length));
			}
			else if(!isPlayer && AiAnimation.Share.waitingForAttack == false)
			{
				AiAnimation.Share.waitingForAttack = true;
				AiAnimation.Share.StartCoroutine(AiAnimation.Share.WaitForAttack(stateInfo.length));
			}

			chairAttack = GameConstants.Chair_Attack;
			tableAttack = GameConstants.Table_Attack;
		}
		// Hits with BlendValue below 7 land once normalizedTime passes 0.1. Kicks (AttackBlend 7
		// and up) are handled separately after 0.5.
		if (animator.GetFloat ("BlendValue") < 7 && isDamageDone == false && stateInfo.normalizedTime > 0.1f) {
			playerAnimation.Share.DamageDone (false);
			isDamageDone = true;
			if(GameConstants.enemyLife <=0)
			{
				AiAnimation.Share.playDeathAnimation ();
			}
		}

		if (stateInfo.normalizedTime > 0.1f)
		{
			if (animator.GetFloat ("AttackBlend") == tableAttack  || animator.GetFloat ("AttackBlend") == chairAttack)
			{
					if(isChairThrown ==false)
					{
					
						// The player's ChairController throws when
						// GameConstants.attackingWithWeapon is set; otherwise the AI weapon
						// controller throws. isChairThrown keeps this to one call per state visit.
						if(GameConstants.attackingWithWeapon) //only throw the weapon player tried to attack with a weapon
						ChairController._instance.ThrowChair_sec();
						else
							AiWeaponController._instance.ThrowChair_sec();

						isChairThrown	=	true;


					}
			}
		}

		if (stateInfo.normalizedTime > 0.5f)
		{
			#region "Kick Check"
            if (animator.GetFloat("AttackBlend") >= 7 && isDamageDone == false)
			{
				LevelManager.instance.currentPlayer.GetComponent<playerAnimation>().DamageDone(true);
				isDamageDone = true;
			}
			if(GameConstants.enemyLife <=0)
			{
				AiAnimation.Share.playDeathAnimation ();
			}
			#endregion
		}
			
	}

	public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		isDamageDone = false;
		isChairThrown = false;
	}
}
