/*
 * Starts the saved level: a new model goes into Gameplay.model, which Gameplay.Win later reads,
 * and then to any OnGameplayRequest listeners.
 */
using UnityEngine.Events;

public class GameflowController : SingletonBehaviour<GameflowController>
{
    public UnityAction<GameplayModel> OnGameplayRequest;

    /// <summary>
    /// Asks to play the saved level.
    /// </summary>
    public void RequestGameplay()
    {
        GameplayModel model = new GameplayModel { levelID = PlayerPrefsService.Instance.savedLevel };
        Gameplay.model = model;
        if (OnGameplayRequest != null)
        {
            OnGameplayRequest(model);
        }
    }
}
