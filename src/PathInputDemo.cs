/*
 * Scrubs the splineMove tween by hand instead of letting it play: arrow keys or LevelManager flags
 * shift progress along the tween's duration. Update drives the animator's Speed while moving, and
 * otherwise faces MyPlayer and clears the flags. LateUpdate flips the model when going left and
 * plays Pin for two seconds on request.
 */
using UnityEngine;
using DG.Tweening;

public class PathInputDemo : MonoBehaviour {
	
	public float speedMultiplier = 10f;
	public float progress = 0f;
	
	SWS.splineMove move;
	Animator animator;
	// Use this for initialization
	void Start () {
		animator = GetComponent<Animator>();
		move = GetComponent<SWS.splineMove>();
		move.StartMove();
		move.Pause(0);
		progress = 0;
	}
	
	// Update is called once per frame
	void Update () {
		// With the default speedMultiplier of 10, speed is 0.1, so progress grows by deltaTime
		// times 1: one second of tween per real second.
		float speed = speedMultiplier / 100f;
		float duration = move.tween.Duration();
		if (Input.GetKey("right") || LevelManager.instance.shouldMoveRight) 
		{
			progress += Time.deltaTime * 10f * speed;
			progress = Mathf.Clamp(progress, 0, duration);
			move.tween.fullPosition = progress;
		}
		if (Input.GetKey("left") || LevelManager.instance.shouldMoveLeft) 
		{
			progress -= Time.deltaTime * 10f * speed;
			progress = Mathf.Clamp(progress, 0, duration);
			move.tween.fullPosition = progress;
		}
		

		// At either end (progress 0 or duration) the character counts as stopped even while a key
		// is held, so the flags are cleared there.
		if((Input.GetKey("right") || Input.GetKey("left") || LevelManager.instance.shouldMoveLeft || LevelManager.instance.shouldMoveRight)
			&& progress != 0 && progress != duration)
		{
			animator.SetFloat("Speed", move.speed);
		}else
		{
			if(GameObject.FindGameObjectWithTag("MyPlayer"))
				transform.LookAt(GameObject.FindGameObjectWithTag("MyPlayer").transform);
			LevelManager.instance.shouldMoveRight = false;
			LevelManager.instance.shouldMoveLeft = false;
			animator.SetFloat("Speed", 0);
		}
	}

	void LateUpdate()
	{
		if (Input.GetKey("left") || LevelManager.instance.shouldMoveLeft) 
        { 
			Vector3 rotate = transform.localEulerAngles;
			rotate.y += 180; 
			transform.localEulerAngles = rotate; 
		}
		
		if (LevelManager.instance.shouldPlayPinAnimation)
		{
			GetComponent<SWS.splineMove>().loopType = SWS.splineMove.LoopType.none;
			GetComponent<SWS.splineMove>().enabled = false;
			GetComponent<SWS.splineMove>().enabled = true;
			animator.SetBool("Pin", true);
			LevelManager.instance.shouldPlayPinAnimation = false;
			Invoke("stopPin", 2f);
		}
	}
	
	void stopPin()
	{
		animator.SetBool("Pin", false);
	}
}
