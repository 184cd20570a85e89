/*
 * Static, non-readonly strings that AdController.Start passes to the provider constructors; any
 * change must happen before that Start runs.
 */
using UnityEngine;

public static class AdServicesConstants
{
    #region KEYS
    public static string ADMOB_KEY_ANDROID = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID_ANDROID";
    public static string ADMOB_KEY_IOS = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID_IOS";
    #endregion
    #region UNITY_ADS
    public static string UNITY_KEY_ANDROID = "YOUR_UNITY_ADS_GAME_ID_ANDROID";
    public static string UNITY_KEY_IOS = "YOUR_UNITY_ADS_GAME_ID_IOS";
    #endregion
}
