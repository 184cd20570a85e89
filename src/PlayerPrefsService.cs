using UnityEngine;

/// <summary>
/// Player state kept in PlayerPrefs. noAds is the bought no-ads state: it is only read here.
/// </summary>
public class PlayerPrefsService : SingletonBehaviour<PlayerPrefsService>
{
    public bool noAds
    {
        get
        {
            return PlayerPrefs.GetInt("noAds", 0) == 1;
        }
    }

    public int savedLevel
    {
        get
        {
            return PlayerPrefs.GetInt("savedLevel", 0);
        }
        set
        {
            PlayerPrefs.SetInt("savedLevel", value);
        }
    }
}
