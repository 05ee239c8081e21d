// Replacement for the encrypted-prefs plug-in: the values are kept in plain PlayerPrefs.
using UnityEngine;

public static class SecurityPlayerPrefs
{
    public static int GetInt(string key, int? defaultValue)
    {
        return PlayerPrefs.GetInt(key, defaultValue ?? 0);
    }

    public static void SetInt(string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
    }
}
