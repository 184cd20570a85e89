using System.Collections;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// warning: commands are run in a monobehaviour coroutine, and are cancelled on a MonoBehaviour destruction!!
/// if MonoBehaviour called this command is destroyed, command will be interrupted.
/// </summary>
public class WaitTimeHelper : Singleton<WaitTimeHelper>
{
    /// <summary>
    /// clients SHOULD care about removing its own event from function object because in object pooling this can lead to unexpected behaviour
    /// </summary>
    public static void ScheduleNewFunctionCall(float waitTime, UnityAction function)
    {
        var instance = GetInstance();
        // The coroutine runs on the helper singleton, not on the caller. Destroying the caller
        // does not cancel it.
        instance.StartCoroutine(instance.InvokeCoroutine(waitTime, function));
    }

    private IEnumerator InvokeCoroutine(float waitTime, UnityAction function)
    {
        // WaitForSeconds uses scaled time, so the delay stretches with Time.timeScale and stops
        // while timeScale is 0.
        yield return new WaitForSeconds(waitTime);
        // A null function is skipped when the wait ends, not when the call is scheduled.
        if (function != null)
        {
            function();
        }
    }
}
