/*
 * Runs a timed, step-by-step fighting tutorial. Awake hides the joystick and the buttons and
 * schedules the first step. Each StartFor step shows one button with its pointer and an
 * instruction, and the matching Performed handler praises the player, hides the buttons, sets that
 * step's flag in attacks and uses Invoke to schedule the next step. The chain goes jab, kick, cut
 * punches, double punch, combo, switch, while a separate weapon path sets the seventh flag; both
 * reach the end message, then the practice message, and finally the tutorial closes and loads the
 * main menu.
 */
using UnityEngine;
using System;
using UnityEngine.Purchasing;
public class TutorialMenuManager : MonoBehaviour
{

    /// <summary>
    /// The steps here assign only JAB and CROSS; the Performed handlers compare against some of the
    /// other values to ignore input.
    /// </summary>
    private enum TutorialState
    {
        JAB,
        CROSS,
        UPPER_CUT_RIGHT,
        UPPER_CUT_LEFT,
        HOOK_RIGHT,
        HOOK_LEFT,
        DOUBLE_TAP,
        COMBO,
        Move_Up,
        Move_Right,
        Move_Left,
        Move_Down,
        Switch_Player,
        FINISHED
    };
    /// <summary>
    /// Every step writes its text here and also copies that text into the label's UILocalize key,
    /// so the English sentence itself serves as the localization key.
    /// </summary>
    public UILabel instructionLabel;
    public GameObject InstructionBar;
    public GameObject closeButton;
    public GameObject punchesButton;
    public GameObject kicksButton;
    public GameObject doublePunchButton;
    public GameObject cutPunchesButton;
    public GameObject comboButton;
    public GameObject switchButton;
    public GameObject pointer_punchesButton;
    public GameObject pointer_kicksButton;
    public GameObject pointer_doublePunchButton;
    public GameObject pointer_cutPunchesButton;
    public GameObject pointer_comboButton;
    public GameObject pointer_switchButton;

    public GameObject joystick;
    public GameObject arrow;
    /// <summary>
    /// Seven completion flags, by index: 0 jab, 1 kick, 2 cut punches, 3 double punch, 4 combo, 5
    /// switch, 6 weapon attack. Once a flag is set, both that step's starter and its handler return
    /// at once, so repeated taps or late Invokes do nothing.
    /// </summary>
    public bool[] attacks;
    public bool tutorialEnded;
    private TutorialState state;
    /// <summary>
    /// Holds the first instance that wakes; a later one leaves it unchanged.
    /// </summary>
    public static TutorialMenuManager instance;
    /// <summary>
    /// Seconds. It is used as 3 between most steps, 3 + 3 = 6 before the switch step, 3 * 3 = 9
    /// before the practice message and 3 * 2 = 6 before the panel hides.
    /// </summary>
    private int delayBetweenNextAction = 3;
    void Awake()
    {
        
        if (instance == null)
        {
            instance = this;
        }

        tutorialEnded = false;
        attacks = new bool[7];
        for (int index = 0; index < attacks.Length; index++)
        {
            attacks[index] = false;
        }
        // Looked up by tag, so a Joystick-tagged object must be active when this runs, because
        // FindGameObjectWithTag does not return inactive objects.
        joystick = GameObject.FindGameObjectWithTag("Joystick");
        joystick.gameObject.SetActive(false);
        comboButton.gameObject.SetActive(false);
        SetAllButton_Inactive();
        // Invoke calls methods by name, so renaming StartForJab or any other scheduled method
        // breaks the chain without a compile error.
        Invoke("StartForJab", 4);

        // Using the current text as the key and reloading the language sends the initial label
        // through localization as well.
        instructionLabel.GetComponent<UILocalize>().key = instructionLabel.text;
        Localization.LoadAndSelect(Localization.language);
        GameConstants.inTutorialAttackWithWeapon = false;
        GameConstants.inTutotialSubstitute = false;
    }
    /// <summary>
    /// Hides the six step buttons and their pointers; the joystick and the arrow are left as they
    /// are.
    /// </summary>
    void SetAllButton_Inactive()
    {
        punchesButton.gameObject.SetActive(false);
        kicksButton.gameObject.SetActive(false);
        cutPunchesButton.gameObject.SetActive(false);
        doublePunchButton.gameObject.SetActive(false);
        comboButton.gameObject.SetActive(false);
        switchButton.gameObject.SetActive(false);
        pointer_punchesButton.gameObject.SetActive(false);
        pointer_kicksButton.gameObject.SetActive(false);
        pointer_cutPunchesButton.gameObject.SetActive(false);
        pointer_doublePunchButton.gameObject.SetActive(false);
        pointer_comboButton.gameObject.SetActive(false);
        pointer_switchButton.gameObject.SetActive(false);
    }
    void PressAgain()
    {
        instructionLabel.text = "Press Again to Perform another Attack";
        instructionLabel.GetComponent<TypewriterEffect>().ResetToBeginning();
    }
    void StartForJab()
    {
        // Keeps the jab step from being shown again once the jab is done.
        if (attacks[0]) {
            return;
        }
        state = TutorialState.JAB;
        punchesButton.gameObject.SetActive(true);
        pointer_punchesButton.gameObject.SetActive(true);
        instructionLabel.text = " Tap button to Perform a Jab or Hook";
        instructionLabel.GetComponent<UILocalize>().key = instructionLabel.text;
        Localization.LoadAndSelect(Localization.language);
        instructionLabel.GetComponent<TypewriterEffect>().ResetToBeginning();
    }
    public void JabPerformed()
    {
        // Unlike the later handlers, this one rejects UPPER_CUT_LEFT and HOOK_LEFT instead of the
        // right-hand variants; while state is JAB the call passes.
        if (state == TutorialState.FINISHED || state == TutorialState.UPPER_CUT_LEFT || state == TutorialState.HOOK_LEFT || state == TutorialState.DOUBLE_TAP)
        {
            return;
        }
        if (attacks[0]) {
            return;
        }
        instructionLabel.text = "Great!!!";
        instructionLabel.GetComponent<UILocalize>().key = instructionLabel.text;
        Localization.LoadAndSelect(Localization.language);
        animateLabel();
        SetAllButton_Inactive();
        attacks[0] = true;
        Invoke("StartForKick", delayBetweenNextAction);
    }
    void StartForKick()
    {
        if (attacks[1]) {
            return;
        }
        // This step and every later one set state to CROSS, which none of the handlers' guards
        // reject.
        state = TutorialState.CROSS;
        kicksButton.gameObject.SetActive(true);
        pointer_kicksButton.gameObject.SetActive(true);
        instructionLabel.text = "Tap this button to Perform Kick";
        instructionLabel.GetComponent<UILocalize>().key = instructionLabel.text;
        Localization.LoadAndSelect(Localization.language);
        instructionLabel.GetComponent<TypewriterEffect>().ResetToBeginning();
    }
    void KicksPerformed()
    {
        // Every later handler uses the same guard. A state of FINISHED, UPPER_CUT_RIGHT,
        // HOOK_RIGHT or DOUBLE_TAP ignores the call, and after that the step's own flag stops
        // repeats.
        if (state == TutorialState.FINISHED || state == TutorialState.UPPER_CUT_RIGHT || state == TutorialState.HOOK_RIGHT || state == TutorialState.DOUBLE_TAP)
        {
            return;
        }
        if (attacks[1]) {
            return;
        }
        instructionLabel.text = "Great!!!";
        instructionLabel.GetComponent<UILocalize>().key = instructionLabel.text;
        Localization.LoadAndSelect(Localization.language);
        instructionLabel.GetComponent<TypewriterEffect>().ResetToBeginning();
        animateLabel();
        SetAllButton_Inactive();
        attacks[1] = true;
        Invoke("StartForCutPunches", delayBetweenNextAction);
    }

    void StartForCutPunches()
    {
        if (attacks[2]) {
            return;
        }
        state = TutorialState.CROSS;
        cutPunchesButton.gameObject.SetActive(true);
        pointer_cutPunchesButton.gameObject.SetActive(true);
        instructionLabel.text = "Tap, To Perform a Cross Punch!";
        instructionLabel.GetComponent<UILocalize>().key = instructionLabel.text;
        Localization.LoadAndSelect(Localization.language);
        instructionLabel.GetComponent<TypewriterEffect>().ResetToBeginning();
    }
    void CutPunchesPerformed()
    {
        if (state == TutorialState.FINISHED || state == TutorialState.UPPER_CUT_RIGHT || state == TutorialState.HOOK_RIGHT || state == TutorialState.DOUBLE_TAP)
        {
            return;
        }
        if (attacks[2]) {
            return;
        }
        instructionLabel.text = "Great!!!";
        instructionLabel.GetComponent<UILocalize>().key = instructionLabel.text;
        Localization.LoadAndSelect(Localization.language);
        instructionLabel.GetComponent<TypewriterEffect>().ResetToBeginning();
        animateLabel();
        SetAllButton_Inactive();
        attacks[2] = true;
        Invoke("StartForDoublePunch", delayBetweenNextAction);
    }

    void StartForDoublePunch()
    {
        if (attacks[3]) {
            return;
        }
        state = TutorialState.CROSS;
        doublePunchButton.gameObject.SetActive(true);
        pointer_doublePunchButton.gameObject.SetActive(true);
        instructionLabel.text = "Tap, To Perform Double Punch!";
        instructionLabel.GetComponent<UILocalize>().key = instructionLabel.text;
        Localization.LoadAndSelect(Localization.language);
        instructionLabel.GetComponent<TypewriterEffect>().ResetToBeginning();
    }
    void DoublePunchPerformed()
    {
        if (state == TutorialState.FINISHED || state == TutorialState.UPPER_CUT_RIGHT || state == TutorialState.HOOK_RIGHT || state == TutorialState.DOUBLE_TAP)
        {
            return;
        }
        if (attacks[3]) {
            return;
        }
        instructionLabel.text = "Great!!!";
        instructionLabel.GetComponent<UILocalize>().key = instructionLabel.text;
        Localization.LoadAndSelect(Localization.language);
        instructionLabel.GetComponent<TypewriterEffect>().ResetToBeginning();
        animateLabel();
        SetAllButton_Inactive();
        attacks[3] = true;
        Invoke("StartForCombo", delayBetweenNextAction);
    }

    void StartForCombo()
    {
        if (attacks[4]) {
            return;
        }
        state = TutorialState.CROSS;
        comboButton.gameObject.SetActive(true);
        pointer_comboButton.gameObject.SetActive(true);
        instructionLabel.text = "Tap, To Perform Combo!";
        instructionLabel.GetComponent<UILocalize>().key = instructionLabel.text;
        Localization.LoadAndSelect(Localization.language);
        instructionLabel.GetComponent<TypewriterEffect>().ResetToBeginning();
    }
    void ComboPerformed()
    {
        if (state == TutorialState.FINISHED || state == TutorialState.UPPER_CUT_RIGHT || state == TutorialState.HOOK_RIGHT || state == TutorialState.DOUBLE_TAP)
        {
            return;
        }
        if (attacks[4]) {
            return;
        }
        instructionLabel.text = "Great!!!";
        instructionLabel.GetComponent<UILocalize>().key = instructionLabel.text;
        Localization.LoadAndSelect(Localization.language);
        instructionLabel.GetComponent<TypewriterEffect>().ResetToBeginning();
        animateLabel();
        SetAllButton_Inactive();
        attacks[4] = true;
        // Combo gets a longer pause, 3 + 3 = 6 seconds, before the switch step.
        Invoke("StartForSwitch", delayBetweenNextAction+3);
    }

    void StartForSwitch()
    {
        if (attacks[5]) {
            return;
        }
        state = TutorialState.CROSS;
        switchButton.gameObject.SetActive(true);
        // Substitutes are enabled through the static ActionSwipeListener instance before the
        // switch button is offered.
        ActionSwipeListener.instance.EnableAllSubs();
        pointer_switchButton.gameObject.SetActive(true);
        instructionLabel.text = "Tap button To Substitute!";
        instructionLabel.GetComponent<UILocalize>().key = instructionLabel.text;
        Localization.LoadAndSelect(Localization.language);
        instructionLabel.GetComponent<TypewriterEffect>().ResetToBeginning();
    }

    void SwitchPerformed()
    {
        if (state == TutorialState.FINISHED || state == TutorialState.UPPER_CUT_RIGHT || state == TutorialState.HOOK_RIGHT || state == TutorialState.DOUBLE_TAP)
        {
            return;
        }
        if (attacks[5]) {
            return;
        }
        instructionLabel.text = "Great! You called to Substitute the player";
        instructionLabel.GetComponent<UILocalize>().key = instructionLabel.text;
        Localization.LoadAndSelect(Localization.language);
        instructionLabel.GetComponent<TypewriterEffect>().ResetToBeginning();
        animateLabel();
        SetAllButton_Inactive();
        attacks[5] = true;
        // Switch is the last step of the button chain; the end message follows after a fixed eight
        // seconds rather than the shared delay.
        Invoke("endOfTutorialMessage", 8);
    }

    /// <summary>
    /// Starts the weapon part. It resets shared game values, clears inTutorialAttackWithWeapon and
    /// hides the arrow, then shows the joystick and the four basic attack buttons, with no
    /// pointers.
    /// </summary>
    public void StartForWeapon()
    {
        if (attacks[6]) {
            return;
        }
        GameConstants.ResetNecessaryValues();
        state = TutorialState.CROSS;
        GameConstants.inTutorialAttackWithWeapon = false;
        arrow.gameObject.SetActive(false);
        // The joystick, hidden since Awake, is shown here so the player can move toward a weapon.
        joystick.gameObject.SetActive(true);
        punchesButton.gameObject.SetActive(true);
        kicksButton.gameObject.SetActive(true);
        cutPunchesButton.gameObject.SetActive(true);
        doublePunchButton.gameObject.SetActive(true);
        comboButton.gameObject.SetActive(false);
        switchButton.gameObject.SetActive(false);
        instructionLabel.text = "Use Joystick to Move towards any weapon to attack with";
        instructionLabel.GetComponent<UILocalize>().key = instructionLabel.text;
        Localization.LoadAndSelect(Localization.language);
        instructionLabel.GetComponent<TypewriterEffect>().ResetToBeginning();
    }

    /// <summary>
    /// Second weapon phase: it sets inTutorialAttackWithWeapon and shows the arrow while keeping
    /// the same four buttons active; StartForWeapon clears the flag and hides the arrow again.
    /// </summary>
    public void StartAttackWeapon()
    {
        if (attacks[6]) {
            return;
        }
        state = TutorialState.CROSS;
        GameConstants.inTutorialAttackWithWeapon = true;
        arrow.gameObject.SetActive(true);
        punchesButton.gameObject.SetActive(true);
        kicksButton.gameObject.SetActive(true);
        cutPunchesButton.gameObject.SetActive(true);
        doublePunchButton.gameObject.SetActive(true);
        comboButton.gameObject.SetActive(false);
        switchButton.gameObject.SetActive(false);

        instructionLabel.text = "Tap Button to attack with this Weapon";
        instructionLabel.GetComponent<UILocalize>().key = instructionLabel.text;
        Localization.LoadAndSelect(Localization.language);
        instructionLabel.GetComponent<TypewriterEffect>().ResetToBeginning();
    }

    /// <summary>
    /// Marks attacks[6] and hides the arrow. Unlike the other handlers it keeps the four attack
    /// buttons visible, and the end message follows after three seconds.
    /// </summary>
    void WeaponAttackPerformed()
    {
        if (state == TutorialState.FINISHED || state == TutorialState.UPPER_CUT_RIGHT || state == TutorialState.HOOK_RIGHT || state == TutorialState.DOUBLE_TAP)
        {
            return;
        }
        if (attacks[6]) {
            return;
        }
        instructionLabel.text = "Great!!!";
        instructionLabel.GetComponent<UILocalize>().key = instructionLabel.text;
        Localization.LoadAndSelect(Localization.language);
        instructionLabel.GetComponent<TypewriterEffect>().ResetToBeginning();
        animateLabel();
        arrow.gameObject.SetActive(false); 
        punchesButton.gameObject.SetActive(true);
        kicksButton.gameObject.SetActive(true);
        cutPunchesButton.gameObject.SetActive(true);
        doublePunchButton.gameObject.SetActive(true);
        comboButton.gameObject.SetActive(false);
        switchButton.gameObject.SetActive(false);
        attacks[6] = true;
        Invoke("endOfTutorialMessage", delayBetweenNextAction);
    }


    /// <summary>
    /// Resets shared values and clears combo state both on the ActionSwipeListener attached to this
    /// object and in GameConstants. It then shows the closing text, sets tutorialEnded and
    /// schedules the practice message nine seconds later.
    /// </summary>
    void endOfTutorialMessage()
    {
        GameConstants.ResetNecessaryValues();
        // This reads the ActionSwipeListener on this same GameObject, not the static instance used
        // in StartForSwitch, so one has to be attached here.
        gameObject.GetComponent<ActionSwipeListener>().playingCombo = false;
        GameConstants.ComboCheck = false;
        instructionLabel.text = "Thats it for NOW !!!";
        instructionLabel.GetComponent<UILocalize>().key = instructionLabel.text;
        Localization.LoadAndSelect(Localization.language);
        instructionLabel.GetComponent<TypewriterEffect>().ResetToBeginning();
        tutorialEnded = true;
        Invoke("displayPracticeMessage",delayBetweenNextAction*3);
    }

    /// <summary>
    /// Shows the practice text and the close button, hides the instruction panel six seconds later
    /// and calls closeButtonCliced itself after seven, so the tutorial closes even if the button is
    /// never tapped. With the end message at 0 s, practice appears at 9 s, the panel hides at 15 s
    /// and the tutorial closes at 16 s.
    /// </summary>
    void displayPracticeMessage()
    {
        instructionLabel.text = "Do some practice and get your hands on";
        instructionLabel.GetComponent<UILocalize>().key = instructionLabel.text;
        Localization.LoadAndSelect(Localization.language);
        instructionLabel.GetComponent<TypewriterEffect>().ResetToBeginning();
        closeButton.SetActive(true);
        Invoke("distroyInstructionPanel", delayBetweenNextAction*2);
        Invoke("closeButtonCliced", 7);
    }
    void distroyInstructionPanel()
    {
        instructionLabel.gameObject.transform.parent.gameObject.SetActive(false);    
    }
    private void animateLabel()
    {
    }

    /// <summary>
    /// Destroy takes effect only at the end of the frame, so the unlock and scene load below still
    /// run after it is called.
    /// </summary>
    public void closeButtonCliced()
    {
        Destroy(transform.root.gameObject);
        // The "Tutorial" unlock is what UserProfileData's okBtnClicked checks to choose the next
        // menu.
        GameConstants.unlockItem("Tutorial");
        ControllerScript.LoadMainMenuScene();
    }
    /// <summary>
    /// Spawns the settings menu prefab from the shared PrefabsContainer; this method neither pauses
    /// nor hides the tutorial.
    /// </summary>
    public void settingButtonCliced()
    {
        Instantiate(PrefabsContainer.instance.SettingsMenu);
    }

}
