/*
 * Checks the game's SDK-facing services through the built scene: play time and review requests,
 * remote-config test groups, dynamic render scale, interstitial pacing, banner placement, and
 * Adjust data types. StartGame builds the scene, writes the private review delay into the
 * SystemService with reflection, and runs two frames so the service is started. Private members
 * are reached through the Private binding flags. The static MaxSdk readiness flags are set inside
 * try blocks and cleared in finally, so later tests start with no ad ready.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using Beltelio.HyperCasual;
using com.adjust.sdk;
using Firebase.RemoteConfig;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.Rendering.Universal;
using Xunit;

public class SdkTests : EngineTest
{
    private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

    /// <summary>
    /// The delay is written after the scene is built but before any frame runs, so the service has
    /// it from its first update; zero makes a review due at once.
    /// </summary>
    private static SystemService StartGame(int reviewSeconds = 60)
    {
        Scene.Build();
        var system = UnityEngine.Object.FindObjectOfType<SystemService>();
        typeof(SystemService).GetField("reviewRequestTimeInSeconds", Private).SetValue(system, reviewSeconds);
        PlayerLoop.RunFrames(2);
        return system;
    }

    [Fact]
    public void ALevelStartAndEndRecordsPlayTimeAndAsksForAReviewOnce()
    {
        // Begins with no deferred review request, and counts store review requests before any
        // level runs so only new ones are compared.
        typeof(ReviewService).GetProperty("DeferredRequestTime").SetValue(ReviewService.Instance, null);
        var requests = UnityEngine.iOS.Device.storeReviewRequests;
        var system = StartGame(0);
        Assert.Same(system, MainManager.instance.data.game.system);

        // Two start/end pairs, each with a 20 ms sleep in between, give a total play time of at
        // least 0.04 s, while the review is asked for only once.
        for (int i = 0; i < 2; i++)
        {
            system.OnLevelStart();
            PlayerLoop.RunFrames(3);
            Thread.Sleep(20);
            system.OnLevelEnd();
            PlayerLoop.RunFrames(2);
        }
        var playTime = system.TotalPlayTime;
        Assert.True(playTime >= 0.04);
        Assert.Equal(requests + 1, UnityEngine.iOS.Device.storeReviewRequests);

        // The play time is saved: a restart reads it back.
        PlayerLoop.Clear();
        typeof(MainManager).GetProperty("instance").SetValue(null, null);
        PlayerPrefs.Reload();
        Assert.True(StartGame().TotalPlayTime >= playTime);
    }

    [Fact]
    public void TestGroupValuesComeFromRemoteConfigElseFromTheCallersDefault()
    {
        var system = StartGame();
        var config = FirebaseRemoteConfig.DefaultInstance;
        // Remote keys are the prefix followed by the group index, so "sdkS7" answers group 7 of
        // "sdkS" and nothing answers group 8.
        config.SetRemoteValue("sdkS7", "Blue");
        config.SetRemoteValue("sdkI3", "42");
        // "v9" holds the group number given to test 9, read back at the end.
        config.SetRemoteValue("v9", "1");

        Assert.Equal("Blue", system.GetTestGroupStringValue(7, "sdkS", "Red"));
        Assert.Equal("Red", system.GetTestGroupStringValue(8, "sdkS", "Red"));
        Assert.Equal(42, system.GetTestGroupIntValue(3, "sdkI", 5));
        Assert.Equal(5, system.GetTestGroupIntValue(4, "sdkI", 5));

        // A registered default (prefix + value) is not a delivered value either.
        system.ManualStart(new[] { SystemService.AbTestEntry.CreateBool(9, "sdkB") }, () => { });
        // The source check shows the entry's registered value landed in the config, yet the group
        // read still falls back to the caller's true until "sdkB9" is set.
        Assert.Equal(ValueSource.DefaultValue, config.GetValue("sdkBTrue").Source);
        Assert.True(system.GetTestGroupBoolValue(9, "sdkB", true));
        config.SetRemoteValue("sdkB9", "false");
        Assert.False(system.GetTestGroupBoolValue(9, "sdkB", true));

        // The group number each test was given ("v" + index) is shown by the debug menu.
        Assert.Equal(new List<int> { 1 }, system.Firebase.TestGroupIndices);
    }

    [Fact]
    public void TheRenderScaleStepsWithTheAverageFrameTime()
    {
        var system = StartGame();
        var tryChange = typeof(SystemService).GetMethod("TryChangeResolution", Private);
        var renderScale = typeof(SystemService).GetField("renderScale", Private);
        var asset = (UniversalRenderPipelineAsset)GraphicsSettings.currentRenderPipeline;
        // Runs one resolution check for the given average frame time and returns the private scale
        // after it.
        float Step(double frameTime)
        {
            tryChange.Invoke(system, new object[] { frameTime });
            return (float)renderScale.GetValue(system);
        }

        Assert.Equal(0.9f, Step(0.05), 4);   // slower than 1/30 s: down
        Assert.Equal(0.8f, Step(0.05), 4);
        Assert.False(asset.supportsHDR);      // lower dpi while vmin * scale (8.64) > minVmin (6)
        Assert.Equal(0.8f, Step(0.02), 4);   // between 1/60 and 1/30: kept
        Assert.Equal(0.9f, Step(0.01), 4);   // faster than 1/60 s: up
        Assert.Equal(1.0f, Step(0.01), 4);
        Assert.Equal(1.0f, Step(0.01), 4);   // capped
        // From 0.8, seven slow steps reach 0.1 and the rest stay at the floor, so the checked step
        // still reads 0.1.
        for (int i = 0; i < 12; i++) Step(0.1);
        Assert.Equal(0.1f, Step(0.1), 4);    // floored
        Assert.True(asset.supportsHDR);       // vmin * scale (1.08) is not above minVmin
    }

    [Fact]
    public void AnInterstitialWaitsTheFirstThenTheRegularDurationSinceTheLastAd()
    {
        StartGame();
        var data = MainManager.instance.data;
        data.user.firstTimeInterstitialDuration = 30;
        data.user.interstitialDuration = 60;
        var ad = new AdData();
        var lastAd = typeof(AdData).GetField("_interstitialTime", Private);
        // Moves the private last-ad time into the past so the wait can be checked without real
        // waiting.
        void SecondsAgo(int seconds) => lastAd.SetValue(ad, DateTime.Now.AddSeconds(-seconds));

        Assert.False(ad.IsShowInterstitial(data));
        // 31 s is past the first-time wait of 30 s, so only the missing ad keeps the answer false.
        SecondsAgo(31);
        Assert.False(ad.IsShowInterstitial(data));   // no ad ready
        MaxSdk.interstitialReady = true;
        try
        {
            Assert.True(ad.IsShowInterstitial(data));

            var count = data.user.interstitialCount;
            // Ending an interstitial counts it and restarts the wait, which from then on is the
            // regular 60 s: 31 s is too soon and 61 s is enough.
            ad.OnInterstitialAdEnd(data);
            Assert.Equal(count + 1, data.user.interstitialCount);
            Assert.False(ad.IsShowInterstitial(data));
            SecondsAgo(31);
            Assert.False(ad.IsShowInterstitial(data));
            SecondsAgo(61);
            Assert.True(ad.IsShowInterstitial(data));

            // A rewarded ad restarts the wait.
            ad.OnRewardedAdEnd();
            Assert.False(ad.IsShowInterstitial(data));
        }
        finally
        {
            // The static flag is cleared even when an assertion fails.
            MaxSdk.interstitialReady = false;
        }
    }

    [Fact]
    public void TheBannerIsShownTheSpacingAboveTheScreensBottom()
    {
        // The scene enables the banner; the level's start shows it.
        MaxSdk.bannerShown = false;
        StartGame();
        PlayerLoop.RunFrames(60);
        Assert.True(MaxSdk.bannerShown);
        // CreateBanner is a coroutine; draining it by hand places the banner with 40 pixels of
        // spacing.
        var it = UnityEngine.Object.FindObjectOfType<Beltelio.ScalabilityAdWrapper>().CreateBanner(40f);
        while (it.MoveNext()) { }
        // bannerY plus the adaptive banner height, times the screen density, gives the banner's
        // bottom in pixels, which must sit the spacing above the screen height.
        var bottom = (MaxSdk.bannerY + MaxSdkUtils.GetAdaptiveBannerHeight()) * MaxSdkUtils.GetScreenDensity();
        Assert.Equal(Screen.height - 40f, bottom, 3);
    }

    [Fact]
    public void ARewardedAdWatchedForAGrowthRestartsTheInterstitialWait()
    {
        StartGame();
        PlayerLoop.RunFrames(60);
        var data = MainManager.instance.data;
        data.user.firstTimeInterstitialDuration = 30;
        // A last ad an hour old is far past the 30 s first wait, so an interstitial is due before
        // the reward.
        typeof(AdData).GetField("_interstitialTime", Private).SetValue(data.game.ad, DateTime.Now.AddHours(-1));
        MaxSdk.interstitialReady = MaxSdk.rewardedReady = true;
        try
        {
            Assert.True(data.game.ad.IsShowInterstitial(data));
            var hp = UnityEngine.Object.FindObjectOfType<LevelUiHpGrowthButton>();
            // Runs the HP growth's rewarded flow; with a rewarded ad ready it raises the HP level
            // to 1 within two frames and restarts the interstitial wait.
            hp.StartCoroutine(hp.CoShowReward());
            PlayerLoop.RunFrames(2);
            Assert.Equal(1, data.user.playerHpLevel);
            Assert.False(data.game.ad.IsShowInterstitial(data));
        }
        finally
        {
            MaxSdk.interstitialReady = MaxSdk.rewardedReady = false;
        }
    }

    [Fact]
    public void AdjustResponsesRoundTripAndGranularOptionsPairUp()
    {
        var success = new AdjustSessionSuccess();
        // No response has been built yet, so the getter returns null.
        Assert.Null(success.GetJsonResponse());
        // Numbers come back as strings ("5") and a nested object becomes a nested dictionary, so
        // writing the response out again quotes the count.
        success.BuildJsonResponseFromString("{\"adid\":\"abc\",\"count\":5,\"nested\":{\"key\":\"value\"}}");
        Assert.Equal("abc", success.JsonResponse["adid"]);
        Assert.Equal("5", success.JsonResponse["count"]);
        Assert.Equal("value", ((Dictionary<string, object>)success.JsonResponse["nested"])["key"]);
        Assert.Equal("{\"adid\":\"abc\",\"count\":\"5\",\"nested\":{\"key\":\"value\"}}", success.GetJsonResponse());

        var sharing = new AdjustThirdPartySharing();
        // Options are kept per partner as one flat list, each key followed by its value, in the
        // order added.
        sharing.addGranularOption("facebook", "a", "1");
        sharing.addGranularOption("facebook", "b", "2");
        sharing.addGranularOption("google", "c", "3");
        var options = (Dictionary<string, List<string>>)typeof(AdjustThirdPartySharing).GetField("granularOptions", Private).GetValue(sharing);
        Assert.Equal(new[] { "a", "1", "b", "2" }, options["facebook"]);
        Assert.Equal(new[] { "c", "3" }, options["google"]);

        // Each URL strategy maps to a lower-case, hyphenated name.
        Assert.Equal("data-residency-eu", AdjustUrlStrategy.DataResidencyEU.ToLowerCaseString());
        Assert.Equal("china", AdjustUrlStrategy.China.ToLowerCaseString());
        Assert.Equal("", AdjustUrlStrategy.Default.ToLowerCaseString());
    }
}
