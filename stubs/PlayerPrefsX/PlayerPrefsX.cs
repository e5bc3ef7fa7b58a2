// Stand-in for the PlayerPrefsX helper (bools and arrays over UnityEngine.PlayerPrefs): bool as int 1/0, arrays as a JSON string.
using Newtonsoft.Json;
using UnityEngine;

public static class PlayerPrefsX
{
    public static bool GetBool(string key)
    {
        return PlayerPrefs.GetInt(key, 0) == 1;
    }

    public static bool GetBool(string key, bool defaultValue)
    {
        return PlayerPrefs.HasKey(key) ? PlayerPrefs.GetInt(key, 0) == 1 : defaultValue;
    }

    public static void SetBool(string key, bool value)
    {
        PlayerPrefs.SetInt(key, value ? 1 : 0);
    }

    public static bool[] GetBoolArray(string key)
    {
        return ReadArray<bool>(key);
    }

    public static void SetBoolArray(string key, bool[] value)
    {
        // PlayerPrefsX itself packs arrays into Base64 bytes, so a value saved by one cannot be
        // read by the other.
        PlayerPrefs.SetString(key, JsonConvert.SerializeObject(value ?? new bool[0]));
    }

    public static string[] GetStringArray(string key)
    {
        return ReadArray<string>(key);
    }

    public static void SetStringArray(string key, string[] value)
    {
        PlayerPrefs.SetString(key, JsonConvert.SerializeObject(value ?? new string[0]));
    }

    private static T[] ReadArray<T>(string key)
    {
        string text = PlayerPrefs.GetString(key, "");
        if (text == "")
        {
            return new T[0];
        }
        var settings = new JsonSerializerSettings { DateParseHandling = DateParseHandling.None };
        return JsonConvert.DeserializeObject<T[]>(text, settings) ?? new T[0];
    }
}
