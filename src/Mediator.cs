using UnityEngine;

/// <summary>
/// Base of the mediators. Target is the singleton instance of T, found or made on first use.
/// </summary>
public class Mediator<T> : MonoBehaviour where T : Component
{
    protected T Target
    {
        get
        {
            return Singleton<T>.GetInstance();
        }
    }
}
