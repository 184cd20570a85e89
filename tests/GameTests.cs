/*
 * Drives the game through the stub player loop with xUnit: the constructor clears all stub state
 * before each test, and the tests then set remote settings or prefs, move the clock with
 * Player.Step and close ads as the viewer would.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Analytics;
using Xunit;

/// <summary>
/// One class, so the tests run one at a time; each starts on a reset scene.
/// </summary>
public class GameTests
{
    public GameTests()
    {
        Player.Reset();
    }

    /// <summary>
    /// The setting is written before the first Instance access, and Step(0) then runs Start on
    /// every component not yet started.
    /// </summary>
    private static AdController StartAds(string chosenAdServices)
    {
        RemoteSettings.values["chosenAdServices"] = chosenAdServices;
        AdController ads = AdController.Instance;
        Player.Step(0);
        return ads;
    }

    /// <summary>
    /// Plays as the example does, up to the given level. Returns "won level:volume during the ad>after".
    /// </summary>
    private static List<string> PlayLevels(int lastLevel)
    {
        List<string> ads = new List<string>();
        new GameObject("Mediators").AddComponent<AdMediator>();
        Player.Step(0);
        while (PlayerPrefsService.Instance.savedLevel <= lastLevel)
        {
            GameflowController.Instance.RequestGameplay();
            float volume = AudioListener.volume;
            if (InterstitialAd.CloseShown())
            {
                // RequestGameplay has already moved the model on to the next level, so levelID - 1
                // is the level just won; "10:0>1" reads: after winning 10, the volume was 0 while
                // the ad was open and 1 after it closed.
                ads.Add((Gameplay.model.levelID - 1) + ":" + volume + ">" + AudioListener.volume);
            }
            Player.Step(60);
            Gameplay.Win();
        }
        return ads;
    }

    private static List<string> Events()
    {
        // Each event reads as its name followed by its data values, e.g. "levelLoaded gameflow 3"
        // for category gameflow and value 3.
        return Analytics.events.Select(e => e.Key + " " + string.Join(" ", e.Value.Values)).ToList();
    }

    [Fact]
    public void AdServicesComeFromRemoteConfigInPriorityOrder()
    {
        // With UnityAds listed first, a Unity ad shows and no Google interstitial opens; with
        // AdMob first but out of fill, Unity Ads serves instead; a single name with a leading
        // space gives no ad.
        Assert.True(StartAds("UnityAds,Appodeal,AdMob").ShowAd());
        Assert.False(InterstitialAd.CloseShown());
        Assert.True(Advertisement.Close(ShowResult.Finished));

        Player.Reset();
        InterstitialAd.noFill = true;
        Assert.True(StartAds("AdMob,UnityAds").ShowAd());
        Assert.True(Advertisement.Close(ShowResult.Finished));

        Player.Reset();
        Assert.False(StartAds(" UnityAds").ShowAd());
    }

    [Fact]
    public void InterstitialsAreRateLimited()
    {
        // Expected: no ad at 90 s after start but one at 91 s; after an ad is shown, none 89 s
        // later and one 91 s later.
        AdController ads = StartAds("AdMob");
        Player.Step(90);
        Assert.False(ads.CanShowAd);
        Player.Step(1);
        Assert.True(ads.CanShowAd);
        ads.ShowAd();
        InterstitialAd.CloseShown();
        Player.Step(89);
        Assert.False(ads.CanShowAd);
        Player.Step(2);
        Assert.True(ads.CanShowAd);
    }

    [Fact]
    public void RewardedVideoRewardsOnlyAFinishedView()
    {
        AdController ads = StartAds("AdMob,UnityAds");
        // AdMediator starts after AdController here, and so initializes it a second time.
        new GameObject("Mediators").AddComponent<AdMediator>();
        Player.Step(0);
        int rewards = 0;
        int closes = 0;
        ads.OnRewardedFinished += () => rewards++;
        ads.OnAdClosed += () => closes++;
        Assert.True(ads.isRewardedVideoReady);
        Assert.True(ads.ShowRewarded());
        // A finished view both rewards and closes, while a skipped one only closes, so the counts
        // go from (1,1) to (1,2).
        Advertisement.Close(ShowResult.Finished);
        Assert.Equal((1, 1), (rewards, closes));
        ads.ShowRewarded();
        Advertisement.Close(ShowResult.Skipped);
        Assert.Equal((1, 2), (rewards, closes));

        Player.Reset();
        ads = StartAds("AdMob");
        Assert.False(ads.isRewardedVideoReady);
        Assert.False(ads.ShowRewarded());
    }

    [Fact]
    public void AdMobRetriesAFailedLoadAndReplacesAClosedAd()
    {
        // Only the first load gets no fill; the ad is expected to be ready by 30.5 s but not at 29
        // s, and a second show fails until the shown ad closes.
        InterstitialAd.noFill = true;
        AdController ads = StartAds("AdMob");
        InterstitialAd.noFill = false;
        Player.Step(29);
        Assert.False(ads.ShowAd());
        Player.Step(1.5f);
        Assert.True(ads.ShowAd());
        Assert.False(ads.ShowAd());
        InterstitialAd.CloseShown();
        Assert.True(ads.ShowAd());
    }

    [Fact]
    public void AdsComeBetweenLevelsAfterEverySecondWinPastTheTutorial()
    {
        // Ads are expected after wins 10 and 12, with the volume at 0 during each; noAds set to 1
        // gives neither ads nor events; an empty service list gives exactly one adFailed event by
        // level 11.
        Assert.Equal(new[] { "10:0>1", "12:0>1" }, PlayLevels(14));
        Assert.Equal(2, Events().Count(e => e == "adShown ads"));

        Player.Reset();
        PlayerPrefs.SetInt("noAds", 1);
        Assert.Empty(PlayLevels(14));
        Assert.Empty(Events());

        Player.Reset();
        RemoteSettings.values["chosenAdServices"] = "";
        PlayLevels(11);
        Assert.Equal(new[] { "adFailed ads" }, Events());
    }

    [Fact]
    public void GameFlowReachesUnityAnalytics()
    {
        new GameObject("Mediators").AddComponent<AnalyticsMediator>();
        Player.Step(0);
        PlayerPrefsService.Instance.savedLevel = 3;
        GameflowController.Instance.RequestGameplay();
        ScreenContainer.Instance.ShowScreen(new GameObject("GameplayScreen").AddComponent<ScreenView>());
        Gameplay.Win();
        Assert.Equal(new[] { "appLoaded gameflow", "levelLoaded gameflow 3", "levelCompleted gameflow 3" }, Events());
    }

    [Fact]
    public void DelayedCallsRunOnceTheirWaitHasPassedAndSingletonsAreSingle()
    {
        int calls = 0;
        // The call due at 5 s has not run at 4.5 s, runs once at 5.5 s and does not run again at
        // 15.5 s; then two SoundControllers make Instance throw.
        WaitTimeHelper.ScheduleNewFunctionCall(5, () => calls++);
        Player.Step(4.5f);
        Assert.Equal(0, calls);
        Player.Step(1);
        Player.Step(10);
        Assert.Equal(1, calls);

        new GameObject("First").AddComponent<SoundController>();
        new GameObject("Second").AddComponent<SoundController>();
        Assert.Throws<Exception>(() => SoundController.Instance);
    }
}
