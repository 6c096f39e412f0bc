/*
 * Stores localization settings as a Unity asset and turns a language code string into its
 * LanguageCode value.
 */
using System;
using UnityEngine;

[Serializable]
public class LocalizationSettings : ScriptableObject 
{
    public string[] sheetTitles;

    public bool useSystemLanguagePerDefault = true;
    public string defaultLangCode = "EN";

    public static LanguageCode GetLanguageEnum(string langCode)
    {
        langCode = langCode.ToUpper();
        foreach (LanguageCode lang in Enum.GetValues(typeof(LanguageCode)))
        {
            // Matches by enum name after upper-casing, so "en" finds EN; an unknown code logs an
            // error and falls back to EN.
            if (lang + "" == langCode)
            {
                return lang;
            }
        }
        Debug.LogError("ERORR: There is no language: [" + langCode + "]");
        return LanguageCode.EN;
    }
}
