/*
 * On entering its animator state, clears the check flag and sets BlendValue to 0 or 1 at random,
 * because the integer Random.Range excludes its upper bound.
 */
using UnityEngine;

public class MenuIdleSMB : StateMachineBehaviour {
	float totTime;

    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
		animator.SetBool ("check", false);
		animator.SetFloat ("BlendValue", UnityEngine.Random.Range(0,2));
    }

    override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
		

    }

    override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {

    }
}
