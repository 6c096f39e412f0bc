/*
 * Animator state behaviour of the impact state, the twin of AttackSMB: on entering it starts the
 * wait that returns the struck fighter (player or enemy, by the MyPlayer tag) to idle when the
 * impact clip is over.
 */
using UnityEngine;

public class ImpactSMB : StateMachineBehaviour {

	public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		if(animator.transform.gameObject.tag == "MyPlayer")
		{
			playerAnimation.Share.waitingForImpact = true;
			playerAnimation.Share.StartCoroutine(playerAnimation.Share.WaitForImpact(stateInfo.length));
		}
		else
		{
			AiAnimation.Share.waitingForImpact = true;
			AiAnimation.Share.StartCoroutine(AiAnimation.Share.WaitForImpact(stateInfo.length));
		}
	}
}
