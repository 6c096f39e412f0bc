/*
 * Drives an Animator from held keys. On each frame, the first matching key clears the previous
 * clip's bool parameter, sets the bool named after the new clip and writes a BlendValue float.
 * Once the tracked clip's state is past 80% of its normalized time, its bool is cleared so the
 * state can exit.
 */
using UnityEngine;
#pragma warning disable 168
#pragma warning disable 219
public class PlayerActionsListener : MonoBehaviour
{
	private Animator animator;
	private string currentAnimation = string.Empty;
	// Use this for initialization
	void Start ()
	{
		// The Animator must sit on the same GameObject as this component.
		animator = GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Input.GetKey(KeyCode.A))
		{
			stopAnimation(currentAnimation);
			currentAnimation = "attack";
			playAnimation(currentAnimation);
			animator.SetFloat("BlendValue", 0.0f);
		}
		else if (Input.GetKey(KeyCode.S))
		{
			stopAnimation(currentAnimation);
			currentAnimation = "attack";
			playAnimation(currentAnimation);
			animator.SetFloat("BlendValue", 0.166f);
		}
		else if (Input.GetKey(KeyCode.Z))
		{
			stopAnimation(currentAnimation);
			currentAnimation = "attack";
			playAnimation(currentAnimation);
			animator.SetFloat("BlendValue", 0.333f);
		}
		else if (Input.GetKey(KeyCode.X))
		{
			stopAnimation(currentAnimation);
			currentAnimation = "attack";
			playAnimation(currentAnimation);
			animator.SetFloat("BlendValue", 0.5f);
		}
		else if (Input.GetKey(KeyCode.Space))
		{
			stopAnimation(currentAnimation);
			currentAnimation = "impact";
			playAnimation(currentAnimation);
			animator.SetFloat("BlendValue", 0.66f);
		}
		else if (Input.GetKey(KeyCode.D))
		{
			stopAnimation(currentAnimation);
			currentAnimation = "dodge";
			playAnimation(currentAnimation);
			animator.SetFloat("BlendValue", 0.66f);
		}
		else if (Input.GetKey(KeyCode.M))
		{
			// M sets the death bool without updating currentAnimation, so the check below keeps
			// watching the previous clip and death stays set.
			stopAnimation(currentAnimation);
			playAnimation("death");
		}
		
		AnimatorStateInfo stateInfo = animator.GetCurrentAnimatorStateInfo(0);
		if (stateInfo.IsName(currentAnimation))
		{
			// The integer part of normalizedTime counts loops, so 0.8 is reached 80% of the way
			// through the first pass.
			if (stateInfo.normalizedTime > 0.8f)
			{
				stopAnimation(currentAnimation);
			}
		}
	}	
	private void playAnimation(string name)
	{
		animator.SetBool(name, true);
	}
	
	private void stopAnimation(string name)
	{
		animator.SetBool(name, false);
	}
}
