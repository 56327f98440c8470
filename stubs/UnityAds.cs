// Stand-in for Unity Ads (UnityEngine.Advertisements), an ad service. It serves no ads: once
// initialized an ad is ready, and playing one is written as a line.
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
        /// <summary>
        /// How the player leaves the next ad: watched to the end, unless a test sets another.
        /// </summary>
        public static ShowResult result = ShowResult.Finished;

        public static bool isSupported => true;
        public static bool isInitialized { get; private set; }

        public static void Initialize(string gameId)
        {
            isInitialized = true;
        }

        public static bool IsReady()
        {
            return isInitialized;
        }

        public static bool IsReady(string placementId)
        {
            return isInitialized;
        }

        public static void Show()
        {
            Debug.Log("Unity Ads ad played");
        }

        public static void Show(string placementId, ShowOptions options)
        {
            Debug.Log("Unity Ads " + placementId + " played");
            options.resultCallback?.Invoke(result);
        }
    }
}
