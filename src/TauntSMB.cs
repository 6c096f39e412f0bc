/*
 * Animator state behaviour that sets the BlendValue parameter to zero each time its state is
 * entered.
 */
using UnityEngine;
public class TauntSMB : StateMachineBehaviour {


	public int minAnim;
	public int maxAnim;

	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{ 

		animator.SetFloat("BlendValue",0);
	}

}
