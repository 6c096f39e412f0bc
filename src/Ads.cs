/*
 * Serialisable shape of the ad configuration JSON, read by JsonUtility in AdloadPlistJsonData.
 * Field names must match the JSON keys exactly, and numbers are kept as strings, parsed later with
 * TryParse. The per-state fields are '+'-separated ad code strings passed unchanged to AdConstants
 * for AdController.ShowAd.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;


[Serializable]
public class Ads
{

    public string appLink = string.Empty;
    public string accountLink = string.Empty;
    public string promotedAppLink = string.Empty;
    public string Extras_key = "(0_off) (1_fb^s) (2_fb^v) (3_uni^v) (4_uni^r)";
    /// <summary>
    /// Parsed in AssignAdsSpecs; the count fields must be 1 or more to enable their state.
    /// </summary>
    public string adAfterPlay = "0";
    public string TimetoDelayAdinSeconds = "10";
    public string shouldbanneradshowinmatch = "1";
    public string mainmenucount = "1";
    public string gameovercount = "1";
    public string pausemenucount = "1";
    public string onbecomeactivecount = "1";
    public string onplayingcount = "1";

    public string admobAppID = string.Empty;
    public string admobBanner = string.Empty;
    public string admobStatic = string.Empty;
    public string admobVideo = string.Empty;
    public string admobRewarded = string.Empty;


    public string unity_app_id = string.Empty;
    public string unity_skippable_video = string.Empty;
    public string unity_rewarded_video = string.Empty;
 
    public string onBecomeActive = "0";
    /// <summary>
    /// Example: "6+5+1+2+3+21" is tried left to right; codes 6 and 5 have no case in ShowAd, so an
    /// AdMob static interstitial is the first real attempt.
    /// </summary>
    public string onGameover = "6+5+1+2+3+21";
    public string onHalfSummaryMenu = "6+5+1+2+3+21";
    public string onMainMenu = "1+2+3+21";
    public string onPauseMenu = "1+2+3+21";
    public string onPlaying = "0";
    /// <summary>
    /// Ends in 20, so if no earlier code shows an ad the no-reward event is raised.
    /// </summary>
    public string onRewarded = "9+12+8+10+20";
    public string onMoreGames = "1";




}
