using System;
using System.Collections.Generic;
using System.IO;
using App;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

// The stand-ins hold global state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class AdsTests {
    class Game : AppBase { }

    static Game game(string rewardedId) {
        Game app = new Game();
        app.setId_banner("banner-android", "banner-ios");
        app.setId_interstitial("interstitial-android", "interstitial-ios");
        app.setId_rewarded(rewardedId, "rewarded-ios");
        return app;
    }

    /// <summary>
    /// The lines that the ad stand-in writes while run runs: its screen.
    /// </summary>
    static string[] screen(Action run) {
        // Output is captured only while run runs, and the finally block restores the console even
        // if run throws.
        TextWriter console = Console.Out;
        StringWriter screen = new StringWriter();
        Console.SetOut(screen);
        try {
            run();
        } finally {
            Console.SetOut(console);
        }
        // RemoveEmptyEntries drops the empty piece after the last newline, so a run that writes
        // nothing yields an empty array.
        return screen.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries);
    }

    [Fact]
    public void idsAndStoreLinkFollowThePlatform() {
        Game app = game("rewarded-android");
        app.setLinkStore("play-store-link", "app-store-link");
        Assert.Equal(new[] { "play-store-link", "banner-android", "interstitial-android", "rewarded-android" },
            new[] { app.getLinkStore(), app.getId_banner(), app.getId_interstital(), app.getId_rewarded() });
        // Application.platform is global; the finally block resets it to Android so that later
        // tests still get the Android ids.
        Application.platform = RuntimePlatform.IPhonePlayer;
        try {
            Assert.Equal(new[] { "app-store-link", "banner-ios", "interstitial-ios", "rewarded-ios" },
                new[] { app.getLinkStore(), app.getId_banner(), app.getId_interstital(), app.getId_rewarded() });
        } finally {
            Application.platform = RuntimePlatform.Android;
        }
    }

    [Fact]
    public void bannerIsShownAtTheBottomThenHidden() {
        AdsManager ads = AdsManager.createIstance(game("rewarded-android"));
        ads.createBanner(AdSize.Banner, AdPosition.Bottom);
        ads.requestBanner();
        Engine.runFrame(0);
        Assert.Equal(new[] { "banner shown: banner-android Banner at Bottom", "banner hidden: banner-android" },
            screen(() => { ads.showBanner(); ads.hideBanner(); }));
    }

    [Fact]
    public void rewardedVideoPlaysAndRewardsOrFailsToLoad() {
        // The id is empty: the load fails and nothing plays.
        List<string> failing = new List<string>();
        AdsManager ads = AdsManager.createIstance(game(""));
        ads.createRewarded(0);
        // Nothing is requested before the show; the frame then ends the load with the empty id, so
        // only the failed callback is expected and nothing is played.
        Assert.Empty(screen(() => {
            ads.showRewarded(() => failing.Add("rewarded"), () => failing.Add("failed"), () => failing.Add("closed"));
            Engine.runFrame(0);
        }));
        Assert.Equal(new[] { "failed" }, failing);
        Assert.False(ads.isRewarded());

        // A video shown before it is loaded plays once it loads, and the video above no longer listens.
        List<string> calls = new List<string>();
        ads = AdsManager.createIstance(game("rewarded-android"));
        ads.createRewarded(0);
        Assert.Equal(new[] { "RewardBasedVideoAd played: rewarded-android" }, screen(() => {
            ads.showRewarded(() => calls.Add("rewarded"), () => calls.Add("failed"), () => calls.Add("closed"));
            Engine.runFrame(0);
        }));
        Assert.Equal(new[] { "rewarded", "closed" }, calls);
        Assert.Equal(new[] { "failed" }, failing);
        Assert.True(ads.isRewarded());
        // A further frame lets the next video load after the show.
        Engine.runFrame(0);
        Assert.True(ads.isLoadedRewarded());

        // A new manager shows the video that the last one created, with its own callbacks.
        List<string> later = new List<string>();
        AdsManager.createIstance(game("rewarded-android")).showRewarded(() => later.Add("rewarded"), null, () => later.Add("closed"));
        Assert.Equal(new[] { "rewarded", "closed" }, later);
    }

    [Fact]
    public void interstitialWaitsItsTimeBetweenShows() {
        AdsManager ads = AdsManager.createIstance(game("rewarded-android"));
        ads.createInterstitial(30);
        ads.requestInterstital();
        // Worked numbers: the ad records the time at creation; after 29 s, 29 < 30 gives false,
        // and after one more second, 30 >= 30 gives true. This frame also completes the load.
        Engine.runFrame(29);
        Assert.False(ads.canShowInterstitial());
        Engine.runFrame(1);
        Assert.True(ads.canShowInterstitial());
        Assert.Equal(new[] { "InterstitialAd played: interstitial-android" }, screen(ads.showInterstitial));
        // The show resets lastShown to the current time, so the difference is 0 again.
        Assert.False(ads.canShowInterstitial());
    }

    [Fact]
    public void noAdIsRequestedOrShownWhenAdsAreOff() {
        Game app = game("rewarded-android");
        // With ads off, the test expects no line on the screen and no rewarded callback, not even
        // the failed one.
        app.showAds = false;
        AdsManager ads = AdsManager.createIstance(app);
        List<string> calls = new List<string>();
        Assert.Empty(screen(() => {
            ads.createBanner(AdSize.SmartBanner, AdPosition.Top);
            ads.requestBanner();
            ads.showBanner();
            ads.createRewarded(0);
            ads.requestRewarded();
            ads.showRewarded(() => calls.Add("rewarded"), () => calls.Add("failed"), () => calls.Add("closed"));
            ads.createInterstitial(0);
            ads.requestInterstital();
            ads.showInterstitial();

            // Ads on again: neither the banner nor the interstitial was loaded, so neither shows.
            app.showAds = true;
            ads.showBanner();
            ads.showInterstitial();
        }));
        Assert.Empty(calls);
    }
}
