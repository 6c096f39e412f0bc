/*
 * Persists across scene loads and records the device's standard time zone name and system language
 * in static strings at Start. Two PlayerPrefs flags mark whether the user has started and
 * completed a first match: 0 or missing means first time, 1 means done. The mark methods write 1,
 * resetUserPlayingFirstTime writes 0 to both, and quitting marks the playing flag.
 */
using UnityEngine;
using UnityEngine.Analytics;
using System;

public class GameAnalyticsManager : MonoBehaviour
{
    public static string deviceTimeZone,deviceLanaguage;
    void Awake()
    {
        // Keeps this object alive across scene changes, so OnApplicationQuit still fires after the
        // menu scene is gone.
        DontDestroyOnLoad(this);
    }
    // Use this for initialization
    void Start()
    {
        deviceTimeZone = TimeZone.CurrentTimeZone.StandardName;
        deviceLanaguage = Application.systemLanguage.ToString();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public static void SendCustomEvent(string eventname)
    {
    }
    public static void SendCustomEvent(string eventname,string eventValue)
    {
    }
    
    // Game Analytics ...............
    public static bool isUserPlayingFirstTime()
    {
        return PlayerPrefs.GetInt("isUserPlayingMatchFirstTime", 0) == 0;
    }
    public static void userPlayingFirstTime()
    {
        PlayerPrefs.SetInt("isUserPlayingMatchFirstTime", 1);
        PlayerPrefs.Save();
    }
    public static bool isUserCompleteingMatchFirstTime()
    {
        return PlayerPrefs.GetInt("isUserCompleteingMatchFirstTime", 0) == 0;
    }
    public static void userCompleteingMatchFirstTime()
    {
        PlayerPrefs.SetInt("isUserCompleteingMatchFirstTime", 1);
        PlayerPrefs.Save();
    }
    public static void resetUserPlayingFirstTime()
    {
        PlayerPrefs.SetInt("isUserPlayingMatchFirstTime", 0);
        PlayerPrefs.SetInt("isUserCompleteingMatchFirstTime", 0);
        PlayerPrefs.Save();
    }

    void OnApplicationQuit()
    {
        Debug.Log("///////////////////////applicaton quit called.");
        // After the first session ends, isUserPlayingFirstTime returns false on later launches.
        if(isUserPlayingFirstTime())
        {
            userPlayingFirstTime();
        }
    }
}
