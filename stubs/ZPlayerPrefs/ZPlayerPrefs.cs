// Stand-in for the ZPlayerPrefs plugin (encrypted PlayerPrefs); here values go to UnityEngine.PlayerPrefs as plain text.
using UnityEngine;

public static class ZPlayerPrefs
{
    // The game passes GameConfiguration.log (a string); no key or cipher is made from it.
    public static void Initialize(string secret)
    {
    }

    public static int GetInt(string key)
    {
        return PlayerPrefs.GetInt(key, 0);
    }

    public static int GetInt(string key, int defaultValue)
    {
        return PlayerPrefs.GetInt(key, defaultValue);
    }

    public static void SetInt(string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
    }

    public static string GetString(string key)
    {
        return GetString(key, "");
    }

    public static string GetString(string key, string defaultValue)
    {
        return PlayerPrefs.HasKey(key) ? decrypt(PlayerPrefs.GetString(key, defaultValue)) : defaultValue;
    }

    public static void SetString(string key, string value)
    {
        PlayerPrefs.SetString(key, encrypt(value));
    }

    public static bool HasKey(string key)
    {
        return PlayerPrefs.HasKey(key);
    }

    public static void Save()
    {
        PlayerPrefs.Save();
    }

    public static string encrypt(string text)
    {
        return text;
    }

    public static string decrypt(string text)
    {
        return text;
    }
}
