using UnityEngine;

/// <summary>
/// One screen of the game.
/// </summary>
public class ScreenView : MonoBehaviour
{
}
