using UnityEngine.Events;

public static class Gameplay
{
    public static GameplayModel model;
    public static UnityAction<GameplayModel> OnWin;

    /// <summary>
    /// Wins the current level: progress is saved first, then OnWin is raised.
    /// </summary>
    public static void Win()
    {
        PlayerPrefsService.Instance.savedLevel = model.levelID + 1;
        if (OnWin != null)
        {
            OnWin(model);
        }
    }
}
