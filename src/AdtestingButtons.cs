/*
 * Provides an on-screen test panel for the ad flow. Start finds the AdController on the object
 * tagged UI and runs the OnBecomeActive state once. The left column and the first two right
 * buttons call banner methods or ShowAd directly, skipping ChangeState's ads-off, delay and
 * counter checks. The remaining right buttons set a state and call ChangeState, so they go through
 * every gate.
 */
using UnityEngine;

public class AdtestingButtons : MonoBehaviour
{

    AdController adcontrol;
    // Use this for initialization
    void Start()
    {
        // Requires the AdController to be on a GameObject tagged UI already present when this
        // Start runs.
        adcontrol = GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>();
        AdConstants.currentState = AdConstants.States.OnBecomeActive;
        // With onBecomeActive "0" from the defaults, this passes the gates but shows nothing.
        adcontrol.ChangeState();
    }

    public void OnGUI()
    {


        GUIStyle titleStyle = new GUIStyle();
        titleStyle.alignment = TextAnchor.LowerRight;
        titleStyle.fontSize = (int)(Screen.height * .06);

        titleStyle.normal.textColor = new Color(0, 0, 0.5f, 1);

        // Scales with screen width: a 1080-wide screen gives (int)37.8 = 37.
        GUI.skin.button.fontSize = (int)(.035f * Screen.width);



        // Buttons are 35% of the width and 15% of the height; the left column starts at 10% of the
        // width.
        float width = (float)(.35 * Screen.width);
        float height = (float)(.15 * Screen.height);
        float left = (float)(.10 * Screen.width);

        // The right column starts at 55% of the width, leaving 10% between the two 35%-wide
        // columns.
        float RIGHT = (float)(.55 * Screen.width);

        Rect one = new Rect(left, (float).05 * Screen.height, width, height);
        if (GUI.Button(one, "Show\nBanner"))
        {
            adcontrol.ShowBannerAd();
        }


        Rect oneTwo = new Rect(left, (float).225 * Screen.height, width, height);
        if (GUI.Button(oneTwo, "Hide\nBanner"))
        {
            adcontrol.HideBannerAd();
        }


        Rect two = new Rect(left, (float).40 * Screen.height, width, height);
        if (GUI.Button(two, "Show\nVideo"))
        {
            AdConstants.currentState = AdConstants.States.OnGameOver;
            // Calls ShowAd directly, so the ad shows even when ads are turned off or the delay has
            // not passed.
            adcontrol.ShowAd(2);
        }


        Rect three = new Rect(left, (float)(.575 * Screen.height), width, height);
        if (GUI.Button(three, "Show\nAdmob Interstitial"))
        {
            AdConstants.currentState = AdConstants.States.OnGameOver;
            adcontrol.ShowAd(1);
        }
        Rect four = new Rect(left, (float)(.75 * Screen.height), width, height);
        if (GUI.Button(four, "Show\nUnity Video"))
        {
            AdConstants.currentState = AdConstants.States.OnGameOver;
            adcontrol.ShowAd(3);
        }

        Rect fiveLeft = new Rect(RIGHT, (float).05 * Screen.height, width, height);
        if (GUI.Button(fiveLeft, "Show\nUnity Reward"))
        {
            AdConstants.currentState = AdConstants.States.OnGameOver;
            adcontrol.ShowAd(9);
        }
        Rect sixLeft = new Rect(RIGHT, (float).225 * Screen.height, width, height);
        if (GUI.Button(sixLeft, "Show\nAdmob Reward"))
        {
            AdConstants.currentState = AdConstants.States.OnGameOver;
            adcontrol.ShowAd(12);
        }

        Rect eightRight = new Rect(RIGHT, .40f * Screen.height, width, height / 2);
        // Half-height buttons stacked every 10% of the screen height from 40%, each going through
        // the full ChangeState gating.
        if (GUI.Button(eightRight, "MainMenu"))
        {
            AdConstants.currentState = AdConstants.States.OnMainMenu;
            adcontrol.ChangeState();
        }
        Rect nineRight = new Rect(RIGHT, .50f * Screen.height, width, height / 2);
        if (GUI.Button(nineRight, "PauseMenu"))
        {
            AdConstants.currentState = AdConstants.States.OnPause;
            adcontrol.ChangeState();
        }
        Rect tenRight = new Rect(RIGHT, .60f * Screen.height, width, height / 2);
        if (GUI.Button(tenRight, "GameOver"))
        {
            AdConstants.currentState = AdConstants.States.OnGameOver;
            adcontrol.ChangeState();
        }
        Rect elevenRight = new Rect(RIGHT, .70f * Screen.height, width, height / 2);
        if (GUI.Button(elevenRight, "Rewarded"))
        {
            AdConstants.currentState = AdConstants.States.OnRewarded;
            adcontrol.ChangeState();
        }

    }
}
