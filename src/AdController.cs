/*
 * Combines the ad providers named in a remote config string into one source. A show request goes
 * to the first provider that reports ready, in the order the config lists them. Each provider's
 * close and reward events are passed on to the public OnAdClosed and OnRewardedFinished callbacks.
 * The list is created in Awake and filled in Start, so calls made before Start find it empty and
 * ShowAd returns false.
 */
using UnityEngine;
using UnityEngine.Events;
using System.Collections.Generic;

public class AdController : SingletonBehaviour<AdController>
{
    /// <summary>
    /// The order here decides priority, because ShowAd, ShowRewarded and isRewardedVideoReady take
    /// the first ready entry.
    /// </summary>
    private List<IAdService> services;
    public UnityAction OnAdClosed;
    public UnityAction OnRewardedFinished;
    /// <summary>
    /// Starts at 0, so CanShowAd stays false for the first adShowRate seconds after the app starts.
    /// </summary>
    private float showAdTime;
    /// <summary>
    /// Minimum number of real-time seconds between two interstitials.
    /// </summary>
    public float adShowRate = 90;

    private void Awake()
    {
        services = new List<IAdService>();
    }
    private void Start()
    {
        string chosenServices = RemoteConfig.GetString("chosenAdServices", "AdMob,UnityAds");
        // The split does not trim, so "AdMob, UnityAds" yields " UnityAds", which no case label
        // matches, and that provider is skipped.
        string[] adServices = StringParser.StringToArray(chosenServices);
        foreach (string service in adServices)
        {
            // Names that match no case label are ignored; a name listed twice adds two separate
            // service instances.
            switch (service)
            {
                case "AdMob":
                    services.Add(new AdMobService(AdServicesConstants.ADMOB_KEY_ANDROID, AdServicesConstants.ADMOB_KEY_IOS));
                    break;
                case "Appodeal":
                    break;
                case "UnityAds":
                    services.Add(new UnityAdsService(AdServicesConstants.UNITY_KEY_ANDROID, AdServicesConstants.UNITY_KEY_IOS));
                    break;
            }
        }
        // Runs after the services list is built. AdMediator.Start may call Initialize again, which
        // initializes each service again but keeps one close and one reward handler on each.
        Initialize();
    }

    public void Initialize()
    {
        foreach (IAdService service in services)
        {
            service.Initialize();
            service.OnAdClosed -= AdClosed;
            service.OnAdClosed += AdClosed;
            service.OnRewardedFinished -= RewardedFinished;
            service.OnRewardedFinished += RewardedFinished;
        }
    }

    public bool CanShowAd
    {
        get
        {
            // For example, with an ad shown at 100 s and a rate of 90, this becomes true once the
            // real time passes 190 s.
            return Time.realtimeSinceStartup - showAdTime > adShowRate;
        }
    }

    /// <summary>
    /// Does not check CanShowAd itself; callers do. Returns false when no service is ready or the
    /// list is empty.
    /// </summary>
    public bool ShowAd()
    {
        foreach (IAdService service in services)
        {
            Debug.Log("Ad from service " + service.GetType() + " status: " + service.isAdReady);
            if (service.isAdReady)
            {
                Debug.Log("Showing ad from service: " + service.GetType());
                ShowAdInternal(service);
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Leaves showAdTime untouched, so rewarded videos do not delay the next interstitial.
    /// </summary>
    public bool ShowRewarded()
    {
        foreach (IAdService service in services)
        {
            Debug.Log("Rewarded video from service " + service.GetType() + " status: " + service.isRewardedVideoReady);
            if (service.isRewardedVideoReady)
            {
                Debug.Log("Showing rewarded video from service: " + service.GetType());
                service.ShowRewardedVideo();
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Asks every service to hide, not only the one that showed the video.
    /// </summary>
    public void HideRewarded()
    {
        foreach (IAdService service in services)
        {
            Debug.Log("Hiding rewarded video, service: " + service.GetType());
            service.HideRewardedVideo();
        }
    }

    public bool isRewardedVideoReady
    {
        get
        {
            foreach (IAdService service in services)
            {
                if (service.isRewardedVideoReady) return true;
            }

            return false;
        }
    }

    private void ShowAdInternal(IAdService service)
    {
        service.ShowAd();
        // The time is recorded even if the service's own ShowAd found nothing loaded at that
        // moment.
        showAdTime = Time.realtimeSinceStartup;
    }

    private void AdClosed()
    {
        if (OnAdClosed != null)
        {
            OnAdClosed();
        }
    }

    private void RewardedFinished()
    {
        if (OnRewardedFinished != null)
        {
            OnRewardedFinished();
        }
    }
}
