// The start: plays the Unity player's part (the scene, the frames, the ad viewer) and plays the game
// from saved level 0 to level 14 as a player would. The first argument, if given, is the remote
// setting chosenAdServices.
using System;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;

if (args.Length > 0)
{
    RemoteSettings.values["chosenAdServices"] = args[0];
}
GameObject scene = new GameObject("Mediators");
scene.AddComponent<AdMediator>();
scene.AddComponent<AnalyticsMediator>();
Player.Step(0);
ScreenView gameplayScreen = new GameObject("GameplayScreen").AddComponent<ScreenView>();
while (PlayerPrefsService.Instance.savedLevel <= 14)
{
    GameflowController.Instance.RequestGameplay();
    float volume = AudioListener.volume;
    if (Advertisement.Close(ShowResult.Finished) || InterstitialAd.CloseShown())
    {
        Console.WriteLine("Viewer closed the ad: sound volume was " + volume + ", now " + AudioListener.volume);
    }
    ScreenContainer.Instance.ShowScreen(gameplayScreen);
    Player.Step(60);
    Gameplay.Win();
}
AdController.Instance.OnRewardedFinished += () => Console.WriteLine("Rewarded video finished: reward given");
AdController.Instance.ShowRewarded();
Advertisement.Close(ShowResult.Finished);
