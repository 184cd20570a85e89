/*
 * An ad network's members: readiness flags, show and hide calls, and callbacks for an ad showing,
 * closing or a rewarded video finishing.
 */
using UnityEngine.Events;

public interface IAdService
{
    UnityAction OnAdShow { get; set; }
    UnityAction OnAdClosed { get; set; }
    UnityAction OnRewardedFinished { get; set; }
    bool isAdReady { get; }
    bool isRewardedVideoReady { get; }
    void Initialize();
    void ShowAd();
    void ShowRewardedVideo();
    void HideRewardedVideo();
}
