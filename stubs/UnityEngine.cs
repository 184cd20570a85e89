// Stand-in for the Unity engine (UnityEngine, UnityEngine.Events): only the members the game calls.
// Player.Step and Player.Reset are stand-in-only: they play the Unity player's loop for the host.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
}

namespace UnityEngine
{
#pragma warning disable CS0660, CS0661
    public class Object
    {
        internal bool destroyed;

        /// <summary>
        /// Only components made by AddComponent are in the live list, so this never finds
        /// GameObjects, unlike Unity, which also returns active GameObjects.
        /// </summary>
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Player.live.OfType<T>().ToArray();
        }

        /// <summary>
        /// Does nothing in this stub, unlike Unity, which keeps the object alive through scene
        /// loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
        }

        // As in Unity, a destroyed object equals null.
        public static bool operator ==(Object x, Object y)
        {
            bool xNull = (object)x == null || x.destroyed;
            bool yNull = (object)y == null || y.destroyed;
            return xNull || yNull ? xNull == yNull : ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y)
        {
            return !(x == y);
        }
    }
#pragma warning restore CS0660, CS0661

    public class Component : Object
    {
        public GameObject gameObject;
        internal bool started;
    }

    public class MonoBehaviour : Component
    {
        /// <summary>
        /// Returns nothing here, unlike Unity, which returns a Coroutine handle.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Player.Run(routine);
        }
    }

    public class GameObject : Object
    {
        public string name;

        public GameObject(string name)
        {
            this.name = name;
        }

        public T AddComponent<T>() where T : Component
        {
            T component = System.Activator.CreateInstance<T>();
            component.gameObject = this;
            Player.live.Add(component);
            Player.Call(component, "Awake");
            Player.Call(component, "OnEnable");
            return component;
        }
    }

    public class WaitForSeconds
    {
        public float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Time
    {
        /// <summary>
        /// Moves only when Player.Step adds its seconds, unlike Unity, where it follows the real
        /// clock.
        /// </summary>
        public static float realtimeSinceStartup { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            System.Console.WriteLine(message);
        }

        public static void LogWarning(object message)
        {
            System.Console.WriteLine("Warning: " + message);
        }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Kept only in memory, unlike Unity, which stores these values across runs.
        /// </summary>
        internal static Dictionary<string, int> values = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue)
        {
            int value;
            return values.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public static class RemoteSettings
    {
        // Set by the host, as the remote settings service would deliver them.
        public static Dictionary<string, string> values = new Dictionary<string, string>();

        public static string GetString(string key, string defaultValue)
        {
            string value;
            return values.TryGetValue(key, out value) ? value : defaultValue;
        }
    }

    /// <summary>
    /// The player loop: live components, the clock and the running coroutines.
    /// </summary>
    public static class Player
    {
        internal static List<Component> live = new List<Component>();
        private static List<KeyValuePair<IEnumerator, float>> coroutines = new List<KeyValuePair<IEnumerator, float>>();

        internal static void Call(Component component, string method)
        {
            MethodInfo info = component.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (info != null)
            {
                info.Invoke(component, null);
            }
        }

        internal static void Run(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                WaitForSeconds wait = routine.Current as WaitForSeconds;
                // WaitForSeconds is counted against realtimeSinceStartup here, while Unity counts
                // it in scaled game time.
                coroutines.Add(new KeyValuePair<IEnumerator, float>(routine, Time.realtimeSinceStartup + (wait != null ? wait.seconds : 0)));
            }
        }

        /// <summary>
        /// One frame of the given seconds: Start for new components, then the clock moves and due
        /// coroutines resume.
        /// </summary>
        public static void Step(float seconds)
        {
            for (int i = 0; i < live.Count; i++)
            {
                if (!live[i].started)
                {
                    live[i].started = true;
                    Call(live[i], "Start");
                }
            }
            Time.realtimeSinceStartup += seconds;
            List<KeyValuePair<IEnumerator, float>> due = coroutines.FindAll(c => c.Value <= Time.realtimeSinceStartup);
            coroutines.RemoveAll(due.Contains);
            foreach (KeyValuePair<IEnumerator, float> coroutine in due)
            {
                Run(coroutine.Key);
            }
        }

        /// <summary>
        /// Disables and destroys every component and empties the state of all stand-ins.
        /// </summary>
        public static void Reset()
        {
            foreach (Component component in live.ToArray())
            {
                Call(component, "OnDisable");
            }
            foreach (Component component in live)
            {
                component.destroyed = true;
            }
            live.Clear();
            coroutines.Clear();
            Time.realtimeSinceStartup = 0;
            PlayerPrefs.values.Clear();
            RemoteSettings.values.Clear();
            AudioListener.volume = 1;
            Analytics.Analytics.events.Clear();
            Advertisements.Advertisement.Reset();
            GoogleMobileAds.Api.InterstitialAd.Reset();
        }
    }
}
