using UnityEngine;

/// <summary>
/// Singleton with an Instance property. The lookup is Singleton's GetInstance.
/// </summary>
public class SingletonBehaviour<T> : Singleton<T> where T : Component
{
    public static T Instance
    {
        get
        {
            return GetInstance();
        }
    }
}
