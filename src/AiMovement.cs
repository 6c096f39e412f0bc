/*
 * Steers the enemy fighter and chooses its walk animation. Update runs directed moves: a sprint at
 * the player, trips to a substitute and back, sprints to a weapon or the ring origin, and an
 * after-death chain of fetching the weapon, returning to the origin, placing the ladder and
 * climbing. It also pushes down through the CharacterController for gravity. Apart from gravity,
 * climbing and descending, the code only turns the transform with LookAt and sets Walk, Sprint and
 * E_Walk on AiAnimation.Share's animator. FixedUpdate, while both fighters are alive and idle,
 * biases a random range by distance and then, on a countdown, draws a number that picks one
 * WalkState. A timed Reset returns to idle. currentState and currentPriority are static, so all
 * instances share them.
 */
using UnityEngine;

public class AiMovement : MonoBehaviour
{
    /// <summary>
    /// Only the first instance to wake is stored. Later ones do not replace it.
    /// </summary>
    public static AiMovement _instance;

    #region PLAYER CONTROLS
    [Header("Player Controls")]
    [SerializeField]
    public bool gravity = true;

    public float sprintSpeed = 1.8f;
    public float movementSpeed = 0.8f;
    public float rayDistance = 100f;
    /// <summary>
    /// In MoveForSubstitute, true means heading to the selected substitute and false means heading
    /// back toward target.
    /// </summary>
    public bool canMove;
    #endregion
    /// <summary>
    /// Holds the enemy in place on the way back from the substitute.
    /// </summary>
    public bool shouldWait;

    #region RANDOM MOVEMENT
    [Header("Random Movement")]

    public Vector3 lookatForGoingOut;
    private Vector3 forwardVector;

    #endregion
    /// <summary>
    /// Set only by RotateTowards. MoveForSubstitute faces it and measures the return distance to
    /// it.
    /// </summary>
    private Vector3 target;
    public float distance;
    public GameObject targetSelected;


    public bool shouldMoveTowardsWeapon;
    public float distanceFromWeapon;
    public Transform weaponTarget;


    public bool moveToOrigin, foundWeapon;

    /// <summary>
    /// While set, Update does only the player approach and skips every other move, gravity
    /// included.
    /// </summary>
    public bool moveTowardsPlayer;
    public float distanceFromPlayer;

    private GameObject player;


    #region AFTER DEATH
    [Header("After Death")]
    public bool enableAfterDeath;

    /// <summary>
    /// After-death phases, checked in Update in this order: weapon or origin walk, ladder
    /// placement, climb up, climb down.
    /// </summary>
    public bool moveUp, moveDown, managePositions, death_MoveToWeapon, death_MoveToOrigin;
    public float upMoveSpeed, gravitySpeed;

    float distanceFrom;

    public Animator anim;

    public GameObject death_Weapon;

    CharacterController cController;

    /// <summary>
    /// Each makes sure its follow-up Invoke is scheduled only once.
    /// </summary>
    bool calledToEnable, calledToDisable;
    public float move;
    #endregion


    /// <summary>
    /// Bounds for the int Random.Range in FixedUpdate. The upper bound is exclusive, so move is
    /// always an integer.
    /// </summary>
    [SerializeField]
    private int minRange;
    [SerializeField]
    private int maxRange;

    #region WALK RELATED
    public enum WalkState
    {
        idle,
        left,
        right,
        forward,
        backward
    }
    /// <summary>
    /// Static, so every AiMovement instance reads and writes the same walk state.
    /// </summary>
    public static WalkState currentState = WalkState.idle;
    #endregion

    #region CASE PRIORITY
    public enum Priority
    {
        idle,
        left,
        right,
        forward,
        backward,
        other
    }
    public static Priority currentPriority = Priority.idle;
    #endregion

    /// <summary>
    /// Text copy of currentState, refreshed every FixedUpdate.
    /// </summary>
    public string walkState;

    bool collidedWithWall;

    #region TIME
    /// <summary>
    /// Duration used when the draw picks backward, forward or idle.
    /// </summary>
    public float timeSpawn;
    /// <summary>
    /// Countdown to the next walk decision. FixedUpdate lowers it by Time.deltaTime, which inside
    /// FixedUpdate equals the fixed step.
    /// </summary>
    public float currentTime;

    /// <summary>
    /// Only y is read, by Reset, as the upper end of the idle wait.
    /// </summary>
    public Vector2 idleTime;
    public Vector2 leftTime;
    public Vector2 rightTime;

    #region FORWARD & BACKWARD
    public float forwardMaxDistance;
    public float backwardMaxDistance;
    #endregion

    #endregion

    #region UNITY FUNCTIONS
    void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
        }
    }

    void Start()
    {
        // get the character controller
        cController = GetComponent<CharacterController>();

        player = LevelManager.instance.player;
        managePositions = true;
        death_MoveToWeapon = true;
        // Keeps whichever Animator AiAnimation.Share holds at this point. Unity runs all Awake and
        // OnEnable calls before any Start, so it is assigned by now.
        anim = AiAnimation.Share.animator;

        // The first walk decision comes 5 to 10 seconds after start.
        currentTime = Random.Range(5f, 10f);

        AIEnabled = true;
    }

    void Update()
    {
        if (moveTowardsPlayer)
        {
            // Beyond 2.1 units the enemy keeps sprinting at the player. Within it the approach
            // ends, LevelManager.Pin() is called and walking stops.
            if (playerMovement._instance.distanceFromEnemy > 2.1f)
            {
                MoveTowardsPlayer();
                // Clears competing destinations so no weapon, origin or substitute move resumes
                // after the approach.
                shouldMoveTowardsWeapon = canMove = moveToOrigin = false;
            }
            else
            {
                moveTowardsPlayer = false;
                LevelManager.instance.Pin();
                AiAnimation.Share.Walk(0);
            }
        }
        else
        {
            // Order matters. MoveForSubstitute zeroes Walk and Sprint when no substitution is
            // running, and the moves called after it in the same frame can then set them again.
            MoveForSubstitute();

            MoveTowardsTarget();
            if (enableAfterDeath)
            {
                if (death_MoveToWeapon || death_MoveToOrigin)
                {
                    MoveToWeapon();
                }
                else if (managePositions)
                {
                    AfterDeath();

                }
                else if (moveUp)
                {
                    MoveUp();
                }
                else if (moveDown)
                {
                    MoveDown();
                }
            }

            // move the character controller, the speed will be taken care of
            // but direction has to be non-zero
            if (gravity)
            {
                Vector3 moveDirection = Vector3.zero;
                moveDirection.y -= gravitySpeed;
                // For example, gravitySpeed 9.8 at 60 frames per second moves about 0.16 units
                // down per frame. CharacterController.Move stops the motion on contact with
                // ground.
                cController.Move(moveDirection * Time.deltaTime);
            }
        }
    }
    #endregion

    public void StartAfterDeath()
    {

        Invoke("Enable_AfterDeath", 3f);
    }

    void Enable_AfterDeath()
    {
        enableAfterDeath = true;
        // The weapon loses its Rigidbody, BoxCollider and PickItemManager. Destroy removes them at
        // the end of the frame.
        BoxCollider collider = death_Weapon.GetComponent<BoxCollider>();
        Rigidbody rgd = death_Weapon.GetComponent<Rigidbody>();
        PickItemManager pickMan = death_Weapon.GetComponent<PickItemManager>();
        Destroy(rgd);
        Destroy(collider);
        Destroy(pickMan);

    }

    void MoveToWeapon()
    {
        Vector3 target;
        if (death_MoveToWeapon)
        {
            // Targets are flattened to the enemy's own height so LookAt turns it without tilting.
            target = new Vector3(death_Weapon.transform.position.x, this.transform.position.y, death_Weapon.transform.position.z);
        }
        else if (death_MoveToOrigin)
        {
            target = new Vector3(LevelManager.instance.ringOrigin.transform.position.x, this.transform.position.y, LevelManager.instance.ringOrigin.transform.position.z);
        }
        else
        {
            return;
        }

        distanceFrom = Vector3.Distance(this.transform.position, target);

        // Arrival radii are 1.1 units for the weapon and 0.8 for the origin. Outside them the
        // enemy walks, not sprints.
        if ((death_MoveToWeapon && distanceFrom > 1.1f) || (death_MoveToOrigin && distanceFrom > .8f))
        {
            this.transform.LookAt(target);
            AiAnimation.Share.Walk(1);
            AiAnimation.Share.Sprint(false);
        }
        else
        {
            if (death_MoveToWeapon)
            {
                // Runs on the first frame in range, because death_MoveToWeapon is cleared in the
                // same frame. After three seconds Enable_MoveToOrigin starts the walk back.
                AiWeaponController._instance.AssignToHand(death_Weapon);
                AiAnimation.Share.Walk(0);
                AiAnimation.Share.Sprint(false);
                if (!calledToEnable)
                {
                    Invoke("Enable_MoveToOrigin", 3f);
                    death_MoveToWeapon = false;
                    calledToEnable = true;
                    foundWeapon = false;
                }
            }
            else if (death_MoveToOrigin)
            {
                // The 0.8 arrival radius lies inside AfterDeath's 1-unit radius. When heights
                // match, this call places the ladder and clears managePositions, which lets Update
                // reach the moveUp branch that Enable_MovedToOrigin turns on three seconds later.
                AfterDeath();
                AiAnimation.Share.Walk(0);
                AiAnimation.Share.Sprint(false);
                if (!calledToDisable)
                {

                    death_MoveToOrigin = false;
                    Invoke("Enable_MovedToOrigin", 3f);
                    calledToDisable = true;
                }
            }
        }
    }

    void Enable_MoveToOrigin()
    {
        death_MoveToOrigin = true;
    }

    void Enable_MovedToOrigin()
    {
        death_MoveToWeapon = false;
        moveUp = true;
        AiAnimation.Share.animator.SetBool("Climb", true);
    }


    void AfterDeath()
    {
        // Unlike MoveToWeapon, this measures full 3D distance to ringOrigin, so a height
        // difference counts.
        float distance = Vector3.Distance(this.transform.position, LevelManager.instance.ringOrigin.transform.position);
        if (distance < 1)
        {
            death_Weapon.gameObject.SetActive(false);
            LevelManager.instance.ladder.gameObject.SetActive(true);
            // The ladder goes to the origin's x and z at its own height. It is turned to face the
            // enemy on a level line, and the enemy faces it back.
            Vector3 ladderTarget = new Vector3(LevelManager.instance.ringOrigin.transform.position.x, LevelManager.instance.ladder.transform.position.y, LevelManager.instance.ringOrigin.transform.position.z);
            LevelManager.instance.ladder.transform.position = ladderTarget;

            Vector3 tartget = new Vector3(this.transform.position.x, LevelManager.instance.ladder.transform.position.y, this.transform.position.z);

            LevelManager.instance.ladder.transform.LookAt(tartget);

            Vector3 myTarget = new Vector3(LevelManager.instance.ladder.transform.position.x, this.transform.position.y, LevelManager.instance.ladder.transform.position.z);
            this.transform.LookAt(myTarget);
            // Pitches the enemy 10 degrees about x. MoveUp then climbs along this tilted up axis.
            this.transform.localEulerAngles = new Vector3(10, this.transform.localEulerAngles.y, this.transform.localEulerAngles.z);
            managePositions = false;
        }
    }
    void MoveUp()
    {
        // Moves along the tilted transform.up at upMoveSpeed units per second. Nothing here stops
        // the climb.
        transform.localPosition += (transform.up) * Time.deltaTime * upMoveSpeed;
    }

    void MoveDown()
    {
        // Removes the climbing pitch, re-enables the controller if needed, and pushes down along
        // -up until the controller reports grounded.
        transform.localEulerAngles = new Vector3(0, this.transform.localEulerAngles.y, this.transform.localEulerAngles.z);
        if (cController == null)
        {
            cController = GetComponent<CharacterController>();
        }
        if (!cController.enabled)
        {
            cController.enabled = true;
        }
        if (!cController.isGrounded)
        {
            cController.Move(-transform.up * gravitySpeed * Time.deltaTime);
        }
    }

    void MoveForSubstitute()
    {
        // With no substitution running, Walk and Sprint are zeroed every frame and nothing else
        // happens here.
        if (GameConstants.enemyInSubstitute == false)
        {
            AiAnimation.Share.Walk(0f);
            AiAnimation.Share.Sprint(false);
            return;
        }
        if (!canMove)
        {
            transform.LookAt(target);
            if (shouldWait)
            {
                AiAnimation.Share.Walk(0);
                return;
            }
            // While going out, the enemy only faces target with Walk at 0. Sprint is left as it
            // was.
            if (GameConstants.isEnemyGoingOut)
            {
                AiAnimation.Share.Walk(0);



            }
            else if (!GameConstants.isEnemyGoingOut)
            {
                distance = Vector3.Distance(transform.position, target);
                // Within 2.2 units of target the substitution ends: the joystick and action
                // buttons return, enemyInSubstitute is cleared, and AiScript goes idle with
                // attackWhenSubstitute set.
                if (distance < 2.2f)
                {
                    AiAnimation.Share.Walk(0);
                    AiAnimation.Share.Sprint(false);
                    HUDMenu.Share.ShowJoystick();
                    ActionSwipeListener.instance.ActionButtons.SetActive(true);
                    GameConstants.enemyInSubstitute = false;
                    AiScript.currentState = AiScript.EnemyState.idle;
                    AiScript.instance.attackWhenSubstitute = true;
                    return;
                }
                AiAnimation.Share.Walk(0);
                AiAnimation.Share.Sprint(true);

            }
        }
        else if (canMove)
        {
            // Enemy_SelectedSubstitute is 1-based: 1 selects Enemy_Substitutes[0]. The enemy walks
            // until within 1 unit.
            transform.LookAt(LevelManager.instance.Enemy_Substitutes[GameConstants.Enemy_SelectedSubstitute - 1].transform.position);
            distance = Vector3.Distance(transform.position, LevelManager.instance.Enemy_Substitutes[GameConstants.Enemy_SelectedSubstitute - 1].transform.position);
            if (distance > 1f)
            {
                AiAnimation.Share.Walk(1);

            }
        }
    }

    #region ROTATIONS
    /// <summary>
    /// Only stores the point. MoveForSubstitute turns toward it on the way back.
    /// </summary>
    public void RotateTowards(Vector3 position)
    {
        target = position;
    }
    #endregion

    #region SPECIAL CASES
    void EnableWeaponCollider()
    {
        // Called on arrival at the weapon. It puts this object and every pickup item back on layer
        // 9, replacing the layers 13 and 16 set by DisableWeaponCollider.
        transform.gameObject.layer = 9;
        for (int i = 0; i < LevelManager.instance.pickupItems.Length; i++)
        {
            LevelManager.instance.pickupItems[i].gameObject.layer = 9;
        }
        Debug.Log("Enabled Weapons");
    }
    void DisableWeaponCollider()
    {
        transform.gameObject.layer = 13;
        for (int i = 0; i < LevelManager.instance.pickupItems.Length; i++)
        {
            LevelManager.instance.pickupItems[i].gameObject.layer = 16;
        }
        Debug.Log("Disabled Weapons");
    }

    #endregion

    void MoveTowardsTarget()
    {
        Vector3 target;
        if (shouldMoveTowardsWeapon)
        {
            target = new Vector3(weaponTarget.position.x, this.transform.position.y, weaponTarget.position.z);
            // Runs every frame of the weapon approach, logging each time.
            DisableWeaponCollider();
        }
        else if (moveToOrigin)
        {
            target = new Vector3(LevelManager.instance.ringOrigin.transform.position.x, this.transform.position.y, LevelManager.instance.ringOrigin.transform.position.z);
        }
        else { return; }
        distanceFromWeapon = Vector3.Distance(this.transform.position, target);
        // Arrival radii are 1.2 units for the weapon and 0.25 for the origin.
        if ((shouldMoveTowardsWeapon && distanceFromWeapon > 1.2f) || (moveToOrigin && distanceFromWeapon > .25f))
        {
            if (AiScript.instance.canAutoRotate == true)
            {
                // AiScript's auto-rotation is held off while LookAt steers here, and turned back
                // on at arrival.
                AiScript.instance.canAutoRotate = false;
            }
            this.transform.LookAt(target);
            AiAnimation.Share.Walk(0);
            AiAnimation.Share.Sprint(true);
        }
        else
        {
            if (AiScript.instance.canAutoRotate == false)
            {
                AiScript.instance.canAutoRotate = true;
            }
            if (shouldMoveTowardsWeapon)
            {
                // Reaching the weapon starts AiScript's weapon attack at once and ends the
                // approach.
                AiScript.instance.AttackWithWeapon();
                shouldMoveTowardsWeapon = false;
                AiAnimation.Share.Walk(0);
                AiAnimation.Share.Sprint(false);
                EnableWeaponCollider();
            }
            else if (moveToOrigin)
            {
                moveToOrigin = false;
                // Reaching the origin clears GameConstants.enemyGoingBack.
                GameConstants.enemyGoingBack = false;
                AiAnimation.Share.Walk(0);
                AiAnimation.Share.Sprint(false);
            }
        }
    }
    void MoveTowardsPlayer()
    {
        // LookAt on the player's transform uses its full position, so a height difference tilts
        // the enemy.
        transform.LookAt(LevelManager.instance.player.transform);
        AiAnimation.Share.Walk(0f);
        AiAnimation.Share.Sprint(true);
    }

    public bool AIEnabled;
    #region PRIORITY


    #endregion
    void FixedUpdate()
    {

        walkState = currentState.ToString();

        #region IF NOT DEAD
        // No walk decisions are made once either fighter's life reaches 0 or when AIEnabled is
        // false.
        if (AIEnabled && GameConstants.playerLife > 0f && GameConstants.enemyLife > 0f)
        {
            if (AiScript.currentState == AiScript.EnemyState.idle && playerCombat.currentState == playerCombat.myPlayerState.idle)
            {
                #region PRIORITY
                if (GameConstants.mode == GameConstants.GameMode.TUTORIAL)
                {
                    // In the tutorial, within 1.8 units or once the attacks[4] flag is set, the
                    // range becomes 0 to 0. Random.Range(0, 0) returns 0, which maps to idle.
                    // Otherwise 7 to 10 gives draws of 7 to 9, all forward.
                    if (playerMovement._instance.distanceFromEnemy <= 1.8f || TutorialMenuManager.instance.attacks[4] == true)
                    {
                        minRange = 0;
                        maxRange = 0;
                        Idle();
                    }
                    else
                    {
                        minRange = 7;
                        maxRange = 10;
                    }
                }
                else if (playerMovement._instance.distanceFromEnemy > Random.Range(3.5f, 5.2f))
                {

                    currentPriority = Priority.forward;
                    ChangePriority();
                }
                else if (playerMovement._instance.distanceFromEnemy < 2f)
                {
                    currentPriority = Priority.backward;
                    ChangePriority();
                }

                else if (AiScript.instance.canAttack && playerMovement._instance.distanceFromEnemy > 2.09f)
                {

                    currentPriority = Priority.forward;
                    ChangePriority();
                }
                else
                {
                    currentPriority = Priority.other;
                    ChangePriority();
                }
                #endregion
                #region TIME
                if (currentTime <= 0)
                {
                    currentTime = 0;
                    // Integer draws map as follows: -10 to -6 backward, -3 to -1 left, 1 to 3
                    // right, 6 to 10 forward, and any other value (-11, -5, -4, 0, 4, 5) idle. For
                    // example, the backward range -11 to 5 gives 5 of its 16 values to backward.
                    move = Random.Range(minRange, maxRange);
                    if (move < -5 && move > -11)
                    {
                        currentState = WalkState.backward;
                        currentTime = timeSpawn;
                        // Invoke runs on scaled time even when the countdown is paused because a
                        // fighter is busy. At that point Reset forces idle and starts a fresh idle
                        // countdown.
                        Invoke("Reset", currentTime);
                    }
                    else if (move < -0.9f && move > -4)
                    {
                        currentState = WalkState.left;
                        currentTime = Random.Range(leftTime.x, leftTime.y);
                        Invoke("Reset", currentTime);
                    }
                    else if (move < 4 && move > 0.9f)
                    {
                        currentState = WalkState.right;
                        currentTime = Random.Range(rightTime.x, rightTime.y);
                        Invoke("Reset", currentTime);
                    }
                    else if (move < 11f && move > 5f)
                    {
                        currentState = WalkState.forward;
                        currentTime = timeSpawn;
                        Invoke("Reset", currentTime);
                    }
                    else
                    {
                        currentState = WalkState.idle;
                        currentTime = timeSpawn;
                        Invoke("Reset", currentTime);
                    }
                }
                else
                {
                    // The countdown only runs while both fighters are idle.
                    currentTime = currentTime - Time.deltaTime;
                }
                #endregion
                #region WALK CONTROLS
                switch (currentState)
                {
                    case WalkState.backward:
                        Backward();
                        break;
                    case WalkState.forward:
                        Forward();
                        break;
                    case WalkState.left:
                        Left();
                        break;
                    case WalkState.right:
                        Right();
                        break;
                    case WalkState.idle:
                        Idle();
                        break;
                }
                #endregion
            }

            else //IF SOMETHING IS HAPPENING /NOT INTENTION TO WALK
            {
                // Any attack, impact or other non-idle state in either fighter stops the walk
                // animation.
                Idle();
            }
        }
        #endregion
    }

    #region STATE MANAGEMENT
    public void ChangePriority()
    {
        switch (currentPriority)
        {
            case Priority.backward:
                minRange = -11;
                // Backward draws from -11 to 4. Forward draws from 5 up to 7, 8 or 9, so 5 is idle
                // and the rest forward. Other draws from -10 to 9. Idle, left and right leave the
                // ranges as they are.
                maxRange = 5;
                break;
            case Priority.forward:
                minRange = 5;
                maxRange = Random.Range(8, 11);
                break;
            case Priority.other:
                minRange = minDefault;
                maxRange = maxDefault;
                break;
            default:

                break;
        }
    }
    #endregion

    #region WALK FUNCTIONS
    void Idle()
    {

        AiAnimation.Share.animator.SetBool("E_Walk", false);
    }
    void Left()
    {

        AiAnimation.Share.animator.SetBool("E_Walk", true);
        // EnemyWalk selects the blend position: -2 left, 2 right, 8 forward.
        AiAnimation.Share.animator.SetFloat("EnemyWalk", -2);
    }
    void Right()
    {

        AiAnimation.Share.animator.SetBool("E_Walk", true);
        AiAnimation.Share.animator.SetFloat("EnemyWalk", 2);
    }
    void Forward()
    {
        if (GameConstants.mode == GameConstants.GameMode.TUTORIAL)
        {
            // Forward stops at 1.7 units in the tutorial and at 2 units otherwise, and falls back
            // to idle inside that distance.
            if (playerMovement._instance.distanceFromEnemy > 1.7f)
            {
                AiAnimation.Share.animator.SetBool("E_Walk", true);
                AiAnimation.Share.animator.SetFloat("EnemyWalk", 8);
            }
            else
            {
                Idle();
            }
        }
        else if (playerMovement._instance.distanceFromEnemy > 2f)
        {
            AiAnimation.Share.animator.SetBool("E_Walk", true);
            AiAnimation.Share.animator.SetFloat("EnemyWalk", 8);
        }
        else
        {
            Idle();
        }
    }
    void Backward()
    {

        // The backward state sets the same parameters as Idle.
        Idle();
    }
    void Reset()
    {
        currentState = WalkState.idle;
        // For example, idleTime.y 3 gives an idle wait of 0.5 to 2.5 seconds before FixedUpdate
        // draws again.
        currentTime = Random.Range(.5f, idleTime.y - .5f);
    }
    #endregion

    #region COLLISION


    void OnControllerColliderHit(ControllerColliderHit hit)
    {


        Rigidbody body = hit.collider.attachedRigidbody;

        // no rigidbody
        if (body == null || body.isKinematic)
        {
            return;
        }

        // We dont want to push objects below us
        if (hit.moveDirection.y < -0.3f)
        {
            return;
        }

        // Nothing is pushed while the player is attacking.
        if (playerCombat.currentState == playerCombat.myPlayerState.attack)
        {
            return;
        }
        if (hit.transform.gameObject.tag == "RingGround" || hit.transform.gameObject.tag == "wall" || hit.transform.gameObject.tag == "RingCollider")
        {
            collidedWithWall = true;
        }

        #region IF DEAD RETURN
        // After a knockout, bodies are not pushed.
        if (GameConstants.playerLife <= 0 || GameConstants.enemyLife <= 0)
        {
            return;
        }
        #endregion

        // The push is horizontal. For example, moveDirection (0.6, 0, 0.8) with pushPower 2 sets
        // the velocity to (1.2, 0, 1.6).
        Vector3 target = new Vector3(hit.moveDirection.x, 0, hit.moveDirection.z);
        // calculate push direction from move direction
        body.velocity = target * pushPower;
    }
    #endregion
    // The power of the push
    public float pushPower = 2.0F;

    #region UPDATED PRIORITY VALUES
    /// <summary>
    /// Range used for Priority.other: draws from -10 to 9.
    /// </summary>
    int minDefault = -10, maxDefault = 10;
    #endregion

}
