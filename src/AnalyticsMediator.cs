using UnityEngine;

/// <summary>
/// indirect relations to gameflow events via yet another mediator. Shows an advantages of mediators pattern,
/// where mediator hides target and main reason of what it is doing. Mediators receive and send events out of the context, chain reaction can continue
/// </summary>
public class AnalyticsMediator : MonoBehaviour
{
    private void Start()
    {
        // Sent once each time this component starts, not when the app process starts.
        AnalyticsService.Instance.ReportEvent("gameflow", "appLoaded");
    }

    private void OnEnable()
    {
        Gameplay.OnWin += OnWin;
        ScreenContainer.Instance.OnShowScreen += OnShowScreen;
    }

    private void OnDisable()
    {
        Gameplay.OnWin -= OnWin;
        ScreenContainer.Instance.OnShowScreen -= OnShowScreen;
    }

    private void OnWin(GameplayModel model)
    {
        AnalyticsService.Instance.ReportEvent("gameflow", "levelCompleted", model.levelID);
    }

    private void OnShowScreen(ScreenView screenView)
    {
        // Uses the static Gameplay.model at the moment the screen is shown. It fires for every
        // shown screen, not just level screens, once a level has been requested.
        if (Gameplay.model != null)
        {
            AnalyticsService.Instance.ReportEvent("gameflow", "levelLoaded", Gameplay.model.levelID);
        }
    }
}
