/*
 * Shows an interstitial when gameplay is requested right after a win. It does this on every second
 * such occasion, only when ads are not disabled, the rate limit allows it and the saved level is
 * above 10. Sound is muted while the ad shows and the earlier setting is restored when the
 * controller reports the ad closed. Each attempt is reported to analytics as shown or failed.
 */
using UnityEngine;

/// <summary>
/// works as statistics/ads mediator . Control when ads should be shown and handle saving events for analysis
/// </summary>
public class AdMediator : Mediator<AdController>
{
    /// <summary>
    /// The sound setting from before muting, which OnAdClosed restores.
    /// </summary>
    private bool soundEnabled;
    /// <summary>
    /// Win 1 only arms this flag; win 2 shows an ad and clears it; win 3 arms it again. It stays
    /// true after a blocked or failed attempt, so the next win tries again.
    /// </summary>
    private bool adAfter;
    private bool win;

    private void Start()
    {
        if (!PlayerPrefsService.Instance.noAds)
        {
            Target.Initialize();
        }
    }

    private void OnEnable()
    {
        GameflowController.Instance.OnGameplayRequest += OnGameplayRequest;
        Target.OnAdClosed += OnAdClosed;

        Gameplay.OnWin += OnWin;
    }

    private void OnDisable()
    {
        GameflowController.Instance.OnGameplayRequest -= OnGameplayRequest;
        Target.OnAdClosed -= OnAdClosed;
        Gameplay.OnWin -= OnWin;
    }

    private void OnGameplayRequest(GameplayModel model)
    {
        if (win)
        {
            TryShowAd();
        }

        // Cleared on every request, so only the request that directly follows a win counts.
        win = false;
    }

    private void OnWin(GameplayModel model)
    {
        win = true;
    }

    private void TryShowAd()
    {
        if(adAfter)
        {
            if (!PlayerPrefsService.Instance.noAds && Target.CanShowAd && isAfterTutorial)
            {
                if(Target.ShowAd())
                {
                    soundEnabled = SoundController.Instance.SoundEnabled;
                    SoundController.Instance.SoundEnabled = false;
                    AnalyticsService.Instance.ReportEvent("ads", "adShown");
                    adAfter = false;
                } else
                {
                    AnalyticsService.Instance.ReportEvent("ads", "adFailed");
                }
            }
        } else
        {
            adAfter = true;
        }
    }

    private bool isAfterTutorial
    {
        get
        {
            // Levels 0 through 10 never get interstitials.
            return PlayerPrefsService.Instance.savedLevel > 10;
        }
    }

    private void OnAdClosed()
    {
        SoundController.Instance.SoundEnabled = soundEnabled;
    }
}
