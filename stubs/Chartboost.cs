// Stand-in for the Chartboost SDK, an ad service. It serves no ads: it caches one ad of each kind
// per location, and what would show on the screen is written as a line.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ChartboostSDK
{
    public class CBLocation
    {
        public static readonly CBLocation Default = new CBLocation("Default");

        readonly string name;

        CBLocation(string name)
        {
            this.name = name;
        }

        public override string ToString()
        {
            return name;
        }
    }

    public static class Chartboost
    {
        public static event Action<CBLocation, int> didCompleteRewardedVideo;

        internal static void CompleteRewardedVideo(CBLocation location, int reward)
        {
            didCompleteRewardedVideo?.Invoke(location, reward);
        }
    }

    public static class CBExternal
    {
        static bool initialized;
        static readonly HashSet<CBLocation> interstitials = new HashSet<CBLocation>();
        static readonly HashSet<CBLocation> rewardedVideos = new HashSet<CBLocation>();

        public static bool isInitialized()
        {
            return initialized;
        }

        public static void initWithAppId(string appId, string appSignature)
        {
            initialized = true;
        }

        public static void cacheInterstitial(CBLocation location)
        {
            interstitials.Add(location);
        }

        public static void cacheRewardedVideo(CBLocation location)
        {
            rewardedVideos.Add(location);
        }

        public static bool hasInterstitial(CBLocation location)
        {
            return interstitials.Contains(location);
        }

        public static bool hasRewardedVideo(CBLocation location)
        {
            return rewardedVideos.Contains(location);
        }

        public static void showInterstitial(CBLocation location)
        {
            if (interstitials.Remove(location))
            {
                Debug.Log("Chartboost interstitial shown at " + location);
            }
        }

        /// <summary>
        /// Plays the cached video to its end. No reward is set for any location here, so it reports 0.
        /// </summary>
        public static void showRewardedVideo(CBLocation location)
        {
            if (rewardedVideos.Remove(location))
            {
                Debug.Log("Chartboost rewarded video played at " + location);
                Chartboost.CompleteRewardedVideo(location, 0);
            }
        }
    }
}
