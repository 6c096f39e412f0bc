/*
 * Drives the enemy fighter's Animator through bool and float parameters. Callers ask for attacks,
 * impacts, dodges, walking, taunts and round-end poses, and most of these methods first clear the
 * bool named by currentAnimation before raising the next one. Share, set in Awake, gives other
 * scripts one reachable instance. OnEnable parents the active enemy model under this object and
 * copies its avatar, so one Animator plays whichever model is shown. Impacts run as a coroutine
 * that can delay, set get-up blend values and raise HitDamage, while WaitForAttack and
 * WaitForImpact lower the flags after a clip length and return AiScript to idle.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class AiAnimation : MonoBehaviour
{
    /// <summary>
    /// Set by Dead(). Once true, Impact starts no coroutine and Block does nothing.
    /// </summary>
    bool isDead;
    public bool walking;
    /// <summary>
    /// Copied from Impact's argument so the ImpactAnimation coroutine can read it after it starts.
    /// </summary>
    int impactType;
    public AudioClip attackDodged, recievedLeftPunch, recievedRightPunch;
    public Animator animator = null;
    AnimatorStateInfo animationState;
    playerAnimation playerAnimationScript;
    float finishTime;
    /// <summary>
    /// Name of the Animator bool raised last. stopAnimation(currentAnimation) clears it before a
    /// new one is raised, so it must match a parameter name.
    /// </summary>
    public string currentAnimation;
    /// <summary>
    /// Overwritten by every Awake, so with several instances the last one to wake is the one
    /// AiMovement and others reach.
    /// </summary>
    public static AiAnimation Share;
    bool death;
    float deathBlendValue;
    public bool gettingUp;
    bool delayComboEnd;
    public bool canWalk = true;
    float waitAfterCombo;
    float waitDone;
    /// <summary>
    /// Raised by ImpactAnimation at the moment it raises the impact bool.
    /// </summary>
    public bool HitDamage;
    public float causedDamage;
    /// <summary>
    /// Holds only the newest impact coroutine. An earlier one still running is not reached by
    /// StopImpact.
    /// </summary>
    Coroutine impactCoroutine;
    public Animator[] childAnimator;
    public GameObject enemyContainer;
    public bool waitingForAttack, waitingForImpact;
    /// <summary>
    /// True from the start of ImpactAnimation until 0.25 seconds after the impact bool is raised.
    /// </summary>
    bool impactStarted;
    /// <summary>
    /// Get-up variant, derived as impactType - 29 for impact types above 29.
    /// </summary>
    public int getUp;
    #region Unity Functions
    // NOTE: called when loading the script to memory
    public void Awake()
    {
        Share = this;
    }

    // NOTE: called after the frame when the script is enabled just before any of the Update methods is called the first time
    // Use this for initialisations
    public void Start()
    {

        // initialise the time after combo for lighter enemy(Easy Level)
        waitAfterCombo = 1.0f;

        // get the animator
        if (GameConstants.mode != GameConstants.GameMode.TUTORIAL) {
            // Outside the tutorial, the Animator on this object takes the avatar of the first
            // entry in LevelManager.instance.Enemies.
            animator = GetComponent<Animator>();
            animator.avatar = LevelManager.instance.Enemies[0].GetComponent<Animator>().avatar;
        }
        else {
            animator = GetComponentInChildren<Animator>();
            animator.avatar = GetComponentInChildren<Animator>().avatar;
        }

       // Block reads this cached reference. changeScriptReferenceForSecondaryPlayer refreshes it
       // when the current player changes.
       playerAnimationScript = LevelManager.instance.currentPlayer.GetComponent<playerAnimation>();
    }

    private void OnEnable()
    {
       
            // The entry bool is lowered one second after each enable.
            Invoke("stopEntry", 1f);
            // Unity runs OnEnable before Start, so animator has to be fetched here for
            // AssignAvatar to use it.
            animator = GetComponent<Animator>();
            AssignAvatar();
        
      

    }

    public void AssignAvatar()
    {
        // Enemy models that are inactive are parked under enemyContainer. Active ones are parented
        // here at zero local position and rotation, so they follow this object.
        for (int i = 0; i < GameConstants.TotalPlayers; i++)
        {
            if (!LevelManager.instance.Enemies[i].gameObject.activeInHierarchy)
            {
                LevelManager.instance.Enemies[i].transform.parent = enemyContainer.gameObject.transform;
            }
            else if (LevelManager.instance.Enemies[i].gameObject.activeInHierarchy)
            {
                LevelManager.instance.Enemies[i].transform.parent = this.transform;
                LevelManager.instance.Enemies[i].transform.localPosition = Vector3.zero;
                LevelManager.instance.Enemies[i].transform.localEulerAngles = Vector3.zero;
            }
        }

        // GetComponentsInChildren without arguments skips inactive objects, so only the models
        // shown now are found.
        childAnimator = GetComponentsInChildren<Animator>();
        foreach (Animator a in childAnimator)
        {
            // Each Animator not tagged OponentTeam gives its avatar to animator, which is rebound
            // to that skeleton. That Animator is then disabled so it no longer drives the same
            // bones. If several match, the last one's avatar stays.
            if (a.gameObject.tag != "OponentTeam")
            {
                animator.avatar = a.avatar;
                animator.Rebind();
                a.enabled = false;
            }
        }

    }

    public void changeScriptReferenceForSecondaryPlayer()
    {
        playerAnimationScript = LevelManager.instance.currentPlayer.GetComponent<playerAnimation>();
        Debug.Log("change script refernce updated...");
    }

    public IEnumerator WaitForAttack(float wait)
    {
        // Waits 0.05 seconds less than asked. For example, wait 1.2 gives 1.15 seconds, so the
        // flags drop just before the clip ends.
        float offset = .05f;
        yield return new WaitForSeconds(wait - offset);
        animator.SetBool("attack", false);
        AiScript.currentState = AiScript.EnemyState.idle;
        waitingForAttack = false;
    }

    public IEnumerator WaitForImpact(float wait)
    {
        float offset = .05f;
        yield return new WaitForSeconds(wait - offset);
        animator.SetBool("impact", false);
        animator.SetBool("GetUp", false);
        AiScript.currentState = AiScript.EnemyState.idle;
        waitingForImpact = false;
    }


    // NOTE: called on each frame, if the object is visible
    public void Update()
    {
        // Sampled from layer 0 each frame. The play and round methods compare against it to skip a
        // state already playing, so their checks can lag by one frame.
        animationState = animator.GetCurrentAnimatorStateInfo(0);
        if (death)
        {
            animator.SetFloat("BlendValue", deathBlendValue);
            playAnimation("postMatch");

        }

    }

    public void stopGetUp()
    {
        stopAnimation("GetUp");

        // GetUp is cleared now and again half a second later, then gettingUp is lowered.
        Invoke("StopGetUpAnimation", 0.5f);

    }
    public void StopGetUpAnimation()
    {
        stopAnimation("GetUp");
        gettingUp = false;
    }

    public void Sprint(bool sp)
    {
        // Maps the flag to the Sprint float: true gives 2, false gives 1.
        float mValue;
        if (sp)
        {
            mValue = 2f;
        }
        else
        {
            mValue = 1f;
        }
        animator.SetFloat("Sprint", mValue);
    }
    public void Walk(float w)
    {
        // While canWalk is false the requested value is ignored and 0 is written. Walk_Start only
        // re-allows walking, so a caller must call Walk again to resume.
        if (canWalk)
            animator.SetFloat("Walk", w);
        else
            animator.SetFloat("Walk", 0f);
    }

    public void Walk_Stop()
    {
        canWalk = false;
        animator.SetFloat("Walk", 0f);
    }

    public void Walk_Start()
    {
        canWalk = true;
    }

    public void stopEntry()
    {
        animator.SetBool("entry", false);
    }

    // ----------------------------------------------------------
    //	Name	:	playAnimation
    //	Desc	:	play the animation
    // ----------------------------------------------------------
    void playAnimation(string name)
    {

        animator.SetBool(name, true);
    }

    // ----------------------------------------------------------
    //	Name	:	stopAnimation
    //	Desc	:	stop the animation
    // ----------------------------------------------------------
    public void stopAnimation(string name)
    {
        // While an enemy combo runs, the attack bool is left raised so the combo keeps playing.
        // Every other name is cleared.
        if (name == "attack" && GameConstants.EnemyComboStatus)
        {
            return;
        }
        animator.SetBool(name, false);

    }

    public void stopAllAnimations()
    {
    }

    public void playDeathAnimation()
    {

        // Stops pending impact and wait coroutines so they cannot set flags or AiScript state
        // after death.
        StopAllCoroutines();
        animator.SetBool("death", true);
        // FindGameObjectWithTag returns null when nothing has the tag, which would throw here.
        GameObject.FindGameObjectWithTag("SoundEffectManager").SendMessage("playPlayerDeathSound");
        animator.SetFloat("DeathValue", deathBlendValue);
        // Disabling the component also stops Update from sampling the state.
        this.enabled = false;

    }

    // ----------------------------------------------------------
    //	Name	:	playNonCombatAnimations
    //	Desc	:	play the animations except punch and impact animation
    // ----------------------------------------------------------
    public void playNonCombatAnimations()
    {
        // Does nothing while AiScript reports the breathing state.
        if (AiScript.enemyCurrentState != AiScript.enemyState.breathing)
        {
            if (walking == true)
            {

                CharacterController cc = this.GetComponent<CharacterController>();

                // CharacterController.velocity is in world space, so the sign of z is tested on
                // the world z axis, not the facing direction: negative gives blend 0.8, positive
                // gives 0.6.
                if (cc.velocity.z < 0f)
                {
                    currentAnimation = "idle";

                    animator.SetFloat("BlendValue", 0.8f);
                    playAnimation(currentAnimation);
                }
                else if (cc.velocity.z > 0f)
                {
                    currentAnimation = "idle";
                    animator.SetFloat("BlendValue", 0.6f);
                    playAnimation(currentAnimation);
                }
                else
                {
                    playIdleAnimation();
                }

            }
            else
            {
                playIdleAnimation();
            }
        }
    }

    // ----------------------------------------------------------
    //	Name	:	playRoundBreakAnimation 
    //	Desc    :   when a round ends, plays walking animation
    // ----------------------------------------------------------
    public void playRoundBreakAnimation()
    {
        if (GameConstants.enemyLife <= 0)
            return;

        if (animationState.IsName("walking"))
        {
            return;
        }
        else
        {
            // The current state and dodge are cleared before walking starts at blend 1.0.
            stopAnimation(currentAnimation);
            stopAnimation("dodge");
            currentAnimation = "walking";
            animator.SetFloat("BlendValue", 1.0f);
            playAnimation(currentAnimation);
        }
    }

    // ----------------------------------------------------------
    //	Name	:	tauntAnimation 
    //	Desc    :	plays taunt animation
    // ----------------------------------------------------------
    public void tauntAnimation()
    {
        if (GameConstants.enemyLife <= 0)
            return;

        if (animationState.IsName("taunt"))
        {
            return;
        }
        else
        {
            stopAnimation(currentAnimation);
            currentAnimation = "taunt";
            playAnimation(currentAnimation);
            animator.SetFloat("BlendValue", 0);
            playAnimation(currentAnimation);
        }
    }

    // ----------------------------------------------------------
    //	Name	:	playWarmUpAnimation 
    //	Desc    :   at the end of each round, plays warm up animation
    // ----------------------------------------------------------
    public void playWarmUpAnimation()
    {
        if (GameConstants.enemyLife <= 0)
            return;

        if (animationState.IsName("entry"))
        {
            return;
        }
        else
        {
            // Unlike the other round methods, this one does not clear currentAnimation before
            // raising entry.
            currentAnimation = "entry";
            playAnimation(currentAnimation);
            animator.SetFloat("BlendValue", 1f);
            playAnimation(currentAnimation);
        }
    }

    // ----------------------------------------------------------
    //	Name	:	playRoundVictoryAnimation 
    //	Desc    :	play round victory end animation
    // ----------------------------------------------------------
    public void playRoundVictoryAnimation()
    {
        if (GameConstants.enemyLife <= 0)
            return;

        if (animationState.IsName("round_victory"))
        {
            return;
        }
        else
        {
            if (GameConstants.enemyLife <= 0)
                return;

            stopAnimation(currentAnimation);

            // Round victory and defeat share the postMatch bool. BlendValue 0 picks the victory
            // pose, while playRoundDefeatAnimation uses 0.5.
            animator.SetFloat("BlendValue", 0);
            playAnimation("postMatch");
        }
    }

    // ----------------------------------------------------------
    //	Name	:	playRoundDefeatAnimation 
    //	Desc    :	play round defeat end animation
    // ----------------------------------------------------------
    public void playRoundDefeatAnimation()
    {
        if (GameConstants.enemyLife <= 0)
            return;

        if (animationState.IsName("round_defeated"))
        {
            return;
        }
        else
        {
            if (GameConstants.enemyLife <= 0)
                return;

            stopAnimation(currentAnimation);

            animator.SetFloat("BlendValue", 0.5f);
            playAnimation("postMatch");

        }
    }

    // ----------------------------------------------------------
    //	Name	:	playIdleAnimation
    //	Desc	:	idle animation is played by default if there is
    //				no requested action
    // ----------------------------------------------------------
    public void playIdleAnimation()
    {
    }

    public void resetAnimation()
    {
        // Only while walking or entry is playing: both are cleared and AiScript's next attack is
        // pushed 3 seconds away.
        if (animationState.IsName("walking") || animationState.IsName("entry"))
        {

            stopAnimation("walking");
            stopAnimation("entry");
            GetComponent<AiScript>().timeForNextAttack = 3f;
        }
    }

    // ----------------------------------------------------------
    //	Name	:	Hit
    //	Desc	:	stop this animation and start the punch alternatively
    //				hit means same as punching
    // ----------------------------------------------------------
    //	1	HIT
    // ----------------------------------------------------------
    // 
    public void Hit(int attackType)
    {
        if (GameConstants.enemyLife <= 0)
            return;

        stopAnimation("idle");
        stopAnimation("walking");
        stopAnimation("dodge");
        stopAnimation(currentAnimation);
        // attackType is passed as a float blend position that selects the attack clip.
        animator.SetFloat("AttackBlend", attackType);
        playAnimation("attack");
        currentAnimation = "attack";
        // Consumes the enemyCalledTheAttack flag once the attack animation is raised.
        if (GameConstants.enemyCalledTheAttack)
        {
            GameConstants.enemyCalledTheAttack = false;
        }
    }
    // ----------------------------------------------------------
    //	Name	:	Impact
    //	Desc	:	stop hitting animation and start taking body blows when player hits the enemy
    // ----------------------------------------------------------
    private void stopCurrentAnimation()
    {
        stopAnimation(currentAnimation);
    }

    public void Impact(int hitType)
    {
        if (GameConstants.enemyLife <= 0)
            return;
        // Hits land on no animation while the enemy runs its own combo.
        if (GameConstants.EnemyComboStatus)
        {
            return;
        }
        impactType = hitType;
        if (!isDead)
            impactCoroutine = StartCoroutine(ImpactAnimation());
    }

    public void StopImpact() {
        if(impactCoroutine != null) {
            StopCoroutine(impactCoroutine);
        }
    }

    public IEnumerator ImpactAnimation()
    {
        AiScript.currentState = AiScript.EnemyState.impact;
        impactStarted = true;
        int impactNo = impactType;
        // Types below 11 wait before reacting: 0.6 seconds when equal to
        // GameConstants.Chair_Attack, otherwise 0.17. Types 11 to 29 react at once.
        if (impactType < 11)
        {
            if (impactType == GameConstants.Chair_Attack)
            {
                yield return new WaitForSeconds(0.6f);
            }
            else
            {
                yield return new WaitForSeconds(0.17f);
            }
        }

        // Types above 29 raise GetUp. For example, 31 gives getUp 2, so GetUpValue is 3; 35 gives
        // 6, so it is 0; 50 gives 21, so GetUp_Initial is set instead.
        if (impactType > 29)
        {
            animator.SetBool("GetUp", true);
            getUp = impactType - 29;
            if (getUp < 20)
            {
                if (getUp == 2 || getUp == 9 || getUp == 13)
                {
                    animator.SetFloat("GetUpValue", 3f);
                }
                else
                {
                    animator.SetFloat("GetUpValue", 0f);
                }
            }
            else
            {
                animator.SetFloat("GetUp_Initial", 0f);
            }
            if (impactType == GameConstants.Table_Attack)
            {
                yield return new WaitForSeconds(0.6f);
            }
        }
        HitDamage = true;
        // The blend uses the impact type captured at the start. The impact bool is lowered by
        // WaitForImpact, not here.
        animator.SetFloat("ImpactBlend", impactNo);
        currentAnimation = "impact";
        animator.SetBool(currentAnimation, true);
        yield return new WaitForSeconds(0.25f);
        if (impactNo >= 8)
        {
            impactNo = UnityEngine.Random.Range(5, 7);
        }
        else
        {
            impactNo = 5;
        }
        impactStarted = false;
    }

    // ----------------------------------------------------------
    //	Name	:	Block
    //	Desc	:	dodge the attack when the player attacks
    //				hit means same as punching
    // ----------------------------------------------------------
    // 
    public void Block(string hitType)
    {
        if (GameConstants.enemyLife <= 0)
            return;

        if (isDead == false)
        {
            // A dodge happens only while the player's punch animation is playing. Otherwise the
            // call does nothing.
            if (playerAnimationScript.isPlayingPunchAnimation())
            {

                if (GameConstants.isSoundOn() == true)
                {
                    GetComponent<AudioSource>().PlayOneShot(attackDodged);
                }

                // Case-sensitive mapping: jab 2, cross 1, uppercuts and double_punch 0, hook_left
                // 4, hook_Right 5. Any other string, Combo_Punch included, leaves the previous
                // BlendValue.
                if (hitType == "jab")
                    animator.SetFloat("BlendValue", 2f);
                if (hitType == "cross")
                    animator.SetFloat("BlendValue", 1f);
                if (hitType == "uppercutleft")
                    animator.SetFloat("BlendValue", 0f);
                if (hitType == "uppercutright")
                    animator.SetFloat("BlendValue", 0f);
                if (hitType == "hook_left")
                    animator.SetFloat("BlendValue", 4f);
                if (hitType == "hook_Right")
                    animator.SetFloat("BlendValue", 5f);
                if (hitType == "double_punch")
                    animator.SetFloat("BlendValue", 0f);
                if (hitType == "Combo_Punch")
                {

                }

                stopAnimation(currentAnimation);
                currentAnimation = "dodge";
                animator.SetBool(currentAnimation, true);
            }
        }
    }

    // ----------------------------------------------------------
    //	Name	:	playVictoryAnimation
    //	Desc	:	play match victory animation
    // ----------------------------------------------------------
    public void playVictoryAnimation()
    {

        if (GameConstants.enemyLife <= 0)
            return;

        if (animationState.IsName("round_victory"))
        {
            return;
        }
        else
        {
            if (GameConstants.enemyLife <= 0)
                return;

            stopAnimation(currentAnimation);

            // Match victory sets the PostMatch float to 1, not BlendValue, and then raises the
            // shared postMatch bool.
            animator.SetFloat("PostMatch", 1.0f);
            playAnimation("postMatch");
        }
    }

    public void Covered()
    {
    }

    public void Uncovered()
    {
    }

    public void Dead()
    {
        isDead = true;
    }

    public bool isPlayingPunchAnimation()
    {
        // Enemy_CurrentActive is 1-based (1 reads Enemies[0]), and the bool is read from that
        // model's own Animator, not from animator.
        Animator m_animator = LevelManager.instance.Enemies[GameConstants.Enemy_CurrentActive - 1].GetComponent<Animator>();
        return m_animator.GetBool("attack");
    }

    public bool isPlayingImpactAnimation()
    {
        Animator m_animator = LevelManager.instance.Enemies[GameConstants.Enemy_CurrentActive - 1].GetComponent<Animator>();
        return m_animator.GetBool("impact");
    }

    void punchEffects(int effect)
    {
        // Loads a prefab by name built from the number, for example 3 gives "Effects/HitEffect3".
        // It is placed 2.5 units above this object.
        GameObject go = Instantiate(Resources.Load("Effects/HitEffect" + effect)) as GameObject;
        go.transform.position = new Vector3(transform.position.x, transform.position.y + 2.5f, transform.position.z);
    }

    #endregion
}
