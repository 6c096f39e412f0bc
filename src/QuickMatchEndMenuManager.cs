/*
 * End-of-match result screen. Awake hides the HUD. Start shows a banner ad when AdConstants allows
 * and records the finished match. A win is also recorded and credits CoinsEarnQuickMatchWin, plus
 * the CashScript bonus in daily-challenge mode; a loss credits nothing. All coins are credited in
 * Start, before any button is pressed. Resume and End Match report a clash result first, then go
 * to the main menu; Restart reloads gameplay without reporting. OnDestroy hides the banner and
 * drops the alert-dialog subscription.
 */
using UnityEngine;


public class QuickMatchEndMenuManager : MonoBehaviour {

    public UILabel coinLabel;
    public UILabel winBonusLabel, bonusLabel;
    public UITexture replayThumbnail;
    Texture2D everyplayTexture;
    public GameObject replayButton,bonusWidget;
    void Awake()
    {
        //Hide HUD Before Match End
        if (GameObject.FindGameObjectWithTag("HUD") != null)
        {
            // FindGameObjectWithTag returns only active objects, so once the HUD is hidden here,
            // later searches will not find it.
            GameObject.FindGameObjectWithTag("HUD").SetActive(false);
        }
    }

    /// <summary>
    /// Only in clash mode does the match outcome reach ClashConstants; other modes pass through
    /// unchanged.
    /// </summary>
    void checkMoneyIntheBankMode(){
		if (GameConstants.mode == GameConstants.GameMode.CLASHMODE) {
			if (GameConstants.winner == GameConstants.Winner.PLAYER) {
				ClashConstants.winClashMatch ();
			} else {
				ClashConstants.looseClashMatch ();
			}
		}
	}

    void Start()
	{
        GameObject controller = GameObject.FindGameObjectWithTag("UI");
        if (AdConstants.shouldDisplayAds())
        {
            controller.GetComponent<AdController>().ShowBannerAd();

        }

        GameConstants.recordAMatchComplete ();
		if (GameConstants.winner == GameConstants.Winner.PLAYER) {
			ManagerConstants.winner = ManagerConstants.Winner.PLAYER;
			winBonusLabel.text = "reward";

			GameConstants.recordAMatchWon();
			GameConstants.updateCoins(GameConstants.getCoins()+GameConstants.CoinsEarnQuickMatchWin);
			coinLabel.gameObject.GetComponent<NGUICountingLabelScript>().endingValue = GameConstants.CoinsEarnQuickMatchWin;
			coinLabel.text = GameConstants.CoinsEarnQuickMatchWin.ToString();
			if (GameConstants.mode == GameConstants.GameMode.DAILY_CHALLENGE)
			{
				bonusLabel.text = "" + CashScript.instance.cashValue;
				GameConstants.updateCoins(GameConstants.getCoins() + CashScript.instance.cashValue);
			}
			else
			{
				bonusWidget.SetActive(false);
			}
		} else {
			coinLabel.gameObject.GetComponent<NGUICountingLabelScript>().endingValue = 0;
			ManagerConstants.winner = ManagerConstants.Winner.AI;
			coinLabel.text = "0";
			winBonusLabel.text = ("match loss");
			if (GameConstants.mode == GameConstants.GameMode.DAILY_CHALLENGE)
			{
                // On a loss the bonus is zeroed first, so the add below credits nothing and the
                // label shows 0.
                CashScript.instance.cashValue = 0;
                bonusLabel.text = "" + CashScript.instance.cashValue;
                GameConstants.updateCoins(GameConstants.getCoins() + CashScript.instance.cashValue);
            }
			else
			{
				bonusWidget.SetActive(false);
			}
		}
        ControllerScript.displayRateUsDialog();
	}

    public void ResumeButtonClicked(){
        MenuManager.state = MenuManager.MenuState.LINEUP_MENU;
		checkMoneyIntheBankMode ();
		ControllerScript.LoadMainMenuScene ();

        Destroy (transform.root.gameObject);
	}

	public void EndMatchButtonClicked(){
		checkMoneyIntheBankMode ();
		QuitMatch ();
	}

    public void RestartButtonClicked()
    {
        
        ControllerScript.LoadGamePlayScene();
    }

    public void MoreGamesButtonCLicked()
    {
        GameObject controller = GameObject.FindGameObjectWithTag("UI");
        if (controller != null)
        {
            AdConstants.currentState = AdConstants.States.OnMoreGames;
            controller.GetComponent<AdController>().ChangeState();
        }
    }





    void QuitMatch()
    {
        MenuManager.state = MenuManager.MenuState.LINEUP_MENU;
        ControllerScript.LoadMainMenuScene();

        Destroy(transform.root.gameObject);
    }

    void AlertDialogConfirmButtonClicked()
    {
        Debug.Log("onclick Event recieved in button listener");
        QuitMatch();
    }

    void OnDestroy()
    {
        Debug.Log("Removed From Listener");
        if (GameObject.FindGameObjectWithTag("UI"))
        {
            GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().HideBannerAd();
        }
        // Removing a handler that was never added has no effect on a C# event, so this runs the
        // same whether or not a subscription was made.
        AlertDialogManager.AlertDialogConfirmButtonClicked -= AlertDialogConfirmButtonClicked;

	}

    public void showRecording(){
        GameConstants.showRecording ();
	}

    public void Watch_Video()
    {
        GameConstants.rewardCurrentState = GameConstants.AdRewardStates.MatchEnd;
        GameObject controller = GameObject.FindGameObjectWithTag("UI");
        if (controller != null)
        {
            AdConstants.currentState = AdConstants.States.OnRewarded;
            controller.GetComponent<AdController>().ChangeState();
        }
    }
    

}
