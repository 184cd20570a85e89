/*
 * Sound switch on the global listener volume: setting writes 1 or 0, and any volume above zero
 * reads as on.
 */
using UnityEngine;

public class SoundController : SingletonBehaviour<SoundController>
{
    public bool SoundEnabled
    {
        get
        {
            return AudioListener.volume > 0;
        }
        set
        {
            AudioListener.volume = value ? 1 : 0;
        }
    }
}
