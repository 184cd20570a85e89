// Stand-in for Unity Ads (UnityEngine.Advertisements): no ads are served. Placements are ready once
// initialized; a shown ad stays open until the viewer closes it (Close, stand-in-only), and only then
// does its result callback run.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        private static bool initialized;
        private static ShowOptions open;

        public static void Initialize(string gameId)
        {
            initialized = true;
        }

        public static bool IsReady()
        {
            return initialized;
        }

        public static bool IsReady(string placementId)
        {
            return initialized;
        }

        public static void Show(ShowOptions options)
        {
            open = options;
        }

        public static void Show(string placementId, ShowOptions options)
        {
            open = options;
        }

        /// <summary>
        /// The viewer closes the open ad with the given result. False if no ad is open.
        /// </summary>
        public static bool Close(ShowResult result)
        {
            ShowOptions options = open;
            open = null;
            if (options != null && options.resultCallback != null)
            {
                options.resultCallback(result);
            }
            return options != null;
        }

        internal static void Reset()
        {
            initialized = false;
            open = null;
        }
    }
}
