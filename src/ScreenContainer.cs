/*
 * Passes each screen being shown to OnShowScreen listeners; with none attached, ShowScreen does
 * nothing.
 */
using UnityEngine.Events;

public class ScreenContainer : SingletonBehaviour<ScreenContainer>
{
    public UnityAction<ScreenView> OnShowScreen;

    public void ShowScreen(ScreenView screenView)
    {
        if (OnShowScreen != null)
        {
            OnShowScreen(screenView);
        }
    }
}
