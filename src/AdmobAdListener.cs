/*
 * Wraps the Google Mobile Ads plugin for banners, two interstitials (static and video) and a
 * rewarded video. Start initialises the SDK with the app ID from AdConstants and preloads the
 * rewarded ad and both interstitials. Each show method shows the ad only if it is loaded and then
 * requests a fresh one. A successful show clears AdConstants.showAd, which ends AdController's
 * code loop. A rewarded completion marks the reward flags and calls GaveReward on the AdController
 * found by the UI tag. Every request goes through CreateAdRequest, so the consent setting applies
 * to all formats.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using System;
public class AdmobAdListener : MonoBehaviour
{
    BannerView bannerView;

    BannerView customBannerView;
    
    public AdRequest rewardedAdRequest;

    InterstitialAd interstitialStatic;
    InterstitialAd interstitialVideo;


    /// <summary>
    /// Public so AdController.isRewardedVideoAvailable can check IsLoaded; it is null until
    /// RequestAdmobRewardedAd first runs in Start.
    /// </summary>
    public RewardBasedVideoAd rewardBasedVideo;

    
    public AdPosition adposition;
    private void Awake()
    {

    }
    // Use this for initialization
    void Start()
    {

        DontDestroyOnLoad(this);
        MobileAds.SetiOSAppPauseOnBackground(true);
        // AdConstants.admobAppID must already be filled from JSON, which AdloadPlistJsonData does
        // before spawning this component's prefab.
        MobileAds.Initialize(AdConstants.admobAppID);


        RequestAdmobRewardedAd();
        RequestStaticAd();
        RequestVideoAd();

    }
    
    AdRequest CreateAdRequest()
    {
        // When consent reads true, every request carries the extra "npa" set to "1"; otherwise a
        // plain request is built.
        if (AdConstants.userConsentFunc())
        {
            return new AdRequest.Builder().AddExtra("npa", "1").Build();
        }
        else
            return new AdRequest.Builder().Build();
        
    }

    #region Banner

    /// <summary>

    /// Requests the banner ad.

    /// </summary>

    public void RequestBannerAd()
    {

        // Each call builds a new BannerView and replaces the field.
        bannerView = new BannerView(AdConstants.admobBanner, AdSize.Banner, adposition);

        bannerView.LoadAd(CreateAdRequest());

        bannerView.OnAdLoaded += Banner_OnAdLoaded;

    }

    /// <summary>
    /// If no banner exists yet, it requests one instead of showing, so the first call only starts a
    /// load.
    /// </summary>
    public void ShowBannerAd()
    {

        if (bannerView != null)
        {

            bannerView.Show();
        }
        else
        {

            RequestBannerAd();
        }
    }

    public void HideBannerAd()
    {

        if (bannerView != null)
        {

            bannerView.Hide();
        }
    }
    #endregion
    #region Custom Banner
    /// <summary>

    /// Requests the centered custom-size banner ad.

    /// </summary>

    public void RequestCustomBannerAd()
    {

        // Example: on a 1080 by 1920 screen this asks for a 270 by 480 size, centred.
        AdSize size = new AdSize(Screen.width/4, Screen.height/4);
        customBannerView = new BannerView(AdConstants.admobBanner, size, AdPosition.Center);

        customBannerView.LoadAd(CreateAdRequest());

        customBannerView.OnAdLoaded += Banner_OnAdLoaded;

    }

    public void ShowCustomBannerAd()
    {

        if (customBannerView != null)
        {

            customBannerView.Show();
        }
        else
        {

            RequestCustomBannerAd();
        }
    }

    public void HideCustomBannerAd()
    {

        if (customBannerView != null)
        {

            customBannerView.Hide();
        }
    }
    #endregion

    #region Static
    //ADMOB
    void RequestStaticAd()
    {

        interstitialStatic = new InterstitialAd(AdConstants.admobStatic);
        interstitialStatic.OnAdClosed += Interstitial_OnAdLoaded;
        interstitialStatic.OnAdFailedToLoad += Interstitial_OnAdFailedToLoad;
        interstitialStatic.OnAdLoaded += Interstitial_OnAdLoaded;
        interstitialStatic.LoadAd(CreateAdRequest());
    }
    public void ShowStaticAd()
    {

        if (interstitialStatic != null && interstitialStatic.IsLoaded())
        {
            interstitialStatic.Show();
            // Clearing showAd stops AdController.DecideandCallAd from trying the later codes in
            // the string.
            AdConstants.showAd = false;
        }
        // Runs whether or not an ad was shown, so a fresh interstitial is always being loaded.
        RequestStaticAd();

    }
    //ADMOB
    void RequestVideoAd()
    {

        interstitialVideo = new InterstitialAd(AdConstants.admobVideo);
        interstitialVideo.OnAdClosed += Interstitial_OnAdLoaded;
        interstitialVideo.OnAdFailedToLoad += Interstitial_OnAdFailedToLoad;
        interstitialVideo.OnAdLoaded += Interstitial_OnAdLoaded;
        interstitialVideo.LoadAd(CreateAdRequest());
    }
    public void ShowVideoAd()
    {

        if (interstitialVideo != null && interstitialVideo.IsLoaded())
        {
            interstitialVideo.Show();
            AdConstants.showAd = false;
        }
        RequestVideoAd();
    }
    #endregion

    public void HandleRewardBasedVideoFailedToLoad(object sender, EventArgs args)

    {

    }



    public void HandleRewardBasedVideoOpened(object sender, EventArgs args)

    {

    }



    public void HandleRewardBasedVideoStarted(object sender, EventArgs args)

    {

    }



    public void HandleRewardBasedVideoClosed(object sender, EventArgs args)

    {



        // Loads the next rewarded video as soon as the current one closes, so
        // isRewardedVideoAvailable can turn true again.
        RequestAdmobRewardedAd();



    }



    public void HandleRewardBasedVideoLeftApplication(object sender, EventArgs args)

    {

        print("HandleRewardBasedVideoLeftApplication event received");

    }

    public delegate void LoadedBannerTrue();
    public delegate void LoadedBannerFalse();

    /// <summary>
    /// Raised from Banner_OnAdLoaded for both the standard and custom banners.
    /// </summary>
    public static event LoadedBannerTrue OnLoadedBannerTrue;
    public static event LoadedBannerFalse OnLoadedBannerFalse;
    void Banner_OnAdLoaded(object sender, EventArgs e)
    {
        if (OnLoadedBannerTrue != null)
        {
            OnLoadedBannerTrue();
        }
    }

    void Interstitial_OnAdLoaded(object sender, System.EventArgs e)

    {



    }



    void Interstitial_OnAdFailedToLoad(object sender, GoogleMobileAds.Api.AdFailedToLoadEventArgs e)

    {

    }



    void Interstitial_OnAdClosed(object sender, EventArgs e)

    {



    }
    #region Rewarded



    void RequestAdmobRewardedAd()

    {

        // The plugin returns a shared instance; handlers are attached only on the first call, so
        // reloads do not add duplicate subscriptions.
        if (this.rewardBasedVideo == null)
        {
            this.rewardBasedVideo = RewardBasedVideoAd.Instance;

            this.rewardBasedVideo.OnAdLoaded += this.HandleRewardBasedVideoLoaded;

            this.rewardBasedVideo.OnAdFailedToLoad += this.HandleRewardBasedVideoFailedToLoad;

            this.rewardBasedVideo.OnAdOpening += this.HandleRewardBasedVideoOpened;

            this.rewardBasedVideo.OnAdStarted += this.HandleRewardBasedVideoStarted;

            this.rewardBasedVideo.OnAdRewarded += this.HandleRewardBasedVideoRewarded;

            this.rewardBasedVideo.OnAdClosed += this.HandleRewardBasedVideoClosed;

            this.rewardBasedVideo.OnAdLeavingApplication += this.HandleRewardBasedVideoLeftApplication;
        }



        // Every call starts a new load, including the retry from ShowRewardedAd when nothing was
        // loaded.
        this.rewardBasedVideo.LoadAd(CreateAdRequest(), AdConstants.admobRewarded);



    }

    public void ShowRewardedAd()
    {
        if (rewardBasedVideo != null && rewardBasedVideo.IsLoaded())
        {
            // showAd is cleared before Show so the code loop stops, letting code 20 never run
            // after a successful show.
            AdConstants.showAd = false;
            rewardBasedVideo.Show();
        }
        else
        {
            RequestAdmobRewardedAd();
        }

    }

    public void HandleRewardBasedVideoRewarded(object sender, Reward args)

    {



        AdConstants.isRewardedAd = false;

        AdConstants.sawRewardedAd = true;

        Debug.Log("Admob ad reward given");
        // Needs an active GameObject tagged UI that carries AdController, otherwise this lookup
        // returns null.
        GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().GaveReward();

    }



    public void HandleRewardBasedVideoLoaded(object sender, EventArgs args)

    {

    }

    #endregion
}
