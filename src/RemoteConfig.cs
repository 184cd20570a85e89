/*
 * Reads a string remote setting, giving defaultValue when the key is absent.
 */
using UnityEngine;

public static class RemoteConfig
{
    public static string GetString(string key, string defaultValue)
    {
        return RemoteSettings.GetString(key, defaultValue);
    }
}
