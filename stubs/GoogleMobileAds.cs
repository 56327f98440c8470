// Stand-in for the Google Mobile Ads (AdMob) plug-in, an ad service. It serves no ads: an ad loads
// when it has an ad unit id, and what would show on the screen is written as a line.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public enum AdPosition
    {
        Top,
        Bottom
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize("Banner");
        public static readonly AdSize IABBanner = new AdSize("IABBanner");
        public static readonly AdSize Leaderboard = new AdSize("Leaderboard");
        public static readonly AdSize MediumRectangle = new AdSize("MediumRectangle");
        public static readonly AdSize SmartBanner = new AdSize("SmartBanner");

        readonly string name;

        AdSize(string name)
        {
            this.name = name;
        }

        public override string ToString()
        {
            return name;
        }
    }

    public class AdRequest
    {
        public readonly Dictionary<string, string> extras;

        AdRequest(Dictionary<string, string> extras)
        {
            this.extras = extras;
        }

        public class Builder
        {
            readonly Dictionary<string, string> extras = new Dictionary<string, string>();

            public Builder AddExtra(string key, string value)
            {
                extras[key] = value;
                return this;
            }

            public AdRequest Build()
            {
                return new AdRequest(extras);
            }
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; set; }
    }

    /// <summary>
    /// What a banner and an interstitial share: the ad unit, the events and the loading.
    /// </summary>
    public class AdView
    {
        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<EventArgs> OnAdLeavingApplication;

        protected readonly string adUnitId;
        protected bool loaded;
        /// <summary>
        /// The request of the last LoadAd.
        /// </summary>
        public AdRequest request;

        protected AdView(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            this.request = request;
            if (string.IsNullOrEmpty(adUnitId))
            {
                OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "No ad unit id." });
                return;
            }
            loaded = true;
            Loaded();
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }

        protected virtual void Loaded()
        {
        }

        protected void Opened()
        {
            OnAdOpening?.Invoke(this, EventArgs.Empty);
        }

        protected void Closed()
        {
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }

    public class BannerView : AdView
    {
        public readonly AdSize adSize;
        public readonly AdPosition position;
        public bool visible;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position) : base(adUnitId)
        {
            this.adSize = adSize;
            this.position = position;
        }

        /// <summary>
        /// A banner shows as soon as it has loaded.
        /// </summary>
        protected override void Loaded()
        {
            Show();
        }

        public void Show()
        {
            visible = true;
            Debug.Log("AdMob banner " + adSize + " shown at " + position);
        }

        public void Hide()
        {
            visible = false;
            Debug.Log("AdMob banner hidden");
        }
    }

    public class InterstitialAd : AdView
    {
        /// <summary>
        /// The interstitial on the screen, if one is.
        /// </summary>
        public static InterstitialAd onScreen;

        public InterstitialAd(string adUnitId) : base(adUnitId)
        {
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        /// <summary>
        /// Shows the loaded ad, which is then used up. It stays on the screen until the player
        /// closes it.
        /// </summary>
        public void Show()
        {
            if (!loaded)
            {
                return;
            }
            loaded = false;
            onScreen = this;
            Debug.Log("AdMob interstitial " + adUnitId + " shown");
            Opened();
        }

        /// <summary>
        /// The player closes the ad on the screen.
        /// </summary>
        public void Close()
        {
            if (onScreen == this)
            {
                onScreen = null;
                Closed();
            }
        }

        public void Destroy()
        {
            loaded = false;
        }
    }
}
