/*
 * Adapts the static Unity Ads Advertisement API to IAdService. Interstitials use the default
 * placement and rewarded videos use the rewardedVideo placement. Readiness comes directly from
 * Advertisement.IsReady. Results arrive through show callbacks: OnAdClosed is raised after every
 * show, and OnRewardedFinished is raised before it only when the video was watched to the end.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Events;

public class UnityAdsService : IAdService
{
    private string appKey;
    private const string REWARDED_PLACEMENT_ID = "rewardedVideo";

    public UnityAdsService(string androidKey, string iosKey)
    {
        appKey = androidKey;
    }

    public UnityAction OnAdShow { get; set; }
    public UnityAction OnAdClosed { get; set; }
    public UnityAction OnRewardedFinished { get; set; }
    public bool isAdReady { get { return Advertisement.IsReady(); } }
    public bool isRewardedVideoReady { get { return Advertisement.IsReady(REWARDED_PLACEMENT_ID); } }

    public void HideRewardedVideo()
    {
        Debug.LogWarning("NotImplemented!");
    }

    public void Initialize()
    {
        Advertisement.Initialize(appKey);
    }

    public void ShowAd()
    {
        if (Advertisement.IsReady())
        {
            ShowOptions options = new ShowOptions { resultCallback = HandleShowResultInterstitial };
            Advertisement.Show(options);
            // Raised as soon as Show is requested, before the result callback arrives.
            if (OnAdShow != null)
            {
                OnAdShow();
            }
        }
    }

    public void ShowRewardedVideo()
    {
        if (Advertisement.IsReady(REWARDED_PLACEMENT_ID))
        {
            ShowOptions options = new ShowOptions { resultCallback = HandleShowResultRewarded };
            Advertisement.Show(REWARDED_PLACEMENT_ID, options);
            if (OnAdShow != null)
            {
                OnAdShow();
            }
        }
    }

    private void HandleShowResultRewarded(ShowResult result)
    {
        // Skipped or failed results still raise OnAdClosed but give no reward.
        if (result == ShowResult.Finished)
        {
            if (OnRewardedFinished != null)
            {
                OnRewardedFinished();
            }
        }
        if (OnAdClosed != null)
        {
            OnAdClosed();
        }
    }

    private void HandleShowResultInterstitial(ShowResult result)
    {
        // The result is ignored; any outcome counts as closed.
        if (OnAdClosed != null)
        {
            OnAdClosed();
        }
    }
}
