/*
 * Drives the player wrestler through a CharacterController, choosing each frame between climbing,
 * descending, scripted walks and joystick walking. Update works out the distance to the enemy and
 * sets canMove from the player's and the AI's combat states. It then moves the body with MoveUp or
 * MovePlayer, reads the stick, and turns the body toward the enemy or the ladder. FixedUpdate runs
 * the sprint toward the enemy and the drop while moveDown is set. Other scripts switch modes
 * through the public flags moveUp, moveDown, lookatLadder, sprint and moveForPin. The static
 * _instance and canMove are shared state that other scripts can read.
 */
using UnityEngine;
using UnityEngine.UI;
using CnControls;
using UnityEngine.SceneManagement;
using Rewired;
public class playerMovement : MonoBehaviour
{
    Vector3 attackPosition;
    Vector3 defensePosition;
    Vector3 restPosition;
    Vector3 comboPosition;
    Vector3 comboPosition3;
    Vector3 comboPosition4;
    bool isDead;
    public CharacterController controller;
    Quaternion rotInitial;
    public GameObject enemy;
    public float distanceFromEnemy;
    public playerAnimation playerAnimationScript;
    /// <summary>
    /// Set in Start only while still null, so the first playerMovement to start stays the shared
    /// instance.
    /// </summary>
    public static playerMovement _instance;
    public PlayerSubstituteManager playerSubstituteManagerScript;
    public float movSpeed = 0.3f, runSpeed = 2;
    public int rotSpeed = 5;
    public float climbSpeed = 0.3f, gravitySpeed = 9.8f, rotationSpeed = 45;
    /// <summary>
    /// Recomputed at the top of every Update from the combat states, so any value written
    /// elsewhere, including in Start, lasts at most until the next frame.
    /// </summary>
    public static bool canMove = true;
    Vector3 moveDirection = Vector3.zero;
    float playerXPosition;
    public bool sprint;
    public float sprintSpeed = 5;
    bool shouldRotate = true;
    public float turnSmoothDamp = 0.2f, turnSmoothVelocity;
    public bool moving, gravity = true;
    public float distanceToStopGrounding = 0.5f;
    GameObject cameraObject;
    public Vector2 input;
    public bool testCanMove;
    public bool moveDown, moveUp, lookatLadder;
    public GameObject Ground;
    public float distanceFromGround;
    public float sprintOffset = 0.25f;
    public bool moveForPin;
    [System.NonSerialized]
    public bool stopRotation = false;
    [System.NonSerialized]
    float timeToStopLook = 0;
    /// <summary>
    /// Sprint ends once the enemy is closer than this. While it is below 1.35 it grows by 0.25 on
    /// each sprint step, so from 0 it goes 0.25, 0.5 … 1.25, 1.5 and then stays at 1.5.
    /// </summary>
    public float distanceTillSprint;
    bool startMove;
    public float pushPower = 2.0f;
    public void Start()
    {
        if (_instance == null )
        {
            _instance = this;
        }
        playerSubstituteManagerScript = this.GetComponentInChildren<PlayerSubstituteManager>();
        
        // The enemy must be set before the first Update, because Update reads enemy.transform
        // without a null check.
        enemy = LevelManager.instance.currentPlayer.GetComponent<playerStatus>().enemy;
        rotInitial = transform.rotation;
        playerAnimationScript = LevelManager.instance.currentPlayer.GetComponent<playerAnimation>();

        restPosition = new Vector3(0, 0.22f, -2);
        attackPosition = new Vector3(0, 0.22f, 0.8f);
        defensePosition = new Vector3(0, 0.22f, 0.8f);
        comboPosition = new Vector3(0, 0.22f, 2.5f);
        comboPosition3 = new Vector3(0, 0.22f, 3);
        comboPosition4 = new Vector3(0, 0.22f, 4.5f);
        playerXPosition = transform.position.x;
        cameraObject = GameObject.FindGameObjectWithTag("CameraObject");

        controller = GetComponent<CharacterController>();
        canMove = true;
        // Snaps only the current player's height to 0.08 and keeps its x and z.
        LevelManager.instance.currentPlayer.transform.position = new Vector3(LevelManager.instance.currentPlayer.transform.position.x, 0.08f, LevelManager.instance.currentPlayer.transform.position.z);

        // FixedUpdate reads this tagged object every step, so the scene must contain an object
        // tagged RingCenter.
        Ground = GameObject.FindGameObjectWithTag("RingCenter");
    }

    public void Update()
    {
        distanceFromEnemy = Vector3.Distance(transform.position, enemy.transform.position);
        testCanMove = canMove;

        // Walking is allowed only while the player rests and the AI is not attacking.
        if (playerCombat.currentState == playerCombat.myPlayerState.idle && AiScript.currentState != AiScript.EnemyState.attack)
        {
            canMove = true;
        }
        else
        {
            canMove = false;
        }
       
            // After Dead() nothing here moves or turns the body, but FixedUpdate can still sprint
            // or descend.
            if (isDead == false)
            {
                controller = GetComponent<CharacterController>();
                // Climbing takes priority. While moveDown is set and moveUp is not, MovePlayer is
                // skipped and FixedUpdate handles the descent.
                if (moveUp)
                {
                    MoveUp();
                }

                else if (!moveDown)
                {
                    MovePlayer();
                }
                // Runs after MovePlayer, so MovePlayer works with the previous frame's input and
                // moving values.
                GetInput();
                // Free facing happens only when the player isn't walking (shouldRotate), isn't
                // descending, isn't aiming at the ladder, no substitution is under way and the
                // player is neither attacking nor being hit. With rotSpeed 5 at 60 fps, each frame
                // closes about 8% of the remaining angle.
                if (enemy != null && shouldRotate == true && moveDown == false && lookatLadder == false && ActionSwipeListener.instance != null && !ActionSwipeListener.instance.isSubstitutionTriggered && GameConstants.isSubsituted == false && playerCombat.currentState != playerCombat.myPlayerState.attack && playerCombat.currentState != playerCombat.myPlayerState.impact)
                {
                    Vector3 targetPos = new Vector3(enemy.transform.position.x, transform.position.y, enemy.transform.position.z);
                    // The target keeps the player's own height, so only the yaw changes.
                    transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(targetPos - transform.position), rotSpeed * Time.deltaTime);
                    timeToStopLook = 0.5f;
                }

                else if (moveDown == false && lookatLadder == true)
                {
                    Vector3 targetPos = new Vector3(LevelManager.instance.ladder.transform.position.x, transform.position.y, LevelManager.instance.ladder.transform.position.z);
                    transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(targetPos - transform.position), rotSpeed * Time.deltaTime);
                }
                else if (playerCombat.currentState == playerCombat.myPlayerState.attack && timeToStopLook > 0)
                {
                    Vector3 targetPos = new Vector3(enemy.transform.position.x, transform.position.y, enemy.transform.position.z);
                    transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(targetPos - transform.position), 1);
                    timeToStopLook -= Time.deltaTime;
                }
                else if(playerCombat.currentState == playerCombat.myPlayerState.impact &&  timeToStopLook > 0)
                {
                    Vector3 targetPos = new Vector3(enemy.transform.position.x, transform.position.y, enemy.transform.position.z);
                    transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(targetPos - transform.position), 1);
                    targetPos = new Vector3(transform.position.x, LevelManager.instance.enemy.transform.position.y, transform.position.z);
                    LevelManager.instance.enemy.transform.rotation = Quaternion.Slerp(LevelManager.instance.enemy.transform.rotation, Quaternion.LookRotation(targetPos - LevelManager.instance.enemy.transform.position), 1);
                    timeToStopLook -= Time.deltaTime;
                }
            }
        
    }

    void FixedUpdate()
    {
       // Inside FixedUpdate, Time.deltaTime returns the fixed step, so Sprint's distances are per
       // physics step.
       if (sprint == true)
            {
                Sprint();
            }
       
        // Straight-line distance to the ring centre, height included.
        distanceFromGround = Vector3.Distance(transform.position, Ground.transform.position);
        // The drop continues every physics step until the controller reports it is grounded.
        if (moveDown == true && controller.isGrounded == false)
        {
            MoveDown();
        }
    }

    private void GetInput()
    {
        if (canMove == true)
        {
            input = new Vector2(CnInputManager.GetAxis("Horizontal"), CnInputManager.GetAxis("Vertical"));
        }
        else
        {
            input = Vector2.zero;
        }
        // Any non-zero stick counts as moving, and the value is forced false whenever canMove is
        // false.
        moving = input != Vector2.zero ? true : false;
    }

    private void MoveUp()
    {
        // Climbs along the body's own up axis at climbSpeed units per second, 0.3 by default.
        controller.Move(transform.up * Time.deltaTime * climbSpeed);
        // The 12-degree forward lean while climbing is cleared again by MoveDown.
        transform.localEulerAngles = new Vector3(12, transform.localEulerAngles.y, transform.localEulerAngles.z);
        playerAnimation.Share.Walk(0);
        playerAnimationScript.Sprint(false);
    }

    private void MoveDown()
    {
        // Stops free facing during the fall. MovePlayer turns it back on once the stick is
        // released and no sprint is running.
        shouldRotate = false;
        moveUp = false;
        transform.localEulerAngles = new Vector3(0, transform.localEulerAngles.y, transform.localEulerAngles.z);
        // Falls at a constant gravitySpeed with no acceleration: 9.8 units per second by default.
        controller.Move(-transform.up*Time.deltaTime* gravitySpeed);
        playerAnimation.Share.Walk(0);
        playerAnimationScript.Sprint(false);
    }

    private void MovePlayer()
    {
        if (GameConstants.mode == GameConstants.GameMode.TUTORIAL && GameConstants.inTutotialSubstitute == true)
        {
            shouldRotate = false;
            // SelectedSubstitute is one-based, so a value of 0 would index -1.
            transform.LookAt(LevelManager.instance.Player_Substitutes[GameConstants.SelectedSubstitute - 1].gameObject.transform.position);
            playerAnimation.Share.Walk(1);
        }
        else if (ActionSwipeListener.instance != null && ActionSwipeListener.instance.isSubstitutionTriggered == true)
        {
            // The walk toward the substitute is driven here only until PlayerSubstituteManager
            // reports that it has taken over.
            if (playerSubstituteManagerScript.isSubstitutionTriggered == false)
			{
                GameConstants.substitueInProgress = true;
                transform.LookAt(LevelManager.instance.Player_Substitutes[GameConstants.SelectedSubstitute - 1].gameObject.transform.position);
            playerAnimationScript.Walk(1);
			}
		}
        else if (moveForPin)
        {
            // Walks toward the enemy until within 2.1 units, then stops the walk animation and
            // calls Pin once, because the flag is cleared.
            if (distanceFromEnemy > 2.1f)
            {
                transform.LookAt(enemy.transform.position);
                playerAnimationScript.Walk(1);
            }
            else
            {
                playerAnimationScript.Walk(0);
                LevelManager.instance.Pin();
                moveForPin = false;
            }
        }
        else
        {
            LevelManager.instance.currentPlayer.transform.position = new Vector3(LevelManager.instance.currentPlayer.transform.position.x, LevelManager.instance.currentPlayer.transform.position.y, LevelManager.instance.currentPlayer.transform.position.z);
            Vector3 direction = new Vector3(input.x, 0, input.y);
            // Maps stick x to world x and stick y to z, then turns the result into the camera's
            // frame, including its tilt, so pushing up walks along the camera's view.
            direction = cameraObject.transform.TransformDirection(direction);

            // The camera follows the movement while walking, and falls back to OWN_FOCUS only if
            // it was still in movement focus.
            if (moving == true)
            {
                LevelManager.cameraState = LevelManager.GameCameraState.Movement_Focus;
            }
            else if(LevelManager.cameraState == LevelManager.GameCameraState.Movement_Focus)
            {
                LevelManager.cameraState = LevelManager.GameCameraState.OWN_FOCUS;
            }
             
            if (direction != Vector3.zero || input != Vector2.zero)
            {
                // This only turns the body toward the stick direction. In this method the
                // controller moves only downward, for gravity.
                LevelManager.instance.currentPlayer.transform.rotation = Quaternion.LookRotation(direction);
            }

            if (gravity == true)// to add gravity
            {
                Vector3 GravityVect = Vector3.zero;
                GravityVect.y -= gravitySpeed;
                // Constant downward pull of gravitySpeed units per second, applied through the
                // current player's own controller.
                LevelManager.instance.currentPlayer.GetComponent<playerMovement>().controller.Move(GravityVect*Time.deltaTime);
            }
            if (input != Vector2.zero)
            {
                playerAnimationScript.Walk(1);
                playerAnimationScript.Sprint(false);
                // Walking turns off free facing, so the body keeps the stick direction instead of
                // turning to the enemy.
                shouldRotate = false;

            }
            else if (sprint == false)
            {
                playerAnimationScript.Walk(0);
                playerAnimationScript.Sprint(false);
                shouldRotate = true;
            }
			else
			{
                playerAnimationScript.Walk(0);
            }
            // Reads the raw axes again, not input, so releasing the stick turns facing back on
            // even when input was zeroed by canMove.
            if(CnInputManager.GetAxis("Horizontal") == 0 && CnInputManager.GetAxis("Vertical") == 0)
            {
                if(sprint == false)
                {
                    shouldRotate = true;
                    
                    playerAnimationScript.Sprint(false);

                }
               

            }
        }



    }
    void Sprint()
    {
        // Each call only sets the sprint animation and checks whether to stop.
        moveDirection = new Vector3(0, 0, (sprintSpeed) * Time.deltaTime);
        moveDirection = transform.TransformDirection(moveDirection);
        moveDirection *= movSpeed;
        playerAnimationScript.Sprint(true);
        
        // Ends the sprint once inside the distance, turns on the pickup items and lets
        // playerCombat set the position, once per sprint.
        if (distanceFromEnemy < distanceTillSprint)
        {
            sprint = false;
            LevelManager.instance.Activate_PickupItems();
            playerAnimationScript.Sprint(false);
            gameObject.GetComponent<playerCombat>().SetPosition();

        }
        else if(distanceTillSprint < 1.35f)
        {
            distanceTillSprint += 0.25f;
        }
    }
    void OnControllerColliderHit(ControllerColliderHit hit)
    {
        // Pushing happens only while both fighters still have life.
        if (GameConstants.enemyLife > 0 && GameConstants.playerLife > 0)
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
                // No pushing while the player is being hit.
                if (playerCombat.currentState == playerCombat.myPlayerState.impact)
                {
                    return;
                }
                // Calculate push direction from move direction,
                // we only push objects to the sides never up and down
                Vector3 pushDir = new Vector3(hit.moveDirection.x, 0, hit.moveDirection.z);

                // Apply the push
                body.velocity = pushDir * pushPower;
            
        }
        
    }

    /// <summary>
    /// Unlike Defensive and the combo methods, this leaves playerCombat's playerCurrentState as it
    /// is.
    /// </summary>
    public void Offensive()
    {
        if (moving != true)
        {
            LevelManager.cameraState = LevelManager.GameCameraState.OWN_FOCUS;
        }

        RestrictPlayerWithinRange();
        playerAnimationScript.walking = true;
        

    }
    public void RestrictPlayerWithinRange()
    {
    }
    public void Defensive()
    {
        playerCombat.playerCurrentState = playerCombat.playerState.defensive;
        RestrictPlayerWithinRange();
        playerAnimationScript.walking = true;
    }

    public void TakeBreath()
    {
        controller = GetComponent<CharacterController>();
        playerCombat.playerCurrentState = playerCombat.playerState.breathing;
        playerAnimationScript.walking = false;

    }
    public void FightAgain()
    {
    }
public void OffensiveCombo()
    {
        playerCombat.playerCurrentState = playerCombat.playerState.offensive;
        if(moving!= true)
        {
            LevelManager.cameraState = LevelManager.GameCameraState.OWN_FOCUS;
        }

        RestrictPlayerWithinRange();

    }

    public void OffensiveCombo3()
    {
        playerCombat.playerCurrentState = playerCombat.playerState.offensive;
        if (moving != true)
        {
            LevelManager.cameraState = LevelManager.GameCameraState.OWN_FOCUS;
        }
        RestrictPlayerWithinRange();
    }
    public void OffensiveCombo4()
    {
        playerCombat.playerCurrentState = playerCombat.playerState.offensive;
        if (moving != true)
        {
            LevelManager.cameraState = LevelManager.GameCameraState.OWN_FOCUS;
        }
    }

    /// <summary>
    /// isDead is never cleared in this class, so Update's movement and facing stay off for the rest
    /// of this object's life.
    /// </summary>
    public void Dead()
    {
        isDead = true;
    }
}
