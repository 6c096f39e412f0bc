using UnityEngine;

[RequireComponent(typeof(Animator))]
[RequireComponent(typeof(CapsuleCollider))]
[RequireComponent(typeof(Rigidbody))]

public class PlayerControlScript : MonoBehaviour 
{
	private Animator anim;							// a reference to the animator on the character
	private AnimatorStateInfo currentBaseState;	
	private AnimatorStateInfo layer2CurrentState;	// a reference to the current state of the Second Layer (1) of the animator component

	[System.NonSerialized] 
	public float meshMoveSpeed= 4f;
	[System.NonSerialized] 
	public float animSpeed = 1.5f;

	void OnGUI()
	{
		float RandomPunchValue = Mathf.CeilToInt(GUI.HorizontalSlider(new Rect(280, 540, 100, 50), (anim.GetFloat("RandomPunch")), 0.0f,3.0f));
		anim.SetFloat("RandomPunch", RandomPunchValue);

		float RandomKickValue = Mathf.CeilToInt(GUI.HorizontalSlider(new Rect(400, 540, 100, 100), (anim.GetFloat("RandomKick")), 0.0f,4.0f));
		anim.SetFloat("RandomKick", RandomKickValue);

		float RandomBlockValue = Mathf.CeilToInt(GUI.HorizontalSlider(new Rect(200, 540, 70, 50), (anim.GetFloat("RandomBlock")), 0.0f,2.0f));
		anim.SetFloat("RandomBlock", RandomBlockValue);

		float RandomGetHitValue = Mathf.CeilToInt(GUI.HorizontalSlider(new Rect(100, 540, 80, 50), (anim.GetFloat("RandomGetHit")), 0.0f,5.0f));
		anim.SetFloat("RandomGetHit", RandomGetHitValue);

		float RandomDieValue = Mathf.CeilToInt(GUI.HorizontalSlider(new Rect(20, 540, 70, 50), (anim.GetFloat("RandomDie")), 0.0f,2.0f));
		anim.SetFloat("RandomDie", RandomDieValue);

		float RandomIdleValue = Mathf.CeilToInt(GUI.HorizontalSlider(new Rect(530, 540, 20, 40), (anim.GetFloat("RandomIdle")), 0.0f,1.0f));
		anim.SetFloat("RandomIdle", RandomIdleValue);

		float RandomDodgeValue = Mathf.CeilToInt(GUI.HorizontalSlider(new Rect(570, 540, 70, 40), (anim.GetFloat("RandomDodge")), 0.0f,2.0f));
		anim.SetFloat("RandomDodge", RandomDodgeValue);
	}
	
	void Start () 
	{
		anim = GetComponent<Animator>();

		  if(anim.layerCount ==2)
			anim.SetLayerWeight(1, 1);
	}

	void OnAnimatorMove()
  	{
		if(anim)
		{
			Vector3 newPostion = transform.position;

			if(anim.GetFloat("Direction")!=0)
			{	
				transform.Translate (Vector3.right * anim.GetFloat("Direction")  * meshMoveSpeed * Time.deltaTime );
			}
			else
			{
				transform.Translate (Vector3.forward * anim.GetFloat("Speed") * meshMoveSpeed * Time.deltaTime );
			}
		}
  }

	void Update ()
	{
		float h = Input.GetAxis("Horizontal");// setup h variable as our horizontal input axis
		float v = Input.GetAxis("Vertical");
		anim.SetFloat ("Speed", v);			// set our animator's float parameter 'Speed' equal to the vertical input axis				
		anim.SetFloat ("Direction", h); 	// set our animator's float parameter 'Direction' equal to the horizontal input axis		
		anim.speed = animSpeed;				// set the speed of our animator to the public variable 'animSpeed'
		currentBaseState = anim.GetCurrentAnimatorStateInfo(0);	// set our currentState variable to the current state of the Base Layer (0) of animation
		if(v<= 0)
			meshMoveSpeed = 2f;
		else
			meshMoveSpeed = 3f;
		
		if(anim.layerCount ==2)
			layer2CurrentState = anim.GetCurrentAnimatorStateInfo(1);	// set our layer2CurrentState variable to the current state of the Second Layer (1) of animation

		if (Input.GetButtonDown("Fire1")) 
			anim.SetBool("Punching",true);
		else 
			anim.SetBool("Punching",false);

		if (Input.GetButtonDown("Fire2")) 
			anim.SetBool("Kicking",true);
		else 
			anim.SetBool("Kicking",false);

		if (Input.GetButtonDown("Block")) 
			anim.SetBool("Blocking",true);
		else 
			anim.SetBool("Blocking",false);

		if (Input.GetButtonDown("GetHit")) 
			anim.SetBool("GetHitting",true);
		else 
			anim.SetBool("GetHitting",false);

		if (Input.GetButtonDown("Die")) 
			anim.SetBool("Dying",true);
		else 
			anim.SetBool("Dying",false);

		if (Input.GetButtonDown("Submission")) 
			anim.SetBool("Submission",true);
		else 
			anim.SetBool("Submission",false);

		if (Input.GetButtonDown("R")) 
			anim.SetBool("Clinch",true);
		else 
			anim.SetBool("Clinch",false);

		if (Input.GetButtonDown("C")) 
			anim.SetBool("Celebrate",true);
		else 
			anim.SetBool("Celebrate",false);
		if (Input.GetButtonDown("V")) 
			anim.SetBool("Dodge",true);
		else 
			anim.SetBool("Dodge",false);
		
		
	}
}
