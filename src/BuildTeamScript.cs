/*
 * Runs the intro screen. Start shows the manager's greeting and hides the build button, and each
 * hidemanager call then moves one step, first to a second advice line and then to showing the
 * build button. Building starts a self-restarting coroutine that fills the progress bar in random
 * steps while player sprites cycle. Once the bar is full, hidemanager opens the line-up menu,
 * shows the header again and destroys this screen.
 */
using UnityEngine;
using System.Collections;

public class BuildTeamScript : MonoBehaviour {

    public UISlider buildProgressBar;
    /// <summary>
    /// Counts hidemanager steps: Start sets it to 1, the first call raises it to 2, and later calls
    /// show the build button.
    /// </summary>
    private int check;
    public GameObject TeamManager;
    public GameObject buildButton;
    public GameObject header;
    public GameObject bg;
    public GameObject dialogBox;
    public UILabel status;
    public UILabel advice;
    public UISprite player;
    /// <summary>
    /// Suffix of the next player sprite name; starting at 1 gives w_1, then w_2, and so on.
    /// </summary>
    float spriteNumber = 1;
	
    void Start()
    {
        BackgroundMusicController.instance.play();
        buildButton.SetActive(false);
        if(GameObject.FindGameObjectWithTag("Header")!=null)
        {
            header = GameObject.FindGameObjectWithTag("Header").transform.root.gameObject;
            header.SetActive(false);
        }
        buildProgressBar.gameObject.SetActive(false);
        status.text = "hiring team manager";
        check++;
        advice.text = "Hi, Welcome to Super Tag Team Wrestling Competition. " +
                      "I am your new team Manager and hope a good time with our team.";
    }

    void managerAdvices()
    {
        advice.text = "Lets build our team";
    }


    void Update () {
	
	}

    public void buildTeamButtonCLicked()
    {
        Invoke("changePlayer", 0.01f);
        buildProgressBar.gameObject.SetActive(true);
        buildButton.SetActive(false);
        TeamManager.SetActive(false);
        StartCoroutine(loadingProgress());

        BackgroundMusicController.instance.playButtonClickSound();
    }

    IEnumerator loadingProgress()
    {
        // A new increment is drawn on each pass, so with steps of 0.001 to 0.04 every 0.2 s the
        // bar needs at least 25 passes, about 5 s, to fill.
        float randomIncrement = Random.Range(0.001f, 0.04f);
        yield return new WaitForSeconds(0.2f);
        if(buildProgressBar.value >= 1)
        {
            onSuccessfulTeamBuild();
        }
        else
        {
            if(buildProgressBar.value >=0 && buildProgressBar.value<0.4f)
            {
                status.text = "hiring team manager";
            }
            else if (buildProgressBar.value >= 0.4f && buildProgressBar.value <= 0.75f)
            {
                status.text = "building a team";
            }
            else
            {
                status.text = "finalizing team";
            }


           buildProgressBar.value += randomIncrement;
           // Each pass starts a fresh coroutine instead of looping, and the chain ends only once
           // the value reaches 1.
           StartCoroutine(loadingProgress());
        }
    }

    void onSuccessfulTeamBuild()
    {
        advice.text = "Congratulations, team builded successfully. lets choose a line-up and play tutorial";
        TeamManager.SetActive(true);
        bg.SetActive(true);
        buildProgressBar.gameObject.SetActive(false);
        CancelInvoke("changePlayer");
    }

    public void hidemanager() {

        BackgroundMusicController.instance.playButtonClickSound();
        if (buildProgressBar.value >= 1)
        {
            ManagerConstants.managerAdvice = "You can change players to build stronger team";
            Instantiate(PrefabsContainer.instance.PlayerLineUpMenu);
            header.SetActive(true);
            Destroy(transform.root.gameObject);
        }
        else if (check == 1)
        {
            managerAdvices();
            check++;
        }
        else if (check > 1)
        {
            bg.SetActive(false);
            buildButton.SetActive(true);
        }
    }

    void changePlayer()
    {
        player.spriteName = "w_"+spriteNumber;
        spriteNumber++;
        // Re-schedules itself every 2 s until the team is built.
        Invoke("changePlayer", 2f);
    }

}
