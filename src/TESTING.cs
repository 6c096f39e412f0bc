/*
 * Test panel whose public methods are meant for UI buttons and drive the AdController on the
 * object tagged UI. Most ad buttons first set AdConstants.currentState and then call ShowAd with a
 * numeric code. The state buttons set the state and then call ChangeState instead. Other methods
 * step through scenes by build index, show or hide the two kinds of banner, and count finished
 * levels in a private counter.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.Purchasing;

public class TESTING : MonoBehaviour {



    public Text logs;
    /// <summary>
    /// Level counter that starts at 1 and goes up by one each time sendLevelAnalyticsOnEnd runs.
    /// </summary>
    int analyticsLevel = 1;
    
    //loads next scene
    public void nextScene()
    {
        // Works only if a scene exists at the next build index; from the last scene in the build
        // list there is no index to load.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }
    //loads previous scene
    public void backScene()
    {
        // Works only when the active scene is not the first in the build list, since build index 0
        // would ask for index -1.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex - 1);
    }
    //loads banner on every scene
    void OnEnable()
    {
        // Runs each time the panel is enabled, so every scene that holds it asks for the other
        // banner again; the UI-tagged object must already exist by then.
        GameObject tempObject = GameObject.FindGameObjectWithTag("UI");
        AdController ad = tempObject.GetComponent<AdController>();
        ad.LoadOtherBannerAd();
    }

#region ironsource

    //shows ironsource Static Ad
    public void ironSourceStaticAd()
    {

        // The state is set before ShowAd, so the game-over context is already in place when the
        // controller handles the request.
        AdConstants.currentState = AdConstants.States.OnGameOver;

        GameObject tempObject = GameObject.FindGameObjectWithTag("UI");
        AdController ad = tempObject.GetComponent<AdController>();
        ad.ShowAd(1);
    }


    //shows ironsource rewarded Ad
    public void IronSourceRewardedAd()
    {

        AdConstants.currentState = AdConstants.States.OnRewarded;

        GameObject tempObject = GameObject.FindGameObjectWithTag("UI");
        AdController ad = tempObject.GetComponent<AdController>();
        ad.ShowAd(10);

    }

    //loads ironsource moregames
    public void MoreGames()
    {
        // Requests no ad code; it hands the more-games state to ChangeState instead.
        AdConstants.currentState = AdConstants.States.OnMoreGames;

        GameObject tempObject = GameObject.FindGameObjectWithTag("UI");
        AdController ad = tempObject.GetComponent<AdController>();
        ad.ChangeState();
    }

#endregion

#region Facebook    

    public void FacebookVideo()
    {

    }

    public void FacebookInterstitial()
    {

        AdConstants.currentState = AdConstants.States.OnMainMenu;
        
        GameObject tempObject = GameObject.FindGameObjectWithTag("UI");
        AdController ad = tempObject.GetComponent<AdController>();
        ad.ShowAd(4);
    }

    public void FacebookRewardedAd()
    {

        AdConstants.currentState = AdConstants.States.OnMainMenu;

        GameObject tempObject = GameObject.FindGameObjectWithTag("UI");
        AdController ad = tempObject.GetComponent<AdController>();
        ad.ShowAd(1);
    }
#endregion

#region CrossPromotion
    public void CrossPromotionAd()
    {

        AdConstants.currentState = AdConstants.States.OnMainMenu;

        GameObject tempObject = GameObject.FindGameObjectWithTag("UI");
        AdController ad = tempObject.GetComponent<AdController>();
        ad.ShowAd(50);
    }
#endregion

#region ShowAndHideManualBanner     
    /// <summary>
    /// These two control the non-AdMob banner; the AdMob banner has its own show and hide
    /// controller methods just below.
    /// </summary>
    public void OtherBannerShow()
    {
        GameObject tempObject = GameObject.FindGameObjectWithTag("UI");
        AdController ad = tempObject.GetComponent<AdController>();
        ad.ShowOtherBannerAd();
    }

    public void OtherBannerHide()
    {
        GameObject tempObject = GameObject.FindGameObjectWithTag("UI");
        AdController ad = tempObject.GetComponent<AdController>();
        ad.HideOtherBannerAd();

    }

    public void AdmobBannerShow()
    {
        GameObject tempObject = GameObject.FindGameObjectWithTag("UI");
        AdController ad = tempObject.GetComponent<AdController>();
        ad.ShowBannerAd();
    }

    public void AdmobBannerHide()
    {

        GameObject tempObject = GameObject.FindGameObjectWithTag("UI");
        AdController ad = tempObject.GetComponent<AdController>();
        ad.HideBannerAd();

    }
#endregion

#region Unity   

    public void UnityVideo()
    {
        AdConstants.currentState = AdConstants.States.OnGameOver;

        GameObject tempObject = GameObject.FindGameObjectWithTag("UI");
        AdController ad = tempObject.GetComponent<AdController>();
        ad.ShowAd(6);
    }

    public void UnityRewardedAd()
    {

        AdConstants.currentState = AdConstants.States.OnGameOver;

        GameObject tempObject = GameObject.FindGameObjectWithTag("UI");
        AdController ad = tempObject.GetComponent<AdController>();
        ad.ShowAd(9);
    }
#endregion

#region Chartboost
    public void ChartboostRewardedAd()
    {

        AdConstants.currentState = AdConstants.States.OnRewarded;
        GameObject tempObject = GameObject.FindGameObjectWithTag("UI");
        AdController ad = tempObject.GetComponent<AdController>();
        ad.ShowAd(8);
    }
    public void ChartboostVideoAd()
    {
        // Unlike the other ad buttons this sets no state, so ShowAd runs with whatever state the
        // last call left behind.
        GameObject tempObject = GameObject.FindGameObjectWithTag("UI");
        AdController ad = tempObject.GetComponent<AdController>();
        ad.ShowAd(7);
    }

    //shows chartboost static Ad
    public void ChartboostStatic()
    {
        //to avoid the clash between force ad with ad popping after pause menu show later with chapltboost(chartboost show this type of ad after app become active first time)
        AdConstants.currentState = AdConstants.States.OnBecomeActive;

        GameObject tempObject = GameObject.FindGameObjectWithTag("UI");
        AdController ad = tempObject.GetComponent<AdController>();
        ad.ShowAd(3);
    }

#endregion

#region Manuals    
    // used if u want to show ad or something when gameover is called
    public void OnGameOverState()
    {
        // The manual buttons pass no ad code; they only switch the state and call ChangeState, so
        // the controller acts on that state alone.
        AdConstants.currentState = AdConstants.States.OnGameOver;

        GameObject tempObject = GameObject.FindGameObjectWithTag("UI");
        AdController ad = tempObject.GetComponent<AdController>();
        ad.ChangeState();
    }
    // used if u want to show ad or something when pause is called
    public void OnPauseState()
    {
        AdConstants.currentState = AdConstants.States.OnPause;
        GameObject tempObject = GameObject.FindGameObjectWithTag("UI");
        AdController ad = tempObject.GetComponent<AdController>();
        ad.ChangeState();
    }
    //  used if u want to show ad or something when OnRewarded is called
    public void OnRewardedState()
    {
        AdConstants.currentState = AdConstants.States.OnRewarded;
        GameObject tempObject = GameObject.FindGameObjectWithTag("UI");
        AdController ad = tempObject.GetComponent<AdController>();
        ad.ChangeState();
    }
#endregion

#region Admob    
    public void AdmobStatic()
    {
        AdConstants.currentState = AdConstants.States.OnMainMenu;

        GameObject tempObject = GameObject.FindGameObjectWithTag("UI");
        AdController ad = tempObject.GetComponent<AdController>();
        ad.ShowAd(2);
    }
    public void AdmobVideo()
    {
        AdConstants.currentState = AdConstants.States.OnGameOver;

        GameObject tempObject = GameObject.FindGameObjectWithTag("UI");
        AdController ad = tempObject.GetComponent<AdController>();
        ad.ShowAd(5);
    }
    public void AdmobRewarded()
    {

        AdConstants.currentState = AdConstants.States.OnRewarded;

        GameObject tempObject = GameObject.FindGameObjectWithTag("UI");
        AdController ad = tempObject.GetComponent<AdController>();
        ad.ShowAd(12);
    }
#endregion

#region Analytics    

public void sendLevelAnalyticsOnStart()
{
    
}

	public void sendLevelAnalyticsOnEnd()
	{
	    // Each end-of-level call adds one, so after three finished levels the counter reads 4.
	    addLevel();
	}

	//Increases level after every stage
	void addLevel()
	{
		analyticsLevel++;
	}
#endregion
    #region inappPurchases
public void inAppPurchaseForRemoveAds()
    {
        
    }
    //call this method after succusfull inApp purchase
    void removeAds()
    {
        Debug.Log("remove Ads");
        // Only logs and passes on; AdConstants.disableAds does the actual switching off.
        AdConstants.disableAds();
    }
    #endregion
    public void OnMainMenuState()
    {
        GameObject temp = GameObject.FindGameObjectWithTag("UI");
        // Checks for the UI object first, so in a scene without one the call does nothing rather
        // than throwing.
        if (temp != null)
        {
            AdConstants.currentState = AdConstants.States.OnMainMenu;
            AdController ad = temp.GetComponent<AdController>();
            ad.ChangeState();
        }
    }
	//Gets called Half summary is called
	public void HalfSummaryState()
	{
        GameObject temp = GameObject.FindGameObjectWithTag("UI");
        if (temp != null)
        {
            // Uses the same guard as OnMainMenuState, here for the half-summary state.
            AdConstants.currentState = AdConstants.States.OnHalfSummaryMenu;

            AdController ad = temp.GetComponent<AdController>();
            ad.ChangeState();
        }
    }

	void Updater()
	{
		
	}
}
