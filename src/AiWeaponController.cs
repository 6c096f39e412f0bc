using UnityEngine;

public class AiWeaponController : MonoBehaviour
{

	public GameObject chairGrip;		//gets assigned when attack state occures
	public GameObject pickupChair;          //chair around
	GameObject itemsContainer;              //parent item containe
	public CharacterController colliderThis;    //CharacterController of this character
	public bool inComboAttack;                  //boolign to check wether its attacking or second time onCollider (theremanency) 
	public float forceToThrow		= 8000;     //force with which chair will b thrown
	public float forceForHeavyObjects = 2500;   //force if its table
	Vector3 onGround				= Vector3.zero;     //zero vector
	float force;                            //combition of both
	float originalMass;                     //original mass of chair
	float yPositioin = 0.4f;
	public bool isChairIdle = true;             //if the chair is thrown then return 'false' else 'true'
	GameObject tempCollided_GO;             //weapon being picked up
	Rigidbody p_rbody;                      //rigidbody
	BoxCollider p_collider;                 //box collider
	public bool focusWeapon;                    //true while the thrown weapon is in focus
	bool tem_Focus;
	float divisionValue = 3;                    //factor to scale the collider

	public static AiWeaponController _instance;
	public bool isSubstitutionTriggered;

	public Vector2 x_MinMax = new Vector2(-5.6f, 5.8f);
	public Vector2 y_MinMax = new Vector2(0.1f, 4f);
	public Vector2 z_MinMax = new Vector2(-3.8f, 4.22f);
	void Awake()
	{
		if (_instance == null)
		{
			_instance = this;
		}
	}

	// Use this for initialization
	void Start()
	{
		GameConstants.enemyIsWeaponTable = GameConstants.enemyAttackingWithWeapon = GameConstants.enemyWeaponEnabled = GameConstants.enemyCanAttackWithWeapon = false;
		colliderThis = GetComponent<CharacterController>();
		itemsContainer = PickupItemsContainer.instance.gameObject;
	}

	//called when animation is in the state 
	public void AssignToHand(GameObject target)
	{
		if (chairGrip == null)
		{
			if (GameObject.FindGameObjectWithTag("EnemyChairGrip"))
			{
				chairGrip = GameObject.FindGameObjectWithTag("EnemyChairGrip");
				AssignToHand(target);
			}
		}
		else
		{

			target.transform.parent = chairGrip.transform;
			target.transform.localPosition = Vector3.zero;
			target.transform.localEulerAngles = Vector3.zero;

		}


	}

	// Update is called once per frame
	void Update()
	{
		if (isChairIdle) //if chair thrown false
		{
			focusWeapon = false;
		}

		if (isChairIdle)
		{
			if (pickupChair != null)
				pickupChair.transform.position = new Vector3(Mathf.Clamp(pickupChair.transform.position.x, x_MinMax.x, x_MinMax.y), Mathf.Clamp(pickupChair.transform.position.y, y_MinMax.x, y_MinMax.y), Mathf.Clamp(pickupChair.transform.position.z, z_MinMax.x, z_MinMax.y));
		}

		//for manage objects too far
		if (!focusWeapon && !playerAnimation.Share.animator.GetBool("PickUp") && !isChairIdle)
		{
			pickupChair.transform.localPosition = Vector3.zero;
			pickupChair.transform.localEulerAngles = Vector3.zero;
		}

	}

	//called when combo attack is released
	public void Not_inComboAttack()
	{
		inComboAttack = false;
		if (GameConstants.playerLife > 0 || GameConstants.enemyLife > 0)
		{
			playerMovement._instance.gravity = AiMovement._instance.gravity = true;
		}
		EnableCollider();
	}

	//when object is in range collider availble to currver
	public void InComboAttack()
	{
		playerMovement._instance.gravity = AiMovement._instance.gravity = false;
		DisableCollider();
	}

	public void EnableCollider()
	{
		colliderThis.gameObject.layer = 9;
		for (int i = 0; i < LevelManager.instance.pickupItems.Length; i++)   //pick listner available
		{
			if (GameConstants.mode != GameConstants.GameMode.TUTORIAL)
			{
				if (LevelManager.instance && LevelManager.instance.pickupItems[i] != null)
					LevelManager.instance.pickupItems[i].gameObject.layer = 9;
			}
		}
	}

	public void DisableCollider()
	{
		colliderThis.gameObject.layer = 12;
	}

	public void ReleaseChair() //on trigger of another weapon called this held chairs will be released
	{
		pickupChair = null;
	}

	public void setHandsForChair()
	{
		if (GameObject.FindGameObjectWithTag("EnemyChairGrip"))
		{
			chairGrip = GameObject.FindGameObjectWithTag("EnemyChairGrip");
		}
	}

	//being called in weapons script
	public void AttackChairButtonCalled(GameObject weapon)
	{
		ChairController._instance.ReleaseChair();
		tempCollided_GO = weapon.gameObject;

		GameConstants.enemyCanAttackWithWeapon = true;
		Invoke("AssignPosition", 0.2f);

		CameraScript.instance.AssignGameobject(tempCollided_GO.gameObject.transform.GetChild(0).transform);
		GameConstants.enemyWeaponEnabled = true;
		pickupChair = tempCollided_GO.gameObject;
		p_rbody = pickupChair.GetComponent<Rigidbody>();
		p_collider = pickupChair.GetComponent<BoxCollider>();
		p_rbody.isKinematic = true;
		if (playerMovement._instance.distanceFromEnemy < 2.4f)
		{
			playerAnimation.Share.animator.SetTrigger("JumpBack");
		}
		Invoke("StopPickUp_Anim", 0.6f);
		isChairIdle = false;
		AiAnimation.Share.animator.SetBool("PickUp", true);
		AiAnimation.Share.animator.SetBool("Weapon", true);
	}

	//assigns chair to the held hand
	void AssignPosition()
	{
		if (pickupChair && chairGrip)
		{
			pickupChair.transform.parent = chairGrip.transform;
			pickupChair.transform.localPosition = Vector3.zero;
			pickupChair.transform.localEulerAngles = Vector3.zero;
		}
		else
		{
			setHandsForChair();
			if (pickupChair && chairGrip)
				AssignPosition();
		}
	}

	void DecreaseCollider()
	{
		BoxCollider t_collider;
		t_collider = pickupChair.GetComponent<BoxCollider>();
		t_collider.size = new Vector3(t_collider.size.x / divisionValue, t_collider.size.y / divisionValue, t_collider.size.z / divisionValue);
	}

	void IncreaseCollider()
	{
		BoxCollider t_collider;
		t_collider = pickupChair.GetComponent<BoxCollider>();
		t_collider.size = new Vector3(t_collider.size.x * divisionValue, t_collider.size.y * divisionValue, t_collider.size.z * divisionValue);
	}

	void StopPickUp_Anim()
	{
		AiAnimation.Share.animator.SetBool("PickUp", false);
	}

	public void ThrowChair_sec() //called in animation as weapon leaves the hand in anti
	{
		tempCollided_GO = null;                                     //kyuki weapon jo ke under hai enemycancatchchairbool set kar rha tha
		GameConstants.enemyCanAttackWithWeapon = false;
		Invoke("ThrowChair", 0.27f);
	}

	//thrown the chair

	public void ThrowChair()
	{
		if (GameConstants.enemyAttackingWithWeapon)
		{
			focusWeapon = true;
		}

		p_rbody = pickupChair.GetComponent<Rigidbody>();
		p_collider = pickupChair.transform.GetComponent<BoxCollider>();
		if (pickupChair.gameObject.name.Contains("Table"))
			force = forceToThrow + forceForHeavyObjects;
		else
			force = forceToThrow;
		pickupChair.GetComponent<PickItemManager>().StartClamping();

		pickupChair.transform.parent = null;            //take hes pos from hands
		pickupChair.transform.LookAt(LevelManager.instance.player.transform); //turn and look at target
		p_rbody.useGravity = true;
		p_collider.isTrigger = false;
		p_rbody.isKinematic = false;                        //let physics move it
		p_rbody.AddForce(transform.forward * force);        //add
		pickupChair.transform.position = new Vector3(pickupChair.transform.position.x, pickupChair.transform.position.y - 0.5f, pickupChair.transform.position.z);
		GameConstants.enemyAttackingWithWeapon = false;
		GameConstants.enemyWeaponEnabled = false;
		AiAnimation.Share.animator.SetBool("PickUp", false);
		AiAnimation.Share.animator.SetBool("Weapon", false);
		Invoke("SetChair_OnGround", 2.3f);
	}

	void AskPlayerToGoBack()
	{
		AiMovement._instance.moveToOrigin = true;
		GameConstants.enemyGoingBack = true;
	}

	void SetChair_OnGround() //called after hits the ground , after thrown
	{
		colliderThis.gameObject.SetActive(true);
		focusWeapon = false;

		LevelManager.cameraState = LevelManager.GameCameraState.OWN_FOCUS;
		GameConstants.weaponEnabled = false;
		p_collider.isTrigger = false;
		isChairIdle = true;
		Invoke("TriggerOn", 1.5f);
	}

	void TriggerOn()
	{
		isChairIdle = true;
		focusWeapon = false;
		LevelManager.cameraState = LevelManager.GameCameraState.OWN_FOCUS;
	}

	void ChangeCameraFocus()            //called after player stops moving back
	{
		LevelManager.cameraState = LevelManager.GameCameraState.OWN_FOCUS;
	}

	public void DropChair() //called when animation is paused in M,DA,ET anim....
	{
		pickupChair.transform.parent = itemsContainer.transform;
		p_rbody.useGravity = true;
		p_collider.isTrigger = false;
		p_rbody.isKinematic = false;
		Invoke("TurnGravity", 1.5f);

		GameConstants.enemyWeaponEnabled = false;
		GameConstants.enemyAttackingWithWeapon = false;
		AiAnimation.Share.animator.SetBool("PickUp", false);
		AiAnimation.Share.animator.SetBool("Weapon", false);
	}

	void TurnGravity()
	{
		pickupChair.transform.localPosition = new Vector3(pickupChair.transform.localPosition.x, yPositioin, pickupChair.transform.localPosition.z);
		Invoke("TriggerOn", 3f);
	}
}
