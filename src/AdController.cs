/*
 * Decides whether and which ad to show when the game reports a state change. A caller sets
 * AdConstants.currentState and calls ChangeState. ChangeState checks availability, the ads-off
 * flag and the time delay, then applies the per-state every-Nth counter. It passes that state's
 * code string to DecideandCallAd, which maps each code through ShowAd to AdMob or Unity Ads calls.
 * Reward and no-reward outcomes go out through two static events whose handlers are attached in
 * Awake. The listener components are fetched in Start, so ads can only be served after Start.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GoogleMobileAds;
using UnityEngine.Advertisements;
public class AdController : MonoBehaviour
{
    
    /// <summary>
    /// Set on every resume in OnApplicationPause; until then it holds the default DateTime, which
    /// is earlier than any DateTime.Now, so the delay check passes.
    /// </summary>
    System.DateTime oldDate;


    //App state calls
    [HideInInspector]
    public UnityAdListener unityAds;

    [HideInInspector]
    public AdmobAdListener admobAds;

    private void Awake()
    {
        // The events below are static, so the handlers added here stay registered as long as the
        // app runs, whichever scene is loaded.
        DontDestroyOnLoad(this);
        gaveRewardMethod += GameConstants.PayRewardedVideo;
        noRewardedVideoMethod += () => Instantiate(Resources.Load("SubMenus/NoAdsAvailable"));
        GameObject notification = Instantiate(Resources.Load("PushNotification")) as GameObject;
        notification.transform.parent = this.transform;
    }
    // Use this for initialization
    void Start()
    {
        // Both listeners must sit on this same GameObject; ShowAd and isRewardedVideoAvailable use
        // them without null checks.
        unityAds = GetComponent<UnityAdListener>();
        admobAds = GetComponent<AdmobAdListener>();
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

    }
    IEnumerator Hold ()
    {
        yield return new WaitForSeconds(2f);
    }

    public GameObject bannerType;
    public GameObject exitPanel;

    public delegate void noRewardedVideo();

    public delegate void rewardedVideoWatched();

    public static event rewardedVideoWatched gaveRewardMethod;
    public static event noRewardedVideo noRewardedVideoMethod;
    /// <summary>
    /// Invoked by AdmobAdListener after a completed rewarded view; sawRewardedAd is reset only
    /// after the handlers have run.
    /// </summary>
    public void GaveReward()
    {
        if (gaveRewardMethod != null)
            gaveRewardMethod();
        AdConstants.sawRewardedAd = false;

    }

    /// <summary>
    /// Gate order: rewarded availability (or the ads-off flag for other states), then the time
    /// delay, then the per-state counter, then the code sequence. OnMoreGames skips the first check
    /// and the delay. OnRewarded skips the ads-off flag and the delay, so disabling ads does not
    /// block rewarded videos or more-games links.
    /// </summary>
    public void ChangeState()
    {
        if (AdConstants.currentState == AdConstants.States.OnRewarded)
        {
            if (!isRewardedVideoAvailable())
            {
                NoRewardedAdAvailable();
                return;
            }
            
        }

        else if (AdConstants.currentState != AdConstants.States.OnMoreGames)
        {
            
            if (!AdConstants.shouldDisplayAds())
            {
                return;
            }
        }

        // Set before the delay check, so a blocked call leaves it true until a later AdMob show
        // clears it.
        AdConstants.showAd = true;
        // Game over and half summary clear adAfterPlay here, so only the time delay can block
        // them. Other states stay blocked while adAfterPlay is 1.
        if (AdConstants.currentState == AdConstants.States.OnHalfSummaryMenu || AdConstants.currentState == AdConstants.States.OnGameOver)
        {
            AdConstants.adAfterPlay = 0;
        }
        
         if (AdConstants.currentState == AdConstants.States.OnRewarded || AdConstants.currentState == AdConstants.States.OnMoreGames)
        {

        }
        else if (DateTime.Now >= oldDate.AddSeconds(AdConstants.timeToDelayAds) && AdConstants.adAfterPlay == 0)
        {

        }
        else
        {
            // Example: timeToDelayAds 5, app resumed at T, OnMainMenu at T+3 stops here; at T+6 it
            // passes if adAfterPlay is 0.
            if (AdConstants.adAfterPlay == 1)
            {
                Debug.Log("ad after play called");
            }
            else
            {
                Debug.Log("ad not served due to time delay");
            }
            return;
        }

        switch (AdConstants.currentState)
        {
            // The cycle of ads in this order

            case AdConstants.States.OnGameOver:
                // Example with gameovercount 3: the local counter goes 0, 1, 2, 3, 4, 5, 6, so ads
                // are tried on the 1st, 4th and 7th game over.
                if (AdConstants.gameovercount > 0)
                {
                    if ((++AdConstants.gameovercount_local) % AdConstants.gameovercount == 0)
                    {
                        DecideAd(AdConstants.onGameoverValues);
                    }
                }
                break;

            case AdConstants.States.OnHalfSummaryMenu:
                DecideAd(AdConstants.onHalfSummaryMenuValues);
                break;
            case AdConstants.States.OnPause:
                if (AdConstants.pausemenucount > 0)
                {
                    if ((++AdConstants.pausemenucount_local) % AdConstants.pausemenucount == 0)
                    {
                        DecideAd(AdConstants.onPauseValues);
                    }
                }
                break;
            case AdConstants.States.OnPlaying:
                if (AdConstants.onplayingcount > 0)
                {
                    if ((++AdConstants.onplayingcount_local) % AdConstants.onplayingcount == 0)
                    {
                        DecideAd(AdConstants.onPlayingValues);
                    }
                }
                break;

            case AdConstants.States.OnMainMenu:
                if (AdConstants.mainmenucount > 0)
                {
                    if ((++AdConstants.mainmenucount_local) % AdConstants.mainmenucount == 0)
                    {
                        DecideAd(AdConstants.onMainMenuValues);
                    }
                }
                break;
            case AdConstants.States.OnBecomeActive:
                if (AdConstants.onbecomeactivecount > 0)
                {
                    if ((++AdConstants.onbecomeactivecount_local) % AdConstants.onbecomeactivecount == 0)
                    {
                        DecideAd(AdConstants.onBecomeActiveValues);
                    }
                }
                break;
            case AdConstants.States.OnRewarded:
                // Marks the sequence as rewarded so code 20 in ShowAd can report that no reward ad
                // was available.
                AdConstants.isRewardedAd = true;
                DecideAd(AdConstants.onRewardedValues);
                break;
            case AdConstants.States.OnMoreGames:
                MoreGames();
                break;

        }
    }

    void DecideAd(string value)
    {
        DecideandCallAd(value);
    }
    public void MoreGames()
    {
        ShowMoreGames();
    }


    public void RequestBannerAd()
    {
        admobAds.RequestBannerAd();
    }

    public void ShowBannerAd()
    {
        if (AdConstants.shouldDisplayAds() && AdConstants.shouldBannerShowInMatch==1)
        {
            admobAds.ShowBannerAd();
        }
    }
    public void HideBannerAd()
    {
        admobAds.HideBannerAd();
    }
    public void LoadOtherBannerAd()
    {
    }

    public void ShowOtherBannerAd()
    {
    }

    public void HideOtherBannerAd()
    {
    }
    public void showNativeBannerAd()
    {
        
    }

    public void hideNativeBannerAd()
    {
        
    }
    public void ShowMoreGames()
    {

        switch (AdConstants.moreGamesPreferenceItem)
        {
            case 0:
                {
                    break;
                }
            case 1:
                {
                    Application.OpenURL(AdConstants.developerAccountLink);
                    break;
                }
            case 2:
                {
                    Application.OpenURL(AdConstants.promotedGameLink);
                    break;
                }
        }
    }
    
    public void DecideandCallAd(string value)
    {
        
        // Each '+'-separated part must parse as an int, or Int32.Parse throws; an empty string
        // yields one empty part and throws too.
        string[] DecidedValue = value.Split('+');
        // Stops as soon as showAd turns false, which the AdMob show methods and code 20 do.
        // Example: "1+2+3+21" with a loaded static interstitial shows only code 1.
        for (int i=0;AdConstants.showAd && i<DecidedValue.Length ; i++)
        {
                ShowAd(Int32.Parse(DecidedValue[i]));
        }
    }


    /// <summary>
    /// Codes without a case, such as 8 and 10, fall through and do nothing.
    /// </summary>
    public void ShowAd(int value)
    {
        Debug.Log("ad Case " + value);
        switch (value)
        {
           
            case 0:
                {
                    //nothing
                    break;
                }
            case 1:
                {
                    admobAds.ShowStaticAd();
                    break;
                }
            case 2:
                {
                    admobAds.ShowVideoAd();
                    break;
                }
            case 3:
                {
                    unityAds.ShowVideoAd();
                    break;
                }

            case 9:
                {
                    unityAds.ShowRewardedVideoAd();
                    break;
                }
            case 12:
                {
                    admobAds.ShowRewardedAd();
                    break;
                }
            case 20:
                {
                    // Reached only if earlier codes in the rewarded string cleared neither flag;
                    // it ends the loop and raises the no-reward event.
                    if (AdConstants.isRewardedAd)
                    {
                        AdConstants.isRewardedAd = false;
                        AdConstants.showAd = false;
                        NoRewardedAdAvailable();

                    }
                    break;
                }
            case 21:
                {
                    break;
                }
            case 50:
                {

                 
                    break;
                }
        }
    }
    /// <summary>
    /// With no network it returns false without asking either SDK; otherwise a ready Unity rewarded
    /// placement or a loaded AdMob rewarded video is enough.
    /// </summary>
    public bool isRewardedVideoAvailable()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            return false;
        }
        if (Advertisement.IsReady(AdConstants.unityRewardedVideoID) || admobAds.rewardBasedVideo.IsLoaded())
            return true;

        return false;
    }
    WWW www;
    IEnumerator checkInternetFile(System.Action<bool> action)
    {
        www = new WWW("https://www.google.com");
        yield return www;
        if (www.error != null)
        {
            action(false);
        }
        else
        {
            action(true);
        }
    }

    public void NoRewardedAdAvailable()
    {
        // Handlers added in Awake instantiate the NoAdsAvailable prefab from Resources.
        if (noRewardedVideoMethod != null)
            noRewardedVideoMethod();

    }

    private void OnApplicationPause(bool pauseStatus)
    {
        // Only a resume (pauseStatus false) restarts the delay window used by ChangeState.
        if (!pauseStatus)
        {
            oldDate = DateTime.Now;
        }
    }
}
