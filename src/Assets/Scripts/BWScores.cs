/*
 * Loads and saves score data as one string under the PlayerPrefs key scores, which BWWorlds parses
 * and produces. When PlayerPrefs has none, it reads the same key from the Android
 * SharedPreferences file scores, loads it with the second flag true and saves it to PlayerPrefs,
 * so later launches read PlayerPrefs instead.
 */
using System;
using System.Text;
using UnityEngine;

public class BWScores
{
    public static void init()
    {
        load();
    }

    private static void load()
    {
        string scores = PlayerPrefs.GetString("scores", String.Empty);
        try
        {
            if (scores != String.Empty)
            {
                BWWorlds.loadScores(scores, false);
            }
            else
            {
                // Any failure of this Java lookup is only logged, leaving no scores loaded.
                try
                {
                    AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                    AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
                    AndroidJavaObject prefs = currentActivity.Call<AndroidJavaObject>("getSharedPreferences", "scores", 0);
                    scores = prefs.Call<string>("getString", "scores", string.Empty);
                    if (scores != String.Empty)
                    {
                        BWWorlds.loadScores(scores, true);
                        save();
                    }
                }
                catch (Exception e)
                {
                    Debug.Log(e.Message);
                }
            }
        }
        catch (Exception e)
        {
            // Other load failures are rethrown as UnityException, with the original as inner
            // exception.
            throw new UnityException("Не удалось загрузить достижения", e);
        }
    }

    public static void save()
    {
        try
        {
            string scores = BWWorlds.saveScores();
            PlayerPrefs.SetString("scores", scores);
            PlayerPrefs.Save();
        }
        catch (Exception e)
        {
            throw new UnityException("Не удалось записать достижения", e);
        }
    }
}
