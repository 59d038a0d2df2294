/*
 * Keeps three on/off settings in PlayerPrefs as 1 or 0 and tells registered listeners whenever one
 * is set. Each setter writes all three values, flushes PlayerPrefs and calls every listener in
 * registration order, even when the value did not change. init must run before any setter, or that
 * setter stores the in-memory defaults over the saved values.
 */
using System.Collections.Generic;
using UnityEngine;

public static class BWSettings
{
    private static List<BWOnSettingsChanged> list = new List<BWOnSettingsChanged>();

    private static bool FPlayMusic = true;
    public static bool PlayMusic
    {
        get
        {
            return FPlayMusic;
        }
        set
        {
            FPlayMusic = value;
            save();
        }
    }

    private static bool FAppRated = false;
    public static bool AppRated
    {
        get
        {
            return FAppRated;
        }
        set
        {
            FAppRated = value;
            save();
        }
    }

    private static bool FLoginInGameServices = false;
    public static bool LoginInGameServices
    {
        get
        {
            return FLoginInGameServices;
        }
        set
        {
            FLoginInGameServices = value;
            save();
        }
    }

    public static void registerOnChangeListener(BWOnSettingsChanged AListener)
    {
        // A listener added twice is called twice; unregister removes one occurrence.
        list.Add(AListener);
    }

    public static void unregisterOnChangeListener(BWOnSettingsChanged AListener)
    {
        list.Remove(AListener);
    }

    public static void init()
    {
        load();
    }

    private static void load()
    {
        FPlayMusic = GetBool("PlayMusic", true);
        FAppRated = GetBool("AppRated", false);
        FLoginInGameServices = GetBool("LoginInGameServices", false);
    }

    private static void save()
    {
        SetBool("PlayMusic", FPlayMusic);
        SetBool("AppRated", FAppRated);
        SetBool("LoginInGameServices", FLoginInGameServices);
        PlayerPrefs.Save();
        for (int i = 0; i < list.Count; i++)
        {
            list[i]();
        }
    }

    private static void SetBool(string name, bool value)
    {
        PlayerPrefs.SetInt(name, value ? 1 : 0);
    }

    private static bool GetBool(string name)
    {
        // Any stored value other than 1 reads as false.
        return PlayerPrefs.GetInt(name) == 1 ? true : false;
    }

    private static bool GetBool(string name, bool defaultValue)
    {
        // A missing key gives the default, so on first launch music plays and the app is treated
        // as unrated and not logged in.
        if (PlayerPrefs.HasKey(name))
        {
            return GetBool(name);
        }
        return defaultValue;
    }
}
