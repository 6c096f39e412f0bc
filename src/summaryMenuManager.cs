/*
 * Runs the end-of-match summary. Start fills team names, flags and goals from ControllerScript and
 * GameStatsScript, pops in the background, and keeps the content hidden until showContent runs two
 * seconds later with a rate-us prompt. The ad controller on the UI-tagged root is moved to
 * OnGameOver at start, and Update fills adProgressBar at 1.5 per second and requests that state
 * again when the bar reaches 1. Continue either resumes from half time or loads the quick or
 * tournament match-end menu, depending on mode.
 */
using UnityEngine;

public class SummaryMenuManager : MonoBehaviour
{
    public UILabel title;
    public UILabel name_team1;
    public UILabel name_team2;
    public UILabel goals_team1;
    public UILabel goals_team2;
    public UISprite flag_team1;
    public UISprite flag_team2;

    public GameObject content;
    public GameObject background;

    public UISlider adProgressBar;
    bool showAd;
    bool isHalfTime;
    void Awakes()
    {
        content.SetActive(false);
        adProgressBar.value = 0f;
        title.text = "SUMMARY";

    }


    void showGameOverAd()
    {
        GameObject uiRoot = GameObject.FindGameObjectWithTag("UI");
        if (uiRoot != null)
        {
            AdConstants.currentState = AdConstants.States.OnGameOver;
            uiRoot.GetComponent<AdController>().ChangeState();
        }
        Debug.Log("show Ad Now");
        showAd = false;
    }

    // Update is called once per frame
    void Update()
    {
        // At 1.5 per second a bar starting from 0 fills in about 0.67 s.
        if (!showAd)
            if (adProgressBar.value < 1f)
            {
                adProgressBar.value = adProgressBar.value + Time.deltaTime * 1.5f;
                if (adProgressBar.value >= 1f) 
                {
                    showAd = true;
                }
        }
        // showGameOverAd clears showAd, and a full bar skips the fill branch, so the ad request
        // fires once per fill.
        if (showAd)
        {
            showGameOverAd();
        }
    }
    // Use this for initialization
    void Start()
    {
        updateData();

        iTween.ScaleFrom(background, iTween.Hash("x", 0, "y", 0, "z", 0, "Time", 1, "EaseType", "easeOutBounce"));
        // Invoke finds showContent by its string name, so renaming the method means changing this
        // string too.
        Invoke("showContent", 2.0f);
        Debug.Log("////////////////////////////////////////////Name" + gameObject.name);
        content.SetActive(false);
        title.text = "SUMMARY";
        GameObject uiRoot = GameObject.FindGameObjectWithTag("UI");
        if (uiRoot != null)
        {
            AdConstants.currentState = AdConstants.States.OnGameOver;
            uiRoot.GetComponent<AdController>().ChangeState();
        }
    }
    void updateData()
    {
        name_team1.text = ControllerScript.getTeamNameInt(ControllerScript.team1);
        name_team2.text = ControllerScript.getTeamNameInt(ControllerScript.team2);
        flag_team1.spriteName = ControllerScript.getTeamNameInt(ControllerScript.team1);
        flag_team2.spriteName = ControllerScript.getTeamNameInt(ControllerScript.team2);
        goals_team1.text = "" + GameStatsScript.ownTeamGoals;
        goals_team2.text = "" + GameStatsScript.otherTeamGoals;
    }

    void showContent()
    {
        content.SetActive(true);
        ControllerScript.displayRateUsDialog();
    }

    public void continueButtonClicked()
    {
        if (isHalfTime)
        {
            // Half time restores normal speed and only closes the summary.
            Time.timeScale = 1f;
            Destroy(gameObject.transform.root.gameObject);
        }
        else
        {
            // Tournament mode gets its own end menu; every other mode uses the quick one.
            if (GameConstants.mode != GameConstants.GameMode.TOURNAMENT)
            {
                Instantiate(Resources.Load("SubMenus/MatchEndMenu_Quick"));
            }
            else if (GameConstants.mode == GameConstants.GameMode.TOURNAMENT)
            {
                Instantiate(Resources.Load("SubMenus/MatchEndMenu_Tournament"));
            }
            Destroy(gameObject.transform.root.gameObject);
        }
    }
}
