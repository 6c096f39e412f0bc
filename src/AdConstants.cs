/*
 * Holds the ad system's shared state as static fields and a few PlayerPrefs helpers.
 * AdloadPlistJsonData fills in the keys, counts and per-state code strings from JSON. AdController
 * reads them to decide whether and which ads to show for the current state. The flags showAd,
 * isRewardedAd and sawRewardedAd are set and cleared across AdController and AdmobAdListener while
 * an ad sequence runs. Every member is static, so one copy is shared by the whole app.
 */
using UnityEngine;

public class AdConstants  {

    public enum States
    {
        OnGameOver,
        OnPlaying,
        OnBecomeActive,
        OnPause,
        OnMainMenu,
        OnMoreGames,
        OnHalfSummaryMenu,
        Default,
        OnRewarded
    }
    /// <summary>
    /// Set by callers just before AdController.ChangeState, which switches on it to pick the gating
    /// rules and code string.
    /// </summary>
    public static States currentState;

    /// <summary>
    /// When 1, ChangeState blocks ads for every state except OnGameOver and OnHalfSummaryMenu
    /// (which reset it to 0), OnRewarded and OnMoreGames.
    /// </summary>
    public static int adAfterPlay = 0;

    //Local counts
    public static int mainmenucount_local = -1;
    /// <summary>
    /// Per-state event counters start at -1 so the first pre-increment in ChangeState gives 0, and
    /// 0 % n == 0 shows an ad on the very first event.
    /// </summary>
    public static int gameovercount_local = -1;
    public static int pausemenucount_local = -1;
    public static int onbecomeactivecount_local = -1;
    public static int onplayingcount_local = -1;

    //Global counts
    public static int mainmenucount = 0;
    /// <summary>
    /// Show an ad every Nth event for that state; 0 disables the state, because ChangeState only
    /// runs the modulo check when the count is above 0.
    /// </summary>
    public static int gameovercount = 0;
    public static int pausemenucount = 0;
    public static int onbecomeactivecount = 0;
    public static int onplayingcount = 0;
    
    //Ad keys
    public static string admobAppID = string.Empty;
    public static string admobBanner = "ca-app-pub-3940256099942544/6300978111";
    public static string admobStatic = "ca-app-pub-3940256099942544/1033173712";
    public static string admobVideo = "ca-app-pub-3940256099942544/8691691433";
    public static string admobRewarded = "ca-app-pub-3940256099942544/5224354917";

    public static string unityAppID = "YOUR_UNITY_GAME_ID";
    public static string unityVideoID = "video";
    public static string unityRewardedVideoID = "rewardedVideo";

    //Game specs
    public static string packageName = string.Empty;
    /// <summary>
    /// Minimum seconds between the last app resume and an ad, compared in ChangeState;
    /// AdloadPlistJsonData replaces it with TimetoDelayAdinSeconds from JSON.
    /// </summary>
    public static float timeToDelayAds = 5;
    public static string promotedGameLink = string.Empty;
    public static string developerAccountLink = string.Empty;

    //Game and ad spec values
    public static bool isfirstTime = true;
    /// <summary>
    /// Each holds a '+'-separated list of ad codes, parsed by AdController.DecideandCallAd into
    /// ShowAd calls.
    /// </summary>
    public static string onBecomeActiveValues = string.Empty;
    public static string onMainMenuValues = string.Empty;
    public static string onPlayingValues = string.Empty;
    public static string onPauseValues = string.Empty;
    public static string onHalfSummaryMenuValues = string.Empty;
    public static string onGameoverValues = string.Empty;
    public static string onRewardedValues = string.Empty;
    public static string onMoreGamesValues = string.Empty;

    /// <summary>
    /// Only the value 1 lets AdController.ShowBannerAd show the banner.
    /// </summary>
    public static int shouldBannerShowInMatch = 1;
    public static int timeWhenLastAdShowed = 0;

    /// <summary>
    /// Taken from the first character of the JSON onMoreGames; 1 opens the developer link, 2 the
    /// promoted game link, other values do nothing.
    /// </summary>
    public static int moreGamesPreferenceItem = 0;

    public static bool userConsent = false;

    public static bool userConsentFunc()
    {
        // A missing key counts as consent (default 1).
        return PlayerPrefs.GetInt("userConsent", 1) == 1 ? true : false;
    }
    public static bool shouldDisplayAds()
    {
        // Ads are on until disableAds writes 0 to ADS_KEY.
        return PlayerPrefs.GetInt("ADS_KEY", 1) == 1 ? true : false;
    }
    public static void disableAds()
    {
        PlayerPrefs.SetInt("ADS_KEY", 0);
        PlayerPrefs.Save();
    }
    /// <summary>
    /// Set true by ChangeState; cleared when an AdMob ad actually shows, which ends the
    /// DecideandCallAd loop early.
    /// </summary>
    public static bool showAd = false;
    public static bool isRewardedAd = false;
    public static bool sawRewardedAd = false;

    public static bool shouldBannerAdDisplay = true;
}
