/*
 * Loads the ad configuration at startup and then hands over to the game. The JSON comes from a
 * bundled TextAsset or from a per-platform URL. When remote, the download result and a timeout
 * race, and a waitForInternet flag makes sure only the first to finish loads JSON. Both paths run
 * loadfromJson, which deserialises into Ads and copies every value into AdConstants. After a short
 * delay it spawns the AdController prefab and loads the next scene in build order. The statics
 * must be filled before that prefab starts, because its listeners read the ad keys in Start.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using GoogleMobileAds;

public class AdloadPlistJsonData : MonoBehaviour
{

    /// <summary>
    /// Updated from the config download's result and readable by other code as a connectivity hint.
    /// </summary>
    public static bool isInternetConnected = false;
    public GameObject loadingCanvas;

    WWW www;

    private Ads adsObject;

    public TextAsset jsonfile;
    public string androidLinkJson;

    public TextAsset Iosjsonfile;
    public string iosLinkJson;

    public bool isLocalJson;

    bool waitForInternet;

    string adstate = string.Empty;
    /// <summary>
    /// Seconds before PreGameDialogs runs; KeysAssignment sets it to 4 for local JSON and 2 for
    /// online.
    /// </summary>
    int waitForSceneLoad = 2;
    int timeToWieghtForLoading = 5;
    

    void Awake()
    {
        // Shown until PreGameDialogs hides it once the configuration has been applied.
        loadingCanvas.SetActive(true);
    }

    /// <summary>
    /// Freezes game time while hidden (timeScale 0) and restores normal speed (1) when shown again.
    /// </summary>
    void OnHideUnity(bool isGameShown)
    {
        if (!isGameShown)
        {
            Time.timeScale = 0;
        }
        else
        {
            Time.timeScale = 1;
        }
    }
    void Start()
    {

        if (isLocalJson)
        {
            adstate = "LOCAL";
            loadfromJson(jsonfile.text);
        }
        else
        {
            // Creating the WWW starts the download right away; checkInternetFile later waits on
            // this same request.
            www = new WWW(Application.platform == RuntimePlatform.IPhonePlayer ? iosLinkJson : androidLinkJson);
            
            StartCoroutine(GetServerJson());
            // Set only on the remote path, to whole seconds since startup.
            AdConstants.timeWhenLastAdShowed =(int) Time.realtimeSinceStartup;
        }
        
    }

   

    /// <summary>
    /// Whichever comes first, the download finishing or the timeoutwait below, clears
    /// waitForInternet and loads JSON; the later one sees the flag false and does nothing, so
    /// configuration is applied once.
    /// </summary>
    IEnumerator GetServerJson()
    {
        waitForInternet = true;
       
        // Failure or no connection falls back to the bundled jsonfile. Success uses the downloaded
        // text.
        StartCoroutine(checkInternetFile((isConnected) =>
        {
            if (isConnected)
            {
                if (waitForInternet)
                {
                    if (www.text != null)
                    {
                        waitForInternet = false;
                        adstate = "ONLINE";
                        loadfromJson(www.text);
                        return;
                        
                    }

                    else
                    {
                        waitForInternet = false;
                        adstate = "LOCAL";
                        loadfromJson(jsonfile.text);
                        Debug.Log("state: " + adstate);
                        return;
                    }
                }

            }
            else if (waitForInternet)
            {
                waitForInternet = false;
                adstate = "LOCAL";
                loadfromJson(jsonfile.text);
                return;
            }
        }));
        
        // Example: with timeToWieghtForLoading 5, a download still pending after 5 seconds loses
        // the race and the bundled JSON is used.
        yield return new WaitForSeconds(timeToWieghtForLoading);
        if (waitForInternet)
        {
            waitForInternet = false;
            adstate = "LOCAL";
            loadfromJson(jsonfile.text);
            yield break;
        }
    }

    IEnumerator checkInternetFile(System.Action<bool> action)
    {
        // Yields until the shared WWW from Start completes; a non-null error counts as offline.
        yield return www;
        if (www.error != null)
        {
            action(false);
            isInternetConnected = false;
        }
        else
        {
            isInternetConnected = true;
            action(true);
        }
    }

    private void loadfromJson(string json)
    {
        adsObject = JsonUtility.FromJson<Ads>(json);
        KeysAssignment();
        
    }


    /// <summary>
    /// Assigns keys, code strings, links and numeric specs before scheduling PreGameDialogs, so
    /// everything is in AdConstants before AdController exists.
    /// </summary>
    void KeysAssignment()
    {
        AssignAdsKeys();
        AssignAdsPriority();
        AssignGameSpecs();
        AssignAdsSpecs();
        if(isLocalJson)
        {
            waitForSceneLoad = 4;
        }
        else
        {
            waitForSceneLoad = 2;
        }
        Invoke("PreGameDialogs", waitForSceneLoad);
       
    }

    void PreGameDialogs()
    {
        // The prefab's listeners read the AdConstants keys in their Start, which is why this runs
        // only after KeysAssignment.
        Instantiate(Resources.Load("AdController"));
        loadingCanvas.SetActive(false);
        // Assumes the game scene follows this loader scene in the build order.
        SceneManager.LoadSceneAsync(SceneManager.GetActiveScene().buildIndex + 1);
    }

    void AssignGameSpecs()
    {
        AdConstants.packageName = adsObject.appLink;
        AdConstants.developerAccountLink = adsObject.accountLink;
        AdConstants.promotedGameLink = adsObject.promotedAppLink;
    }
    /// <summary>
    /// The first three values change only when the JSON text parses as an int; otherwise the
    /// current AdConstants values stay.
    /// </summary>
    void AssignAdsSpecs()
    {
        int result;
        if (Int32.TryParse(adsObject.adAfterPlay, out result))
            AdConstants.adAfterPlay = result;
        if (Int32.TryParse(adsObject.TimetoDelayAdinSeconds, out result))
            AdConstants.timeToDelayAds = result;
        if (Int32.TryParse(adsObject.shouldbanneradshowinmatch, out result))
            AdConstants.shouldBannerShowInMatch = result;
        // Counts below 1 or unparsable text become 0, which disables ads for that state in
        // ChangeState; for example "0" or "abc" gives 0, and "3" gives every third event.
        if (Int32.TryParse(adsObject.mainmenucount, out result) && result>=1)
        {
            AdConstants.mainmenucount = result;
        }
        else
        {
            AdConstants.mainmenucount = 0;
        }

        if (Int32.TryParse(adsObject.gameovercount, out result) && result >= 1)
        {
            AdConstants.gameovercount = result;
        }
        else
        {
            AdConstants.gameovercount = 0;
        }

        if (Int32.TryParse(adsObject.pausemenucount, out result) && result >= 1)
        {
            AdConstants.pausemenucount = result;
        }
        else
        {
            AdConstants.pausemenucount = 0;
        }

        if (Int32.TryParse(adsObject.onbecomeactivecount, out result) && result >= 1)
        {
            AdConstants.onbecomeactivecount = result;
        }
        else
        {
            AdConstants.onbecomeactivecount = 0;
        }

        if (Int32.TryParse(adsObject.onplayingcount, out result) && result >= 1)
        {
            AdConstants.onplayingcount = result;
        }
        else
        {
            AdConstants.onplayingcount = 0;
        }

    }

    void AssignAdsPriority()
    {
        AdConstants.onBecomeActiveValues = adsObject.onBecomeActive;
        AdConstants.onGameoverValues = adsObject.onGameover;
        AdConstants.onHalfSummaryMenuValues = adsObject.onHalfSummaryMenu;
        AdConstants.onMainMenuValues = adsObject.onMainMenu;
        AdConstants.onPauseValues = adsObject.onPauseMenu;
        AdConstants.onPlayingValues = adsObject.onPlaying;
        AdConstants.onRewardedValues = adsObject.onRewarded;

        int result;
        // Only the first character is read: "12" gives 1. An empty string keeps the current
        // preference.
        if (adsObject.onMoreGames.Length > 0 && Int32.TryParse((adsObject.onMoreGames.ToCharArray())[0].ToString(), out result))
            AdConstants.moreGamesPreferenceItem = result;
       
    }

    void AssignAdsKeys()
    {
        AdConstants.admobAppID = adsObject.admobAppID;
        AdConstants.admobBanner = adsObject.admobBanner;
        AdConstants.admobRewarded = adsObject.admobRewarded;
        AdConstants.admobStatic = adsObject.admobStatic;
        AdConstants.admobVideo = adsObject.admobVideo;

        AdConstants.unityAppID = adsObject.unity_app_id;
        // The Unity placement IDs are set to fixed values here rather than from the JSON.
        AdConstants.unityVideoID = "video";
        AdConstants.unityRewardedVideoID = "rewardedVideo";
    }
}
