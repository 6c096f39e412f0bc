/*
 * Drives one fighter's Animator by setting named bools and floats. It records the last state it
 * started in currentAnimation, so the next action can clear that state first. Other scripts call
 * the public methods for movement, attacks, blocks, impacts and round results. Update reads layer
 * 0 once per frame to clear finished one-shot states, run the death sequence and end ring entry
 * after a substitution. Impacts are staged by a coroutine that sets HitDamage, and DamageDone
 * applies causedDamage to whichever side hitOnPlayer or hitOnEnemy marks.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;

public class playerAnimation : MonoBehaviour {
    /// <summary>
    /// Shared by every instance; Start zeroes it, and Uncovered zeroes it again three seconds after
    /// a non-block_1 defend.
    /// </summary>
    public static int totalPunchDefended = 0;
    bool isDead;
    int impactType;
    public bool walking;
    bool canWalk = true;
    /// <summary>
    /// Seconds counted since GameConstants.isSubsituted was seen true; it is reset once it passes
    /// 3.
    /// </summary>
    float totTime = 0;

    public bool reEnter;

    public AudioClip attackDodged;
    public AudioClip recievedLeftPunch;
    public AudioClip recievedRightPunch;
    float finishTime;
    public Animator animator;
    AnimatorStateInfo animationState;
    public string currentAnimation;
    AiAnimation aiAnimationScript;

    /// <summary>
    /// Set in Awake, so the last instance to wake is the one other scripts reach.
    /// </summary>
    public static playerAnimation Share;
    /// <summary>
    /// Set true only by a block_1 defend and cleared by Uncovered; it is static, so every instance
    /// sees the same value.
    /// </summary>
    public static bool isCovered = false;

    public bool gameConstantComboCheck;

    public bool HitDamage = false;
    public bool hitOnPlayer;
    public bool hitOnEnemy;
    public bool wasCombo;
    public float causedDamage;
    public bool isIdle;
    public bool gettingUp;

    bool delayComboEnd;
    float waitAfterCombo = 0,waitDone =0;
    /// <summary>
    /// Holds only the latest ImpactAnimation; starting another does not stop earlier ones still
    /// running.
    /// </summary>
    Coroutine impactCoroutine;
    
    void Awake() {
        Share = this;
    }
    // Use this for initialization
    void Start() {
        // Static fields outlive scene loads, so each match starts with them cleared here.
        isCovered = false;
        totalPunchDefended = 0;
        waitAfterCombo = 1;
        // Searches this object and its children first, and falls back to the current player's
        // hierarchy.
        animator = GetComponentInChildren<Animator>();
        if (animator == null) {
            animator = LevelManager.instance.currentPlayer.GetComponentInChildren<Animator>();
            if (animator == null) {
                Debug.LogError("Could not find the player animator");
            }
        }
        animator.SetBool("impact", false);



        // FindGameObjectWithTag returns null when nothing carries the tag, and the GetComponent
        // call on it then throws, so an OponentTeam object must exist before Start.
        aiAnimationScript = GameObject.FindGameObjectWithTag("OponentTeam").GetComponent<AiAnimation>();

    }

    /// <summary>
    /// OnEnable runs before Start, so this takes the Animator on this object; AssignAvatar then
    /// copies an avatar onto it.
    /// </summary>
    private void OnEnable() {
        animator = GetComponent<Animator>();
        AssignAvatar();

    }

    /// <summary>
    /// Parks inactive player models under playerContainer and snaps active ones onto this object
    /// with zero local position and rotation. It then copies the avatar from each active child
    /// Animator not tagged MyPlayer into this.animator. The child Animator is disabled, so only
    /// this one drives the rig, and Rebind binds the new bones.
    /// </summary>
    public void AssignAvatar() {
        for (int i = 0; i < GameConstants.TotalPlayers; i++) {
            if (!LevelManager.instance.Players[i].gameObject.activeInHierarchy) {
                LevelManager.instance.Players[i].transform.parent = playerContainer.gameObject.transform;
                
            }
            else if (LevelManager.instance.Players[i].gameObject.activeInHierarchy) {
                LevelManager.instance.Players[i].transform.parent = this.transform;
                LevelManager.instance.Players[i].transform.localPosition = Vector3.zero;
                LevelManager.instance.Players[i].transform.localEulerAngles = Vector3.zero;

            }
        }
        childAnimator = GetComponentsInChildren<Animator>();
        foreach (Animator animator in childAnimator) {
            if (animator.gameObject.tag != "MyPlayer") {
                    if (animator.gameObject.activeInHierarchy) {
                        this.animator.avatar = animator.avatar;
                        animator.enabled = false;
                        this.animator.Rebind();

                    }
                
            }
        }
    }
    #region  Body Motion Animation
    /// <summary>
    /// true maps to 2 and false to 1.
    /// </summary>
    public void Sprint(bool sp) {
        float value;
        if (sp)
            value = 2;
        else
            value = 1;
        animator.SetFloat("Sprint", value);
    }

    /// <summary>
    /// While Walk_Stop is in effect, w is ignored and Walk is held at 0.
    /// </summary>
    public void Walk(float w) {
        if (canWalk) {
            animator.SetFloat("Walk", w);
        }
        else {
            animator.SetFloat("Walk", 0f);
        }

        
    }

    public void Walk_Stop() {
        canWalk = false;
        animator.SetFloat("Walk", 0f);
    }

    public void Walk_Start() {
        canWalk = true;
    }



    #endregion

    /// <summary>
    /// Only sets the bool true; clearing it is up to stopAnimation or the coroutines.
    /// </summary>
    public void playAnimation(string name) {
        animator.SetBool(name, true);
    }

    /// <summary>
    /// While GameConstants.ComboCheck is true, every stop request is ignored, so bools raised
    /// during a combo stay raised. This affects every method below that stops currentAnimation
    /// first.
    /// </summary>
    public void stopAnimation(string name) {
        if (GameConstants.ComboCheck) {
            Debug.Log("Returning control because combo check is enabled");
            return;
        }
        animator.SetBool(name, false);
    }

    public void stopAllAnimations() {
       
    }

    /// <summary>
    /// Clears only these three bools; attack, impact and the others keep their values.
    /// </summary>
    public void StopAllAnimations_ForDeath() {
        animator.SetBool("dodge", false);
        animator.SetBool("walking", false);
        animator.SetBool("idle", false);
    }


    void changeLayer() {
        GameObject.FindGameObjectWithTag("wall").gameObject.layer = LayerMask.NameToLayer("Environment");
    }
    /// <summary>
    /// Clears attack 0.05 s before wait ends, so for wait 0.8 it fires at 0.75 s. The player state
    /// returns to idle, and callers set waitingForAttack beforehand.
    /// </summary>
    public IEnumerator WaitForAttack(float wait) {
        float offset = 0.05f;

        yield return new WaitForSeconds(wait - offset);
        animator.SetBool("attack", false);
        playerCombat.currentState = playerCombat.myPlayerState.idle;
        waitingForAttack = false;
    }
    /// <summary>
    /// Like WaitForAttack, but also clears GetUp, so a knockdown set by ImpactAnimation ends here
    /// as well.
    /// </summary>
    public IEnumerator WaitForImpact(float wait) {
        float offset = 0.05f;

        yield return new WaitForSeconds(wait - offset);
        animator.SetBool("impact", false);
        animator.SetBool("GetUp", false);
        playerCombat.currentState = playerCombat.myPlayerState.idle;
        waitingForImpact = false;
    }
    #region Update
    public bool waitingForAttack;
    public bool waitingForImpact;

    void Update() {
        

        // Other methods read this cached value, so their IsName guards reflect the state as of
        // this frame's Update.
        animationState = animator.GetCurrentAnimatorStateInfo(0);
        gameConstantComboCheck = GameConstants.ComboCheck;

        // Three seconds after a substitution is flagged, ring entry ends. changeLayer is scheduled
        // 5 s later, so the wall changes layer about 8 s after the flag.
        if (GameConstants.isSubsituted) {
            totTime += Time.deltaTime;
            if (totTime > 3) {
                totTime = 0;
                GameConstants.isSubsituted = false;

                Invoke("changeLayer", 5);

                animator.SetBool("ringEntry", false);
                if (reEnter) {
                    reEnter = false;
                }
            }
        }

        if (Input.GetKey(KeyCode.C)) {
            playAnimation("Climb");
        }

        // Starts death with DeathValue 1 and plays the death sound through SendMessage. Both
        // branches then disable this component, so the sequence runs once; the else branch first
        // clears currentAnimation.
        if (isDead) {
            stopAnimation("impact");


            animator.SetFloat("DeathValue", 1);
            playAnimation("death");

            GameObject.FindGameObjectWithTag("SoundEffectManager").SendMessage("playPlayerDeathSound");
            if (animationState.IsName("death")) {
                Debug.Log("muerte animation playing");
                this.enabled = false;

            }
            else {
                Debug.Log("muerte animation forcefully");
                stopAnimation(currentAnimation);
                animator.SetFloat("DeathValue", 1);
                playAnimation("death");
                this.enabled = false;
            }
        }

        // Ends any other one-shot state once it is 90% through, e.g. taunt at normalizedTime 0.92.
        // attack and impact are left to WaitForAttack and WaitForImpact.
        if (animationState.IsName(currentAnimation) && animationState.normalizedTime > 0.9f && currentAnimation != "attack" && currentAnimation!= "impact") {
            finishTime = 0.0f;
            stopAnimation(currentAnimation);
        }
    }

    /// <summary>
    /// If this fighter is getting up, GetUp is cleared now and again 0.5 s later, when
    /// StopGetUpAnimation also resets gettingUp. Otherwise the request goes to AiAnimation.Share.
    /// </summary>
    public void stopGetUp() {
        if (gettingUp) {
            stopAnimation("GetUp");
            Invoke("StopGetUpAnimation", 0.5f);
        }
        else {
            StopGetUpAnimation();
        }
    }

    public void StopGetUpAnimation() {
        if (gettingUp) {
            gettingUp = false;
            stopAnimation("GetUp");
            Debug.Log("Getting Up Ends");
        }
        else {
            AiAnimation.Share.stopGetUp();
        }
    }
    #endregion

    #region Motions
    /// <summary>
    /// The guard keeps a running entry from restarting on repeated calls.
    /// </summary>
    public void playWarmUpAnimation() {
        if (animationState.IsName("entry")) {
            return;
        }
        currentAnimation = "entry";
        playAnimation(currentAnimation);
        animator.SetFloat("BlendValue", 0f);
        playAnimation("entry");
    }


    /// <summary>
    /// Clears the current state and dodge, then starts walking with BlendValue 1.
    /// </summary>
    public void playRoundBreakAnimation() {
        if (animationState.IsName("walking")) {
            return;
        }

        stopAnimation(currentAnimation);
        stopAnimation("dodge");
        currentAnimation = "walking";
        animator.SetFloat("BlendValue", 1.0f);
        playAnimation(currentAnimation);
    }

    /// <summary>
    /// Victory and defeat share the postMatch state and differ only in BlendValue, 0 here and 0.5
    /// for defeat.
    /// </summary>
    public void playRoundVictoryAnimation() {
        if (animationState.IsName("postMatch")) {
            return;
        }
        stopAnimation(currentAnimation);
        animator.SetFloat("BlendValue", 0f);
        playAnimation("postMatch");
    }


    /// <summary>
    /// Storing "taunt" as currentAnimation lets Update clear it at 90%.
    /// </summary>
    public void tauntAnimation() {
        Debug.LogError("Animation Saved on " + gameObject.name);
        if (animationState.IsName("taunt")) {
            return;
        }
        stopAnimation(currentAnimation);
        currentAnimation = "taunt";
        playAnimation(currentAnimation);
        animator.SetFloat("BlendValue", 1f);
        playAnimation(currentAnimation);
    }

    public void playRoundDefeatAnimation() {

        if (animationState.IsName("postMatch")) {
            return;
        }
        stopAnimation(currentAnimation);
        animator.SetFloat("BlendValue", 0.5f);
        playAnimation("postMatch");
    }

    /// <summary>
    /// Skipped while the enemy is breathing. When walking, the sign of the CharacterController's z
    /// velocity picks BlendValue: negative gives 0, positive gives 1, and zero falls to idle. A
    /// CharacterController must sit on this object.
    /// </summary>
    public void playNonCombatAnimations() {

        if (AiScript.enemyCurrentState != AiScript.enemyState.breathing) {
            if (walking) {
                CharacterController charControl = GetComponent<CharacterController>();
                if (charControl.velocity.z < 0) {
                    currentAnimation = "walking";
                    animator.SetFloat("BlendValue", 0);
                    playAnimation(currentAnimation);

                }
                else if (charControl.velocity.z > 0) {
                    currentAnimation = "walking";
                    animator.SetFloat("BlendValue", 1.0f);
                    playAnimation(currentAnimation);
                }
                else {
                    playIdleAnimation();
                }
            }
            else {
                playIdleAnimation();
            }
        }
    }

    public void playIdleAnimation() { }

    public void resetAnimation() {
        if (animationState.IsName("walking")) {
            stopAnimation("walking");
        }
    }
    #endregion

    #region Attack,Defend and Impact Motions
    /// <summary>
    /// attackType becomes the AttackBlend float, e.g. 3 becomes 3.0. Because currentAnimation is
    /// "attack", Update never clears it, and a WaitForAttack run must end it.
    /// </summary>
    public void Attack(int attackType) {
        stopAnimation(currentAnimation);
        animator.SetFloat("AttackBlend", attackType);
        finishTime = 0.0f;
        playAnimation("attack");
        currentAnimation = "attack";
    }

    /// <summary>
    /// Uses the legacy Animation component, not the Animator, blending the named clip to full
    /// weight over 0.1 s. block_1 keeps isCovered set; any other clip stops all clips first and
    /// starts Uncovered.
    /// </summary>
    public void Defended(string attackType) {
        Debug.Log("defend by " + gameObject.name);

        if (attackType == "block_1") {
            GetComponent<Animation>().Blend(attackType, 1.0f, 0.1f);
            isCovered = true;
        }
        else {
            GetComponent<Animation>().Stop();
            GetComponent<Animation>().Blend(attackType, 1.0f, 0.1f);
            StartCoroutine(Uncovered());
        }
    }


    /// <summary>
    /// ImpactAnimation reads impactType again after its first wait. A later Impact call therefore
    /// changes the get-up branch of a coroutine already running, while ImpactBlend keeps the value
    /// copied at its start.
    /// </summary>
    public void Impact(int hitType) {
        impactType = hitType;

        if (!isDead)
        {
            impactCoroutine = StartCoroutine(ImpactAnimation());
        }
          
    }


    public void Victory() {
        stopAnimation(currentAnimation);
        animator.SetFloat("PostMatch", 1);
        playAnimation("postMatch");

    }

    /// <summary>
    /// Types below 11 wait first, 0.6 s for a chair hit and 0.25 s otherwise. Types above 29 raise
    /// GetUp with getUp = type − 29: 31 gives 2 and GetUpValue 3, 35 gives 6 and GetUpValue 0, and
    /// 49 or more sets GetUp_Initial instead. Types 11 to 29 play at once.
    /// </summary>
    public IEnumerator ImpactAnimation() {
        int impactNo = impactType;

        stopAnimation("impact");
        stopAnimation(currentAnimation);

        if (impactType < 11) {
            if (impactType == GameConstants.Chair_Attack)
                yield return new WaitForSeconds(0.6f);
            else
                yield return new WaitForSeconds(0.25f);
        }

        if(impactType > 29) {
            animator.SetBool("GetUp", true);
            int getUp = impactType - 29;

            if (getUp < 20) {
                if (getUp == 2 || getUp == 9 || getUp == 13) {
                    animator.SetFloat("GetUpValue", 3);
                }
                else {
                    animator.SetFloat("GetUpValue", 0);
                }
            } else {
                animator.SetFloat("GetUp_Initial",0);
            }

            if (impactType == GameConstants.Table_Attack) {
                yield return new WaitForSeconds(0.6f);
            }
        }
        HitDamage = true;
        animator.SetFloat("ImpactBlend", impactNo);
        currentAnimation = "impact";
        animator.SetBool(currentAnimation, true);
        yield return new WaitForSeconds(0.25f);
    }

    /// <summary>
    /// hitOnPlayer wins when both flags are set. Each flag is cleared before damage is applied, so
    /// a repeated call does not apply it twice. With neither flag set, only wasCombo changes.
    /// </summary>
    public void DamageDone(bool isCombo) {
        wasCombo = isCombo;
        if (hitOnPlayer) {
            hitOnPlayer = false;
            playerStatus.instance.Damage(causedDamage);
        }
        else if (hitOnEnemy) {
            hitOnEnemy = false;
            AiScript.instance.LoseLife(causedDamage);
        }
    }

    /// <summary>
    /// Plays the dodge sound when sound is on and picks BlendValue by exact, case-sensitive name.
    /// jab gives 2, cross 1, hook_left 4 and hook_Right 5, and both uppercuts and double_punch give
    /// 0. Any other name keeps the last BlendValue.
    /// </summary>
    public void Block(string hitType) {
        if (!isDead) {
            if (GameConstants.isSoundOn())
                GetComponent<AudioSource>().PlayOneShot(attackDodged);

            if (hitType == "jab") {
                animator.SetFloat("BlendValue", 2);
            }
            if (hitType == "cross") {
                animator.SetFloat("BlendValue", 1);
            }
            if (hitType == "uppercutleft") {
                animator.SetFloat("BlendValue", 0);
            }
            if (hitType == "uppercutright") {
                animator.SetFloat("BlendValue", 0);
            }

            if (hitType == "hook_left") {
                animator.SetFloat("BlendValue", 4);
            }
            if (hitType == "hook_Right") {
                animator.SetFloat("BlendValue", 5);
            }
            if (hitType == "double_punch") {
                animator.SetFloat("BlendValue", 0);
            }


            stopAnimation(currentAnimation);
            currentAnimation = "dodge";
            animator.SetBool(currentAnimation, true);
        }
    }
    #endregion



    #region Coroutine
    public IEnumerator Covered() {
        yield return new WaitForSeconds(0f);
    }

    /// <summary>
    /// WaitForSeconds(0) resumes on the next frame, so cover drops a frame after the defend. The
    /// defended-punch count resets three seconds later.
    /// </summary>
    public IEnumerator Uncovered() {
        yield return new WaitForSeconds(0f);
        isCovered = false;
        yield return new WaitForSeconds(3);
        totalPunchDefended = 0;
    }
    #endregion

    /// <summary>
    /// Only raises the flag; the next Update runs the death sequence.
    /// </summary>
    public void Dead() {
        isDead = true;
    }


    /// <summary>
    /// Reads the current player's Animator, found again on every call, rather than this.animator.
    /// </summary>
    public bool isPlayingPunchAnimation() {
        Animator animator = LevelManager.instance.currentPlayer.GetComponentInChildren<Animator>();
        return animator.GetBool("attack");
    }
    public bool isPlayingImpactAnimation() {
        Animator animator = LevelManager.instance.currentPlayer.GetComponentInChildren<Animator>();
        return animator.GetBool("impact");
    }

    /// <summary>
    /// The effect number picks the prefab, e.g. 3 loads Effects/HitEffect3, which is placed 2.5
    /// units above this fighter.
    /// </summary>
    void punchEffects(int effect) {
        GameObject hitEffect = (GameObject)Instantiate(Resources.Load("Effects/HitEffect" + effect));
        hitEffect.transform.position = new Vector3(transform.position.x, transform.position.y + 2.5f, transform.position.z);
    }
    /// <summary>
    /// Always spawns HitEffect8, offset 0.5 units on each axis.
    /// </summary>
    void playerEffects() {
        GameObject hitEffect = (GameObject)Instantiate(Resources.Load("Effects/HitEffect8"));
        hitEffect.transform.position = new Vector3(transform.position.x + 0.5f, transform.position.y + 0.5f, transform.position.z + 0.5f);

    }

    #region Player Avatar Specific
    /// <summary>
    /// Filled by AssignAvatar from this object's active children.
    /// </summary>
    public Animator[] childAnimator;
    /// <summary>
    /// AssignAvatar parents inactive player models here, so it must be assigned before OnEnable.
    /// </summary>
    public GameObject playerContainer;

    #endregion
}
