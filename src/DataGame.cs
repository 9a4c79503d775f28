using UnityEngine;

// Saved game data, kept in PlayerPrefs under the callers' keys.
public static class DataGame
{
    public static int getI(string key)
    {
        return PlayerPrefs.GetInt(key);
    }

    public static void setI(string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
    }

    public static float getF(string key)
    {
        return PlayerPrefs.GetFloat(key);
    }

    public static void setF(string key, float value)
    {
        PlayerPrefs.SetFloat(key, value);
    }

    // An unset string reads as empty.
    public static string getS(string key)
    {
        return PlayerPrefs.GetString(key, string.Empty);
    }

    public static void setS(string key, string value)
    {
        PlayerPrefs.SetString(key, value);
    }
}
