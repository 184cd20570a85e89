/*
 * Wraps one AdMob interstitial. Initialize creates the ad object and requests an ad. After each
 * close, the object is destroyed, replaced and reloaded, so an ad is kept preloaded. A failed load
 * is retried after 30 seconds through WaitTimeHelper. isRewardedVideoReady is always false, so
 * AdController never picks this service for rewarded video.
 */
using GoogleMobileAds.Api;
using System;
using UnityEngine;
using UnityEngine.Events;

public class AdMobService : IAdService
{
    private string appKey;
    /// <summary>
    /// Null until Initialize runs; isAdReady and ShowAd check for that.
    /// </summary>
    private InterstitialAd adView;
    public UnityAction OnAdShow { get; set; }
    public UnityAction OnAdClosed { get; set; }
    public UnityAction OnRewardedFinished { get; set; }

    public AdMobService(string androidKey, string iosKey)
    {
        appKey = androidKey;
    }

    public void Initialize()
    {
        InitializeAd();
        LoadAd();
    }

    public bool isAdReady 
    { 
        get 
        {
            if (adView == null)
                return false;
            return adView.IsLoaded();
        }
    }
    public bool isRewardedVideoReady { get { return false; } }

    private void InitializeAd()
    {
        // Handlers are detached before Destroy so that events from the old object cannot reach
        // this service after it is replaced.
        if (adView != null)
        {
            adView.OnAdClosed -= AdClosed;
            adView.OnAdFailedToLoad -= AdFailed;
            adView.OnAdLoaded -= AdLoaded;
            adView.Destroy();
        }
        adView = new InterstitialAd(appKey);
        adView.OnAdClosed += AdClosed;
        adView.OnAdFailedToLoad += AdFailed;
        adView.OnAdLoaded += AdLoaded;
    }

    private void AdFailed(object sender, AdFailedToLoadEventArgs args)
    {
        Debug.LogWarning("[BI.AdMob Service] Failed to load ad: " + args.Message + " Rescheduling ad.");
        // The delayed LoadAd uses whatever adView holds 30 seconds later, which may be a newer
        // object if a close happened in between.
        WaitTimeHelper.ScheduleNewFunctionCall(30, LoadAd);
    }

    private void LoadAd()
    {
        AdRequest request = new AdRequest.Builder().Build();
        adView.LoadAd(request);
    }

    private void AdClosed(object sender, EventArgs args)
    {
        // A fresh object is built and loaded before listeners are told, so the next ad starts
        // loading at once.
        InitializeAd();
        LoadAd();
        if(OnAdClosed != null)
        {
            OnAdClosed();
        }
    }

    private void AdLoaded(object sender, EventArgs args)
    {
        Debug.Log("[BI.AdMob service] Ad loaded");
    }

    public void HideRewardedVideo()
    {
        Debug.LogWarning("NotImplemented!");
    }

    public void ShowAd()
    {
        if (adView != null && adView.IsLoaded())
        {
            adView.Show();
            if(OnAdShow != null)
            {
                OnAdShow();
            }
        } 
    }

    public void ShowRewardedVideo()
    {
        Debug.LogWarning("NotImplemented!");
    }
}
