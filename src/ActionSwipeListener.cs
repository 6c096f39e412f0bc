/*
 * Turns the player's on-screen button presses and swipe gestures into fighting actions, and runs
 * the swap to a substitute fighter. Start and Update cache the current player, the enemy and their
 * components. Each frame Update then counts down the attack cooldowns, decides whether the combo
 * button shows, and launches any combo that was waiting for the player to sprint into range.
 * Button handlers first pass through isAttackAllowed, which moves the shared playerCombat state to
 * attack, and then pick a concrete attack that playerCombat.CallAttack performs. A substitution
 * runs from substitutionPressed through switchPlayers to resetSubstitutions, relying on timed
 * waits and static GameConstants flags that are shared with the AI and animation scripts.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class ActionSwipeListener : MonoBehaviour
{
    [HideInInspector]
    public playerCombat playerCombatScript ;
    [HideInInspector]
    public playerAnimation playeranimation;
    [HideInInspector]
    public playerMovement pm;

    public int clickCount;


    /// <summary>
    /// Counted up by ComboAttack when the player can act and neither fighter is in a punch or
    /// impact animation.
    /// </summary>
    public int totalCombo;

    [HideInInspector]
    public Vector3 initialPosition;

    [HideInInspector]
    public Vector3 finalPosition;
    [HideInInspector]
    public float swipeDistanceY, swipeDistanceX;

    /// <summary>
    /// isBlocked follows blockPressed and blockReleased.
    /// </summary>
    [HideInInspector]
    public bool hasTouched, leftShield, rightShield, isBlocked;

    /// <summary>
    /// Countdown behind AttackAvailable. isAttackAllowed sets it to 0 and clears AttackAvailable,
    /// and Update reopens the gate once the value is zero or below. Starting from 0, that happens
    /// on the next Update.
    /// </summary>
    private float spanAttackTime;

    private bool AttackAvailable;

    private float blockTime;

    /// <summary>
    /// Distance between the enemy and players[0], refreshed in Update whenever both are set.
    /// </summary>
    private float playerEnemyGap = 0.0f;

    [HideInInspector]
    public GameObject[] players;
    [HideInInspector]
    public GameObject enemy;

    [HideInInspector]
    public GameObject player;

    public GameObject primaryPlayer;


    public GameObject comboButton;
    
    public GameObject defendButton;

    public GameObject substituteButton;
    /// <summary>
    /// Set when a non-tutorial substitution starts and cleared at the end of resetSubstitutions;
    /// while it is true, Update keeps the combo button hidden.
    /// </summary>
    public bool isSubstitutionTriggered;

    public GameObject[] substituteButtons;

    public UISprite[] subAvatar;
    public UISprite[] subProgress;
    /// <summary>
    /// Seconds the active fighter must spend more than 5 units from the SubstitutePlayer object
    /// while substitutes are disabled, before Update enables them again. The countdown only runs
    /// during those frames and is reset to 10 after each re-enable.
    /// </summary>
    private float subTiming = 10;
    /// <summary>
    /// Mirrors whether the substitute buttons are enabled, and stops the Update countdown while
    /// they are.
    /// </summary>
    private bool isSubActive;

    [HideInInspector]
    public string[] Combos;

    private int totalCombos;

    [HideInInspector]
    public int comboNumber;

    /// <summary>
    /// Bounds for the integer Random.Range, which excludes the maximum, so with 20 combos
    /// comboNumber falls between 0 and 19.
    /// </summary>
    [HideInInspector]
    public int minComboNumber , maxComboNumber;

    [HideInInspector]
    public bool isComboButtonActive;

    [HideInInspector]
    public bool playingCombo;

    public GameObject ActionSwipeButtons;
    public GameObject ActionButtons;

    /// <summary>
    /// Cooldown in seconds. Each attack that fires sets it to attackRatio, and Allow_AttackOrNot
    /// counts it down and holds canAttack false until it reaches zero.
    /// </summary>
    [HideInInspector]
    public float timeForNextAttack;

    public float attackRatio;
    
    [HideInInspector]
    public bool canAttack ;

    GameObject joystick;

    /// <summary>
    /// Pending-combo flags. AttackCombo sets both when the enemy is beyond 2.1 units and a sprint
    /// starts; Update clears Far once the player is in range, then plays the combo and clears
    /// calledCombo.
    /// </summary>
    bool Far;
    bool calledCombo;

    /// <summary>
    /// Tutorial press counters, raised by the button handlers. The first press of a button gets a
    /// PressAgain message, and later presses report the move as performed.
    /// </summary>
    public int jabButtonPressed;
    public int kickButtonPressed;
    public int cutPunchButtonPressed;

    public bool comboFromCustomSelection = false;

    public int[] selectedCombos;
    /// <summary>
    /// Set by Awake to the first instance only; any later instance still runs but is not reachable
    /// through this field.
    /// </summary>
    public static ActionSwipeListener instance;

    void Awake()
    {
        if (instance == null)
            instance = this;
    }


    /// <summary>
    /// Stored by Substitute so that switchPlayers can relabel this same button with the outgoing
    /// fighter.
    /// </summary>
    GameObject subButtonPressed;
    /// <summary>
    /// Runs as a coroutine, so the tagged-object lookups and component caching happen only after a
    /// 0.1 s wait.
    /// </summary>
    IEnumerator Start()
    {
    
        // Builds a new array and copies each name into it, so changes to Combos leave
        // GameConstants.Combos untouched.
        Combos = new string[GameConstants.Combos.Length];

        for (int i = 0; i < GameConstants.Combos.Length; i++)
        {
            Combos[i] = GameConstants.Combos[i];
        }

        totalCombos = Combos.Length;
   
        minComboNumber = 0;
        maxComboNumber = totalCombos;

        if (comboFromCustomSelection)
        {
            // selectedCombos is filled in place and not allocated here, so it must already hold at
            // least TotalAllowedCombos entries.
            for (int i = 0; i < GameConstants.TotalAllowedCombos; i++)
            {
                selectedCombos[i] = GameConstants.SelectedCombos[i];
            }
        }

        
       
    
        attackRatio = GameConstants.playerAttackRatio;

        // Outside the tutorial the substitutes start disabled, and Update enables them after the
        // subTiming countdown.
        if(GameConstants.mode != GameConstants.GameMode.TUTORIAL) {
            DisableAllSubs();
        }
    
       
      

        yield return new WaitForSeconds(0.1f);
        
        comboButton.SetActive(false);
      
           
        // players[0] becomes player further down, so at least one object tagged MyPlayer must
        // exist or this coroutine throws there.
        players = GameObject.FindGameObjectsWithTag("MyPlayer");

        enemy = GameObject.FindGameObjectWithTag("OponentTeam");

        // The combat, animation and movement components come from LevelManager's current player,
        // which need not be players[0]; the enemy AI is pointed at that same object.
        playerCombatScript = LevelManager.instance.currentPlayer.GetComponent<playerCombat>();
        playeranimation = LevelManager.instance.currentPlayer.GetComponent<playerAnimation>();
        pm = LevelManager.instance.currentPlayer.GetComponent<playerMovement>();
        enemy.GetComponent<AiScript>().player = LevelManager.instance.currentPlayer;

        joystick = GameObject.FindGameObjectWithTag("Joystick");
        
        player = players[0];
        


        if (GameConstants.mode == GameConstants.GameMode.TUTORIAL)
        {
            comboNumber = UnityEngine.Random.Range(minComboNumber, maxComboNumber);
        }

        
        // Both branches hide the swipe buttons; only outside the tutorial are the plain action
        // buttons shown.
        if (GameConstants.mode != GameConstants.GameMode.TUTORIAL)
        {
            ActionSwipeButtons.SetActive(false);
            ActionButtons.SetActive(true);
        }
        else {
            ActionSwipeButtons.SetActive(false);
        }

        InitialiseSubButtons();
    }

    /// <summary>
    /// Unity calls OnEnable before the first Start, so the bench slots are filled on every enable
    /// as well as at the end of Start. With fewer than two players the substitute button is hidden.
    /// </summary>
    void OnEnable() {
        InitialiseSubButtons();
        if(GameConstants.TotalPlayers < 2) {
            substituteButton.SetActive(false);
        }
    }


    #region isAttack Allowed
    /// <summary>
    /// Gate used by every button handler and by AttackCombo: both fighters must be idle and the
    /// cooldown must be over. On success it claims the player state as attack and closes
    /// AttackAvailable with spanAttackTime at 0. A second call before the next Update therefore
    /// returns false.
    /// </summary>
    bool isAttackAllowed() {
        if (AiScript.currentState != AiScript.EnemyState.idle ||
                playerCombat.currentState != playerCombat.myPlayerState.idle ||
                canAttack == false)
        {
            return false;
        }

        if (AttackAvailable)
        {
            playerCombat.currentState = playerCombat.myPlayerState.attack;
            AttackAvailable = false;
            spanAttackTime = 0;

            return true;
        }

        return false;
    }
    #endregion

    /// <summary>
    /// Fills bench slots 1 to TotalPlayers - 1 and leaves slot 0 as it is. Slot i shows
    /// GetSelectedPlayer(i) and a bar from Players_Life[i - 1] scaled to 0..1, so a stored life of
    /// 75 gives a fill of 0.75.
    /// </summary>
    void InitialiseSubButtons()
    {
      
        for (int i = 1; i < GameConstants.TotalPlayers; i++) {
            subAvatar[i].spriteName = "w_" + GameConstants.GetSelectedPlayer(i);

            float life = GameConstants.Players_Life[i - 1] / 100f;
            subProgress[i].fillAmount = life;
        }
    }

    /// <summary>
    /// Switches the first TotalPlayers children of substituteButton, so it needs at least that many
    /// children.
    /// </summary>
    public void DisableAllSubs() {
        for (int i = 0; i < GameConstants.TotalPlayers; i++)
        {
            substituteButton.transform.GetChild(i).GetComponent<UIButton>().isEnabled = false;
        }
        isSubActive = false;
    }

    public void EnableAllSubs()
    {
        for (int i = 0; i < GameConstants.TotalPlayers; i++)
        {
            substituteButton.transform.GetChild(i).GetComponent<UIButton>().isEnabled = true;
        }
        isSubActive = true;
    }

    /// <summary>
    /// Called as the swap begins, while CurrentActivePlayer still holds the outgoing fighter's
    /// 1-based number. The pressed button is renamed to that number and gets that fighter's avatar
    /// and life fill, so pressing it later brings that fighter back through Substitute. The HUD
    /// face switches to the incoming substitute.
    /// </summary>
    void ManageSubButton(GameObject btn)
    {
        btn.name = "" + GameConstants.CurrentActivePlayer;
        btn.transform.GetChild(0).GetComponent<UISprite>().spriteName = "w_" + GameConstants.GetSelectedPlayer(GameConstants.CurrentActivePlayer - 1);
        btn.transform.GetChild(1).GetComponent<UISprite>().fillAmount = (GameConstants.Players_Life[GameConstants.CurrentActivePlayer - 1] / 100f);

        HUDMenu.Share.ownFace1.spriteName = "w_" + GameConstants.GetSelectedPlayer(GameConstants.SelectedSubstitute - 1);
    }

    /// <summary>
    /// Button names carry 1-based player numbers; int.Parse throws FormatException on any other
    /// name. The button is stored even when substitutionPressed refuses the swap.
    /// </summary>
    public void Substitute(GameObject subButton)
    {
        GameConstants.SelectedSubstitute = int.Parse(subButton.name);

        substitutionPressed();

        subButtonPressed = subButton;
    }

    /// <summary>
    /// Continues only if isAttackAllowed grants the slot, then overrides the state to substitute,
    /// which AttackCombo accepts in place of the gate.
    /// </summary>
    public void substitutionPressed()
    {

        if (!isAttackAllowed())
            return;

        playerCombat.currentState = playerCombat.myPlayerState.substitute;

        if (GameConstants.mode == GameConstants.GameMode.TUTORIAL)
        {
            // SendMessage only reaches components on this GameObject; with its default options,
            // Unity logs an error if none of them has a SwitchPerformed method.
            SendMessage("SwitchPerformed");
        }

        if (GameConstants.mode == GameConstants.GameMode.TUTORIAL)
        {
            GameConstants.inTutotialSubstitute = true;

            ChairController._instance.colliderThis.enabled = false;
            ChairController._instance.colliderThis.enabled = true;
        }
        else
        {

            // Outside the tutorial, the joystick, the action buttons, the bench and the pickups
            // stay off until resetSubstitutions restores them.
            HUDMenu.Share.HideJoystick();
            ActionButtons.SetActive(false);
            isSubstitutionTriggered = true;

            ChairController._instance.colliderThis.enabled = false;

            DisableAllSubs();

            ChairController._instance.colliderThis.enabled = true;


            LevelManager.instance.Deactivate_PickupItems();
        }
        // The enemy weapon collider stays off until switchPlayers enables it again.
        AiWeaponController._instance.DisableCollider();
    }

    public void substitutionReleased()
    {
        if (GameConstants.ComboCheck ||
            (AiAnimation.Share && AiAnimation.Share.isPlayingImpactAnimation()) ||
            GameConstants.EnemyComboStatus || playeranimation.gettingUp ||
            (AiAnimation.Share && AiAnimation.Share.isPlayingPunchAnimation()) ||
            GameConstants.enemyCalledTheAttack || GameConstants.enemyCanAttackWithWeapon ||
            GameConstants.enemyAttackingWithWeapon || GameConstants.attackingWithWeapon)
        {
            return;
        }
        
    }

    /// <summary>
    /// Coroutine for the swap itself. The outgoing fighter turns toward the substitute position
    /// with its character controller off and plays the ring-entry animation for 3 s. Only then are
    /// the fighters switched.
    /// </summary>
    public IEnumerator switchPlayers()
    {

        if (GameConstants.mode != GameConstants.GameMode.TUTORIAL)
        {
            // Needs subButtonPressed to have been set by Substitute; in the tutorial the button is
            // not touched.
            ManageSubButton(subButtonPressed);
        }
        AiWeaponController._instance.EnableCollider();
        playerMovement._instance.controller.enabled = false;
        GameConstants.isSubsituted = true;
        LevelManager.instance.substitute = true;
        SubstitutePlayerManager.instance.SetPositionForSub();
        LevelManager.instance.currentPlayer.transform.LookAt(SubstitutePlayerManager.instance.subPositioner.transform);

        playerAnimation.Share.animator.SetBool("ringEntry", true);
        yield return new WaitForSeconds(3f);

        // Life is read at the 1-based SelectedSubstitute index, so substitute 2 reads
        // Players_Life[1].
        GameConstants.playerLife = GameConstants.Players_Life[GameConstants.SelectedSubstitute - 1];

        playerAnimation.Share.reEnter = true;

        LevelManager.instance.substitute = true;
        

        // Any exception in the swap is only logged, so the reset and timing steps below still run
        // after a partial swap.
        try
        {
            GameObject oldPlayer = LevelManager.instance.priPlayer;

            // Exactly one entry of LevelManager.Players stays active, the one at
            // SelectedSubstitute - 1; all the others, including the outgoing fighter, are
            // deactivated.
            for (int i = 0; i < GameConstants.TotalPlayers; i++) {
                if (i == GameConstants.SelectedSubstitute - 1)
                {
                    LevelManager.instance.Players[i].gameObject.SetActive(true);

                }
                else {
                    LevelManager.instance.Players[i].gameObject.SetActive(false);
                }
            }

            playerAnimation.Share.AssignAvatar();
            SubstitutePlayerManager.instance.SubstitutePlayer();

                
            LevelManager.instance.currentPlayer.transform.localPosition = SubstitutePlayerManager.instance.subPositioner.transform.localPosition;
            LevelManager.instance.currentPlayer.transform.eulerAngles = SubstitutePlayerManager.instance.subPositioner.transform.eulerAngles;

            playerMovement.canMove = false;


            if (GameObject.FindGameObjectWithTag("PlayerCollider"))
            {
                GameObject.FindGameObjectWithTag("PlayerCollider").GetComponent<ChairController>().setHandsForChair();

            }


            GameObject.FindGameObjectWithTag("MovementFocus").GetComponent<MovementCameraFocus>().setPlayerCamera();
            GameConstants.isSubsituted = true;
            
            playerAnimation.Share.animator.SetBool("ringEntry", true);
            
        }
        catch (Exception ex)
        {
            Debug.Log("-------Exception:" + ex);
        }
        // Outside the tutorial, resetSubstitutions finishes the swap. In the tutorial,
        // ChangePosition re-enables the controller at 3 s and AttackCombo fires at 3.5 s, after
        // the fighter is placed.
        if (GameConstants.mode != GameConstants.GameMode.TUTORIAL)
        {
            StartCoroutine(resetSubstitutions());
            


        }
        else {
            SubstitutePlayerManager.instance.SetPositionForIncoming();
            Invoke("ChangePosition", 3f);
            Invoke("AttackCombo", 3.5f);
        }

    }

    /// <summary>
    /// Invoked by name from switchPlayers in the tutorial; it snaps the fighter to the substitute
    /// marker and gives back the character controller.
    /// </summary>
    void ChangePosition() {
        LevelManager.instance.currentPlayer.transform.localPosition = SubstitutePlayerManager.instance.subPositioner.transform.localPosition;
        LevelManager.instance.currentPlayer.transform.eulerAngles = SubstitutePlayerManager.instance.subPositioner.transform.eulerAngles;
        playerMovement._instance.controller.enabled = true;
    }

    /// <summary>
    /// Timeline: 3 s for the incoming walk, then the position snap and controller on; 1 s more
    /// before the joystick returns; 2 s more before the buttons, the wall layer and the pickups are
    /// restored, about 6 s in all.
    /// </summary>
    public IEnumerator resetSubstitutions()
    {
        SubstitutePlayerManager.instance.SetPositionForIncoming();
        yield return new WaitForSeconds(3f);

        // CurrentActivePlayer changes only here, after ManageSubButton has already used the old
        // value.
        GameConstants.CurrentActivePlayer = GameConstants.SelectedSubstitute;

        LevelManager.instance.currentPlayer.transform.localPosition = SubstitutePlayerManager.instance.subPositioner.transform.localPosition;
        LevelManager.instance.currentPlayer.transform.eulerAngles = SubstitutePlayerManager.instance.subPositioner.transform.eulerAngles;
        playerMovement._instance.controller.enabled = true;

        LevelManager.instance.substitute = false;

        yield return new WaitForSeconds(1f);


        HUDMenu.Share.ShowJoystick();

        // Above 11 life the incoming fighter opens with a combo, which AttackCombo accepts while
        // the state is substitute. Otherwise the state returns to idle so that isAttackAllowed can
        // open again.
        if (GameConstants.enemyLife > 11)
        {
            AttackCombo();
        }
        else
        {
            playerCombat.currentState = playerCombat.myPlayerState.idle;
        }
        yield return new WaitForSeconds(2f);
        isSubstitutionTriggered = false;
        ActionButtons.SetActive(true);

        GameObject.FindGameObjectWithTag("wall").gameObject.layer = LayerMask.NameToLayer("Default");
        LevelManager.instance.Activate_PickupItems();
        
    }

    /// <summary>
    /// Limit the reference refresh in Update to 3 s of accumulated frame time during which a
    /// MainPlayer-tagged object exists.
    /// </summary>
    bool check;
    float checkTime;

    void Update()
    {
        // Reopens the attack gate that isAttackAllowed closed; since spanAttackTime is left at 0,
        // this happens on the first Update after an attack.
        if (!AttackAvailable)
        {
            spanAttackTime -= Time.deltaTime;

            if (spanAttackTime <= 0)
            {

                AttackAvailable = true;
            }
        }



        if (GameConstants.mode != GameConstants.GameMode.TUTORIAL) {
            // Looks up the SubstitutePlayer object every frame outside the tutorial, so one with
            // that tag must exist there.
            if(Vector3.Distance(LevelManager.instance.currentPlayer.transform.position, GameObject.FindGameObjectWithTag("SubstitutePlayer").transform.position) > 5f && isSubActive == false)
            {
                subTiming -= Time.deltaTime;

                if(subTiming < 0) {
                    EnableAllSubs();
                    subTiming = 10;
                }
            }
        }


        #region Pray Extinguishing
        // Re-reads the player, the enemy and the components every frame of that 3 s window, so
        // they follow whichever fighter LevelManager holds as current during it.
        if (GameObject.FindGameObjectWithTag("MainPlayer") && check == false)
        {

            players = GameObject.FindGameObjectsWithTag("MyPlayer");

            enemy = GameObject.FindGameObjectWithTag("OponentTeam");

            playerCombatScript = LevelManager.instance.currentPlayer.GetComponent<playerCombat>();
            playeranimation = LevelManager.instance.currentPlayer.GetComponent<playerAnimation>();
            pm = LevelManager.instance.currentPlayer.GetComponent<playerMovement>();
            enemy.GetComponent<AiScript>().player = LevelManager.instance.currentPlayer;
            


            checkTime += Time.deltaTime;

            if (checkTime > 3f)
            {
                check = true;
                checkTime = 0;
            }
        }
        #endregion
        if (GameConstants.mode != GameConstants.GameMode.TUTORIAL)
        {
         

            // The combo button appears only with enemy life above 10, the enemy not breathing, the
            // combo circle above 95 percent, and no substitution under way. While it is shown,
            // comboNumber is re-rolled every frame unless TestCombo is set.
            if (GameConstants.enemyLife > 10 && AiScript.enemyCurrentState != AiScript.enemyState.breathing && HUDMenu.Share.playerComboCircle.fillAmount > 0.95f &&
                !GameConstants.isSubsituted && !isSubstitutionTriggered)
            {
                playerCombat.playerCurrentState = playerCombat.playerState.offensive;
                comboButton.SetActive(true);
                HUDMenu.Share.playerComboCircle.gameObject.SetActive(true);
                if (TestCombo == false)
                {
                    comboNumber = UnityEngine.Random.Range(minComboNumber, maxComboNumber);
                }
            }
            else if (GameConstants.enemyLife < 11 || (playerAnimation.Share && playerAnimation.Share.reEnter == false && GameConstants.isSubsituted))
            {
                comboButton.SetActive(false);
            }
            else
            {
                comboButton.SetActive(false);
            }
        }

        // Once a covered player has defended more punches than totalPunchesDefendable, the block
        // is dropped automatically.
        if(playerAnimation.isCovered && playerAnimation.totalPunchDefended > GameConstants.totalPunchesDefendable) {
            blockReleased();
        }



        if (leftShield && rightShield)
        {
        }


        if (enemy && player)
        {
            playerEnemyGap = Vector3.Distance(enemy.transform.position, player.transform.position);
        }


        Allow_AttackOrNot();

        // Once the sprint brings the player inside distanceTillSprint, Far is cleared and a
        // pending combo plays. If the enemy is in an impact animation or its own combo, Update
        // returns here and retries on the next frame, with calledCombo still set. Nothing follows
        // this step, so the early return skips no other work.
        if (pm && pm.distanceFromEnemy < playerMovement._instance.distanceTillSprint)
        {
            Far = false;
        }

        if (Far == false)
        {
            if (calledCombo)
            {
                if ((AiAnimation.Share && AiAnimation.Share.isPlayingImpactAnimation()) || GameConstants.EnemyComboStatus)
                    return;
                playComboAnimation();
                calledCombo = false;
            }
        }
        
    }



    /// <summary>
    /// With attackRatio 0.5 at 60 fps, canAttack stays false for about 30 frames. On the frame the
    /// timer crosses zero, the second check sets it true at once.
    /// </summary>
    void Allow_AttackOrNot()
    {
        if (timeForNextAttack > 0f)
        {
            timeForNextAttack -= Time.deltaTime;
            canAttack = false;
        }

        if (timeForNextAttack <= 0f)
        {
            canAttack = true;
        }
    }
  
    
   

    /// <summary>
    /// Both modes do the same: mark the weapon in use, notify ChairController, and run AttackChair
    /// after sec seconds, where 0 becomes 0.5 s. The button handlers pass 0.7 s.
    /// </summary>
    public void AttackChair_Sec(float sec)
    {
        if (GameConstants.mode == GameConstants.GameMode.TUTORIAL)
        {
            GameConstants.weaponEnabled = true;
            ChairController._instance.AttackChairButtonCalled();
            if (sec == 0)
                sec = 0.5f;
            Invoke("AttackChair", sec);
        }
        else {

            GameConstants.weaponEnabled = true;
            ChairController._instance.AttackChairButtonCalled();
            if (sec == 0)
                sec = 0.5f;
            Invoke("AttackChair", sec);
        }
    }

    void weaponAttackProcessComplete() {
        ChairController._instance.weaponAttackCompleted = true;
    }

    /// <summary>
    /// In the tutorial the weapon attack always fires; otherwise it needs playerCombat to allow
    /// action and no punch animation to be playing. Table weapons use Table_Attack instead of
    /// Chair_Attack, and each attack that fires restarts the cooldown.
    /// </summary>
    public void AttackChair()
    {

        if (GameConstants.mode == GameConstants.GameMode.TUTORIAL)
        {
            SendMessage("WeaponAttackPerformed");
            GameConstants.attackingWithWeapon = true;
            ChairController._instance.weaponAttackCompleted = false;
            int AttackType = GameConstants.Chair_Attack;
            if (GameConstants.isWeaponTable) {
                AttackType = GameConstants.Table_Attack;
            }
            playerCombatScript.CallAttack(AttackType);
            timeForNextAttack = attackRatio;
        }
        else if (playerCombatScript.canAct)
        {
            if (!isPlayingPunchAnimation())
            {
                GameConstants.attackingWithWeapon = true;
                int AttackType = GameConstants.Chair_Attack;
                if(GameConstants.isWeaponTable) {
                    AttackType = GameConstants.Table_Attack;
                }
                playerCombatScript.CallAttack(AttackType);
                timeForNextAttack = attackRatio;

                if (GameConstants.mode == GameConstants.GameMode.TUTORIAL)
                {
                    SendMessage("WeaponAttackPerformed");
                }
                else {

                }
            }
            else
            {

            }
        }
        else {
           
        }
    }



    /// <summary>
    /// canAttack is cleared even when the punch is refused; Allow_AttackOrNot sets it back once the
    /// cooldown is over. Uses Attack_Simple[1]. In the tutorial, a jab count of 1 sends PressAgain
    /// and 2 or more sends JabPerformed.
    /// </summary>
    public void AttackJab()
    {
        canAttack = false;

        if (playerCombatScript.canAct && !isPlayingPunchAnimation())
        {

            playerCombatScript.CallAttack(GameConstants.Attack_Simple[1]);
            timeForNextAttack = attackRatio;

            if (GameConstants.mode == GameConstants.GameMode.TUTORIAL) {
                if (jabButtonPressed > 1)
                {
                    SendMessage("JabPerformed");
                }
                else
                {
                    SendMessage("PressAgain");
                }
            }

        }
        
    }

    /// <summary>
    /// Uses Attack_Simple[0] and reports through the kick counter in the tutorial.
    /// </summary>
    public void AttackCross()
    {
        canAttack = false;

        if (playerCombatScript.canAct)
        {
            if (!isPlayingPunchAnimation())
            {

                playerCombatScript.CallAttack(GameConstants.Attack_Simple[0]);
                timeForNextAttack = attackRatio;

                if (GameConstants.mode == GameConstants.GameMode.TUTORIAL)
                {
                    if (kickButtonPressed > 1)
                    {
                        SendMessage("KicksPerformed");
                    }
                    else
                    {
                        SendMessage("PressAgain");
                    }
                }
                else
                {

                }
            }
            else
            {

            }
        }
        else
        {
       
        }
    }

    /// <summary>
    /// Uses Attack_Simple[2] and shares cutPunchButtonPressed with the right uppercut.
    /// </summary>
    public void AttackUpperCutLeft()
    {
        canAttack = false;

        if (playerCombatScript.canAct)
        {
            if (!isPlayingPunchAnimation())
            {
                playerCombatScript.CallAttack(GameConstants.Attack_Simple[2]);
                timeForNextAttack = attackRatio;

                if (GameConstants.mode == GameConstants.GameMode.TUTORIAL)
                {
                    if (cutPunchButtonPressed > 1)
                    {
                        SendMessage("CutPunchesPerformed");
                    }
                    else
                    {
                        SendMessage("PressAgain");

                    }
                }
            }
            else
            {

            }
        }
        else
        {
           
        }

    }

    /// <summary>
    /// Uses Attack_Simple[3]; its tutorial messages follow cutPunchButtonPressed.
    /// </summary>
    public void AttackUpperCutRight()
    {
        canAttack = false;

        if (playerCombatScript.canAct)
        {
            if (!isPlayingPunchAnimation())
            {
                playerCombatScript.CallAttack(GameConstants.Attack_Simple[3]);
                timeForNextAttack = attackRatio;

                if (GameConstants.mode == GameConstants.GameMode.TUTORIAL)
                {
                    if (cutPunchButtonPressed > 1)
                    {
                        SendMessage("CutPunchesPerformed");
                    }
                    else
                    {
                        SendMessage("PressAgain");

                    }
                }
            }
            else
            {

            }
        }
        else
        {
            
        }
    }

    /// <summary>
    /// Uses Attack_Simple[6]. No press counter is checked, so the tutorial reports it on the first
    /// use.
    /// </summary>
    public void attackDoublePunch()
    {
        canAttack = false;

        if (playerCombatScript.canAct)
        {
            if (!isPlayingPunchAnimation())
            {
                playerCombatScript.CallAttack(GameConstants.Attack_Simple[6]);
                timeForNextAttack = attackRatio;

                if (GameConstants.mode == GameConstants.GameMode.TUTORIAL)
                {
                    SendMessage("DoublePunchPerformed");
                }
            }
            else
            {

            }
        }
        else
        {
          
        }
    }

    /// <summary>
    /// Uses Attack_Simple[4] and reports through the jab counter and JabPerformed.
    /// </summary>
    public void AttackSwipe()
    {
        canAttack = false;

        if (playerCombatScript.canAct)
        {
            if (!isPlayingPunchAnimation())
            {

                playerCombatScript.CallAttack(GameConstants.Attack_Simple[4]);
                timeForNextAttack = attackRatio;

                if (GameConstants.mode == GameConstants.GameMode.TUTORIAL)
                {
                    if (jabButtonPressed > 1)
                    {
                        SendMessage("JabPerformed");
                    }
                    else
                    {
                        SendMessage("PressAgain");

                    }
                }
            }
            else
            {

            }
        }
        else
        {
        
        }
    }

    /// <summary>
    /// Uses Attack_Simple[5] and reports through the kick counter.
    /// </summary>
    public void AttackSwipeRight()
    {
        canAttack = false;

        if (playerCombatScript.canAct)
        {
            if (!isPlayingPunchAnimation())
            {
                playerCombatScript.CallAttack(GameConstants.Attack_Simple[5]);
                timeForNextAttack = attackRatio;


                if (GameConstants.mode == GameConstants.GameMode.TUTORIAL)
                {



                    if (kickButtonPressed > 1)
                    {
                        SendMessage("KicksPerformed");
                    }
                    else
                    {
                        SendMessage("PressAgain");
                    }
                }
               
            }
            else
            {

            }
        }
        else
        {
         
        }
    }


    
    /// <summary>
    /// Attack id chosen by AttackCombo and played by playComboAnimation, possibly many frames later
    /// after a sprint.
    /// </summary>
    int attackType;
    public int testCombo;
    /// <summary>
    /// With TestCombo set, comboNumber is kept instead of re-rolled; isGetUpTest then takes the id
    /// from Attack_GetUp, and otherwise it comes from Attack_Combo.
    /// </summary>
    public bool TestCombo;
    public bool isGetUpTest;
    /// <summary>
    /// testCombo only survives into AttackCombo when TestCombo is set; otherwise the random roll
    /// overwrites it.
    /// </summary>
    public void AttackComboOf()
    {
        comboNumber = testCombo;
        AttackCombo();
    }
    /// <summary>
    /// Runs when the gate opens or while a substitution holds the state at substitute. Any held
    /// weapon is dropped, and the stamina and combo button are consumed, before the attack is
    /// chosen.
    /// </summary>
    public void AttackCombo()
    {
        if (isAttackAllowed() ||
            playerCombat.currentState == playerCombat.myPlayerState.substitute)
        {

            playerCombat.currentState = playerCombat.myPlayerState.attack;

            if (GameConstants.weaponEnabled)
            {
                ChairController._instance.DropChair();
            }

            // Stops every coroutine on AiAnimation and on the player's playerAnimation, ending any
            // timed sequences they had running.
            AiAnimation.Share.StopAllCoroutines();

            playeranimation.StopAllCoroutines();

            GameConstants.playerComboStamina = 0;

            GameConstants.ComboButtonClicked = true;

            playingCombo = true;

            comboButton.SetActive(false);

            if(TestCombo == false)
            {
                // The integer Random.Range(0, 15) yields 0 to 14, so Attack_GetUp needs at least
                // 15 entries; this default path always draws from the get-up table.
                comboNumber = UnityEngine.Random.Range(0, 15);
                attackType = GameConstants.Attack_GetUp[comboNumber];
            }
            else if(isGetUpTest)
                attackType = GameConstants.Attack_GetUp[comboNumber];
            else
                attackType = GameConstants.Attack_Combo[comboNumber];


            // Beyond 2.1 units the player sprints first. Pickups are switched off, and
            // distanceTillSprint becomes the chosen attack's reach plus sprintOffset.
            if(pm.distanceFromEnemy > 2.1f) {
                LevelManager.instance.Deactivate_PickupItems();
            }

            float Dl = 0.3f;

            if (pm.distanceFromEnemy > 2.1f)
            {
              
                // Ids below 20 index the simple table, 20 to 29 the combo table at id minus 20,
                // and 30 and up the get-up table at id minus 30. For example, id 34 reads
                // Attacking_Distance_ComboGetup[4].
                if (attackType < 20)
                {
                    playerMovement._instance.distanceTillSprint  = GameConstants.Attacking_Distance_Simple[attackType] + playerMovement._instance.sprintOffset;
                }
                else if (attackType < 30 && attackType > 19)
                {
                    playerMovement._instance.distanceTillSprint = GameConstants.Attacking_Distance_Combo[attackType - 20] + playerMovement._instance.sprintOffset;
                }
                else if (attackType > 29)
                {
                    playerMovement._instance.distanceTillSprint = GameConstants.Attacking_Distance_ComboGetup[attackType - 30] + playerMovement._instance.sprintOffset;

                }

                
             
                // Update plays the combo once the player is in range.
                pm.sprint = true;
                Far = true;
                calledCombo = true;


                
            }
            else
            {
               
                // Close enough already: the combo starts after 0.3 s through Invoke by name.
                Invoke("playComboAnimation", Dl);
            }
        }
    }

    

    /// <summary>
    /// Last step of a combo, reached through Invoke or from Update after a sprint. Clearing
    /// isSubsituted lets Update show the combo button again, and ringEntry is switched off. Both
    /// modes call CallAttack with the stored attackType, but only the non-tutorial path clears
    /// playingCombo and the stamina.
    /// </summary>
    void playComboAnimation()
    {
        GameConstants.isSubsituted = false;

        playerAnimation.Share.animator.SetBool("ringEntry", false);

        if (GameConstants.mode != GameConstants.GameMode.TUTORIAL)
        {
       
            playerCombatScript.CallAttack(attackType);
            GameConstants.playerComboStamina = 0;

            isComboButtonActive = false;
            playingCombo = false;
        }

        if (GameConstants.mode == GameConstants.GameMode.TUTORIAL)
        {

            playerCombatScript.CallAttack(attackType);
            SendMessage("ComboPerformed");

        }
     

        GameConstants.substitueInProgress = false;

    }


    /// <summary>
    /// Clears the AI's subStarted flag if it is set; otherwise it changes nothing.
    /// </summary>
    void ActiveSubstitute() {

        if(AiScript.instance.subStarted) {
            AiScript.instance.subStarted = false;
        }

       
    }

   

    /// <summary>
    /// Every button handler claims the gate first. A weapon attack, when one is possible and the
    /// enemy is not substituting, takes the place of the punch.
    /// </summary>
    public void Button_Jab_Cross()
    {

        if (isAttackAllowed() == false)
            return;

        if (GameConstants.mode == GameConstants.GameMode.TUTORIAL)
        {
            jabButtonPressed++;
            if (GameConstants.canAttackWithWeapon && !GameConstants.enemyInSubstitute)
            {
                
                AttackChair_Sec(0.7f);
            }
            else if (TutorialMenuManager.instance.tutorialEnded == false)
            {

                // Before the tutorial ends, the first press gives a jab and later presses give the
                // swipe.
                if (jabButtonPressed < 2)
                {
                    AttackJab();
                }
                else
                {
                    AttackSwipe();
                }

            }
            else
            {
                // The integer Random.Range(0, 2) returns 0 or 1, so both punches are equally
                // likely.
                int randomCombo = UnityEngine.Random.Range(0, 2);

                if (randomCombo < 1)
                {
                    AttackJab();
                }
                else {
                    AttackSwipe();
                }
            }
        }
        else
        {
            if (GameConstants.canAttackWithWeapon && !GameConstants.enemyInSubstitute)
            {
                AttackChair_Sec(0.7f);
            }
            else
            {
                int attackType = UnityEngine.Random.Range(0, 2);

                if (attackType < 1)
                {
                    AttackJab();
                }
                else
                {
                    AttackSwipe();
                }

            }
        }
    }

    /// <summary>
    /// Same scheme as Button_Jab_Cross with the uppercuts and cutPunchButtonPressed: the left
    /// uppercut on the first tutorial press, the right afterwards, and a random pick otherwise.
    /// </summary>
    public void ButtonUpperCut_Left_Right()
    {

        if (isAttackAllowed() == false)
            return;

        if (GameConstants.mode == GameConstants.GameMode.TUTORIAL)
        {
            cutPunchButtonPressed++;

            if (GameConstants.canAttackWithWeapon && !GameConstants.enemyInSubstitute)
            {
           
                AttackChair_Sec(0.7f);
            }
            else if (TutorialMenuManager.instance.tutorialEnded == false)
            {

                if (cutPunchButtonPressed < 2)
                {
                    AttackUpperCutLeft();
                }
                else
                {
                    AttackUpperCutRight();
                }
            }
            else
            {
                int randomCombo = UnityEngine.Random.Range(0, 2);

                if (randomCombo < 1)
                {
                    AttackUpperCutLeft();
                }
                else
                {
                    AttackUpperCutRight();
                }
            }
        }
        else
        {
            if (GameConstants.canAttackWithWeapon && !GameConstants.enemyInSubstitute)
            {
                AttackChair_Sec(0.7f);
            }
            else
            {
                int attackType = UnityEngine.Random.Range(0, 2);

                if (attackType < 1)
                {
                    AttackUpperCutLeft();
                }
                else
                {
                    AttackUpperCutRight();
                }
            }
        }
    }

    /// <summary>
    /// Same scheme with the cross and the right swipe, counted by kickButtonPressed.
    /// </summary>
    public void ButtonHook_Left_Right()
    {

        if (isAttackAllowed() == false)
            return;

        if (GameConstants.mode == GameConstants.GameMode.TUTORIAL)
        {
            kickButtonPressed++;
            if (GameConstants.canAttackWithWeapon && !GameConstants.enemyInSubstitute)
            {
                
                AttackChair_Sec(0.7f);
            }
            else if (TutorialMenuManager.instance.tutorialEnded == false)
            {

                if (kickButtonPressed < 2)
                {
                    AttackCross();
                }
                else
                {
                    AttackSwipeRight();
                }
            }
            else
            {
                int randomCombo = UnityEngine.Random.Range(0, 2);

                if (randomCombo < 1)
                {
                    AttackCross();
                }
                else
                {
                    AttackSwipeRight();
                }
            }
        }
        else
        {
            if (GameConstants.canAttackWithWeapon && !GameConstants.enemyInSubstitute)
            {
                AttackChair_Sec(0.7f);
            }
            else
            {
                int attackType = UnityEngine.Random.Range(0, 2);

                if (attackType < 1)
                {
                    AttackCross();
                }
                else
                {
                    AttackSwipeRight();
                }

            }
        }
    }

    /// <summary>
    /// No tutorial counter or sequence here; the weapon check still takes priority.
    /// </summary>
    public void Button_DoublePunch()
    {

        if (isAttackAllowed() == false)
            return;

        if (GameConstants.canAttackWithWeapon && !GameConstants.enemyInSubstitute)
        {
            AttackChair_Sec(0.7f);
        }
        else
        {
            attackDoublePunch();
        }
    }

    #region GESTURES CONTROLLING

    public void AttackCovered()
    {
    }

    /// <summary>
    /// Only counts attempts into totalCombo when the player can act and no punch or impact
    /// animation is playing.
    /// </summary>
    public void ComboAttack()
    {
        if (playerCombatScript.canAct)
        {
            if (!isPlayingPunchAnimation() && !isPlayingImpactAnimation())
            {
                totalCombo++;

                if (GameConstants.mode == GameConstants.GameMode.TUTORIAL)
                {
                    
                }
                else {

                }
                

            }
            else
            {
              
            }
        }
        else
        {
         
        }
    }


	/// <summary>
	/// Single-tap action; rightEndSwipeReleased delays it by 0.2 s so that a double tap can cancel
	/// it.
	/// </summary>
	public void rightEndClicked()
	{
        AttackCross();
	}

	public void leftEndClicked()
	{
        AttackJab();
	}

    /// <summary>
    /// Records the pointer in screen pixels; the matching release handler measures the swipe from
    /// here.
    /// </summary>
    public void rightEndSwipePressed()
    {
        initialPosition = Input.mousePosition;
        
    }

	/// <summary>
	/// Classifies the release by the axis with the larger travel in screen pixels, past a 10-pixel
	/// threshold. For example, dx 40 and dy 15 give a right swipe, dx 5 and dy 30 an uppercut, and
	/// dx 3 and dy 4 count as a tap. Equal distances also fall through to the tap checks.
	/// </summary>
	public void rightEndSwipeReleased()
	{

        finalPosition = Input.mousePosition;

        swipeDistanceY = Mathf.Abs(finalPosition.y - initialPosition.y);
        swipeDistanceX = Mathf.Abs(finalPosition.x - initialPosition.x);

		if (swipeDistanceX > swipeDistanceY && swipeDistanceX > 10)
		{
            AttackSwipeRight();
		}
		
		else if (swipeDistanceY > swipeDistanceX && swipeDistanceY > 10)
		{
            AttackUpperCutRight();
		}
        else if (ClickManager.instance.DoubleClick())
        {
            // A double tap fires the double punch and cancels the single-tap jab still waiting
            // from the first tap.
            attackDoublePunch();
            CancelInvoke("rightEndClicked");
        }
        else
        {
            Invoke("rightEndClicked", 0.2f);
        }
		
	}

    public void doublePunchAttacked()
    {
        attackDoublePunch();
    }

    public void leftEndSwipePressed()
    {
        initialPosition = Input.mousePosition;
    }

    /// <summary>
    /// Mirror of rightEndSwipeReleased for the left area: a horizontal swipe gives AttackSwipe, a
    /// vertical one the left uppercut, and a tap a delayed jab.
    /// </summary>
    public void leftEndSwipeReleased()
    {
        

        finalPosition = Input.mousePosition;

        swipeDistanceY = Mathf.Abs(finalPosition.y - initialPosition.y);
        swipeDistanceX = Mathf.Abs(finalPosition.x - initialPosition.x);

        if (swipeDistanceX > swipeDistanceY && swipeDistanceX > 10)
        {
            AttackSwipe();

        }
        else if (swipeDistanceY > swipeDistanceX && swipeDistanceY > 10)
        {
            AttackUpperCutLeft();
        }

        else if (ClickManager.instance.DoubleClick())
        {
            attackDoublePunch();
            CancelInvoke("leftEndClicked");
        }
        else if (ClickManager.instance.DoubleClick())
        {
            attackDoublePunch();
            CancelInvoke("leftEndClicked");
        }
        else
        {
            Invoke("leftEndClicked", 0.2f);
        }


    }

    /// <summary>
    /// block_1 and block_3 are passed to CallDefense on press and release; Update also calls
    /// blockReleased once too many punches have been defended.
    /// </summary>
    public void blockPressed() {

        isBlocked = true;
        playerCombatScript.CallDefense("block_1");
    }

	public void blockReleased()
	{

        isBlocked = false;
        playerCombatScript.CallDefense("block_3");
        blockTime = 0;
	}

    /// <summary>
    /// Reads the attack flag from the first Animator on the player object or its children; the
    /// punch methods and the non-tutorial weapon attack refuse to start while it is true.
    /// </summary>
    public bool isPlayingPunchAnimation() {
        Animator anim = playeranimation.gameObject.GetComponentInChildren<Animator>();
        return anim.GetBool("attack");
    }

    /// <summary>
    /// Reads the impact flag from the Animator on the enemy's own object, not its children.
    /// </summary>
    public bool isPlayingImpactAnimation() {
        Animator anim = enemy.gameObject.GetComponent<Animator>();
        return anim.GetBool("impact");
    }

    /// <summary>
    /// Creates a new pause menu from the prefab on each click and hides the joystick.
    /// </summary>
    public void pauseButtonClicked() {
        Instantiate(PrefabsContainer.instance.PauseMenu);
        HUDMenu.Share.HideJoystick();
    }

	#endregion


}
