/*
 * Tests the ad manager and the AdMob wrapper against fake ad libraries that write a line to the
 * captured console log for each thing they do. Each test builds an AdManager or AdMob, drives it,
 * and then checks counts of log lines, the coins saved in prefs, or the banner's state. Counts are
 * cumulative, so each assertion includes every earlier call in the same test.
 */
using System.Text.RegularExpressions;
using ChartboostSDK;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class AdTests : TestBase
{
    /// <summary>
    /// Sequence 0 holds the given networks with Chartboost as its fail-over, and skipFirst is left
    /// at its default. Awake and then OnEnable are sent by hand, in the order a scene load would
    /// call them.
    /// </summary>
    static AdManager NewAdManager(params AdNetwork[] networks)
    {
        var ads = new GameObject("AdManager").AddComponent<AdManager>();
        ads.adSequences = new[] { new AdSequence { adSequence = networks, failOver = AdNetwork.CHARTBOOST } };
        ads.gameObject.SendMessage("Awake");
        ads.gameObject.SendMessage("OnEnable");
        return ads;
    }

    /// <summary>
    /// Escaping keeps any regex characters in the text literal, and the count covers everything
    /// logged since the test began.
    /// </summary>
    int Count(string line)
    {
        return Regex.Matches(log.ToString(), Regex.Escape(line)).Count;
    }

    [Fact]
    public void A_second_ad_manager_destroys_itself()
    {
        // Loading scene 1 twice adds a second AdManager, and the test expects only the first to
        // remain and to stay the Instance.
        Host.Load(1);
        var first = Find<AdManager>();
        Host.Load(1);
        Assert.Single(GameObject.live, go => go.GetComponent<AdManager>() != null);
        Assert.Same(first, AdManager.Instance);
    }

    [Fact]
    public void A_sequence_skips_its_first_call_rotates_falls_over_and_shows_nothing_with_NoAds()
    {
        // The cached Chartboost interstitial gives the fail-over something to show. The first call
        // is skipped and the second plays Unity Ads. The third moves to the AdMob entry and is
        // expected to show Chartboost instead. The fourth wraps back to Unity Ads, and the NoAds
        // pref then stops any further ad.
        CBExternal.cacheInterstitial(CBLocation.Default);
        var ads = NewAdManager(AdNetwork.UNITYADS, AdNetwork.ADMOBINTERSTITIAL);
        ads.ShowSequence(0);
        Assert.Equal(0, Count("Unity Ads ad played"));
        ads.ShowSequence(0);
        Assert.Equal(1, Count("Unity Ads ad played"));
        ads.ShowSequence(0);
        Assert.Equal(1, Count("Chartboost interstitial shown"));
        ads.ShowSequence(0);
        Assert.Equal(2, Count("Unity Ads ad played"));
        PlayerPrefs.SetString("NoAds", "true");
        ads.ShowSequence(0);
        Assert.Equal(2, Count("Unity Ads ad played"));
    }

    [Theory]
    [InlineData(AdNetwork.UNITYADSREWARDEDVIDEO, ShowResult.Finished, 50)]
    [InlineData(AdNetwork.UNITYADSREWARDEDVIDEO, ShowResult.Skipped, 0)]
    [InlineData(AdNetwork.UNITYADSREWARDEDVIDEO, ShowResult.Failed, 0)]
    [InlineData(AdNetwork.CHARTBOOSTREWARDEDVIDEO, ShowResult.Finished, 50)]
    public void Rewarded_videos_pay_50_coins_only_when_watched_to_the_end(AdNetwork network, ShowResult result, int coins)
    {
        // The fake result decides how the Unity video ends. Turning off skipFirst lets the very
        // first call show, so the coin total comes from that one ad.
        Advertisement.result = result;
        CBExternal.cacheRewardedVideo(CBLocation.Default);
        var ads = NewAdManager(network);
        ads.adSequences[0].skipFirst = false;
        ads.ShowSequenceRewarded(0);
        Assert.Equal(coins, PlayerPrefs.GetInt("totalCoins"));
    }

    [Fact]
    public void The_banner_is_requested_at_the_chosen_size_shown_and_hidden()
    {
        // The manager is built by hand so the banner options are set before Awake. The banner is
        // expected to be visible as soon as Awake has run.
        var ads = new GameObject("AdManager").AddComponent<AdManager>();
        ads.admobBanner = true;
        ads.admobBannerSize = BannerSize.Leaderboard;
        ads.aSAdmobBannerID = "banner";
        ads.gameObject.SendMessage("Awake");
        var banner = Field<AdMob>(ads, "adMob").bannerView;
        Assert.Same(AdSize.Leaderboard, banner.adSize);
        Assert.True(banner.visible);
        ads.HideBanner();
        Assert.False(banner.visible);
        ads.ShowBanner();
        Assert.True(banner.visible);
    }

    [Fact]
    public void An_interstitial_shows_once_per_load_and_loads_again_when_closed()
    {
        // A loaded interstitial shows once and then refuses. Closing it is expected to start a new
        // load that replaces the private field, so a later show succeeds.
        var adMob = new AdMob();
        adMob.RequestInterstitial("interstitial");
        Assert.True(adMob.ShowInterstitial());
        Assert.False(adMob.ShowInterstitial());
        var shown = InterstitialAd.onScreen;
        shown.Close();
        Assert.NotSame(shown, Field<InterstitialAd>(adMob, "interstitial"));
        Assert.True(adMob.ShowInterstitial());
    }

    [Fact]
    public void A_failed_interstitial_retries_and_stops_after_20_failures()
    {
        // The empty ID makes every load fail, and 21 handler lines are expected. The refused show
        // must leave "already showed" as the last logged line.
        var adMob = new AdMob();
        adMob.RequestInterstitial("");
        Assert.Equal(21, Count("HandleInterstitialFailedToLoad"));
        Assert.False(adMob.ShowInterstitial());
        Assert.EndsWith("Interstitial already showed", log.ToString().Trim());
    }

    [Theory]
    [InlineData(1, "1")]
    [InlineData(2, "0")]
    public void Ad_requests_ask_for_non_personalized_ads_when_AdmobGdpr_is_1(int gdpr, string npa)
    {
        // A value of 1 must give npa "1", and any other value, such as 2, must give "0".
        PlayerPrefs.SetInt("AdmobGdpr", gdpr);
        var adMob = new AdMob();
        adMob.RequestBanner("banner", AdSize.Banner, AdPosition.Top);
        Assert.Equal(npa, adMob.bannerView.request.extras["npa"]);
    }
}
