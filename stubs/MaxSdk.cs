// Stand-in for the AppLovin MAX Unity plugin (MaxSdk, MaxSdkBase, MaxSdkCallbacks): InitializeSdk
// raises OnSdkInitializedEvent at once; no ad is ever ready unless a test sets it.
using System;
using UnityEngine;

public class MaxSdkBase
{
    public class SdkConfiguration { }
    public class AdInfo { }
    public class ErrorInfo { }
    public class Reward { }
    public enum BannerPosition { TopLeft, TopCenter, TopRight, Centered, CenterLeft, CenterRight, BottomLeft, BottomCenter, BottomRight }
}

public class MaxSdk : MaxSdkBase
{
    /// <summary>Stand-in only: set by a test to make an interstitial / rewarded ad ready.</summary>
    public static bool interstitialReady;
    public static bool rewardedReady;

    private static bool _hasUserConsent;
    private static bool _doNotSell;
    private static bool _verboseLogging;

    public static void SetHasUserConsent(bool hasUserConsent) => _hasUserConsent = hasUserConsent;
    public static void SetDoNotSell(bool doNotSell) => _doNotSell = doNotSell;
    public static void SetVerboseLogging(bool enabled) => _verboseLogging = enabled;

    public static void SetSdkKey(string sdkKey) { }

    private static bool _initialized;

    public static void InitializeSdk()
    {
        _initialized = true;
        MaxSdkCallbacks.RaiseSdkInitialized(new SdkConfiguration());
    }
    public static bool IsInitialized() => _initialized;

    /// <summary>
    /// The ad unit ID is ignored, so one flag answers for every interstitial unit; the plugin
    /// reports readiness per unit.
    /// </summary>
    public static bool IsInterstitialReady(string adUnitIdentifier) => interstitialReady;
    public static bool IsRewardedAdReady(string adUnitIdentifier) => rewardedReady;

    public static void ShowMediationDebugger() { }

    /// <summary>
    /// Loading does nothing here, so readiness changes only through the test flags; the plugin
    /// requests an ad and raises load callbacks.
    /// </summary>
    public static void LoadInterstitial(string adUnitIdentifier) { }
    public static void LoadRewardedAd(string adUnitIdentifier) { }

    /// <summary>A ready ad is shown and closed at once (a rewarded one pays first); otherwise display fails.</summary>
    public static void ShowInterstitial(string adUnitIdentifier)
    {
        // Callbacks fire synchronously inside the Show call and no displayed event is raised,
        // whereas the plugin shows the ad and reports hiding later.
        if (interstitialReady) MaxSdkCallbacks.Interstitial.RaiseHidden(adUnitIdentifier);
        else MaxSdkCallbacks.Interstitial.RaiseDisplayFailed(adUnitIdentifier);
    }
    public static void ShowRewardedAd(string adUnitIdentifier)
    {
        if (rewardedReady)
        {
            MaxSdkCallbacks.Rewarded.RaiseReceivedReward(adUnitIdentifier);
            MaxSdkCallbacks.Rewarded.RaiseHidden(adUnitIdentifier);
        }
        else MaxSdkCallbacks.Rewarded.RaiseDisplayFailed(adUnitIdentifier);
    }

    /// <summary>Stand-in only: whether the banner is showing.</summary>
    public static bool bannerShown;
    public static void CreateBanner(string adUnitIdentifier, BannerPosition bannerPosition) { }
    public static void ShowBanner(string adUnitIdentifier) => bannerShown = true;
    public static void HideBanner(string adUnitIdentifier) => bannerShown = false;
    /// <summary>Stand-in only: the banner's top-left corner in dp from the screen's top-left.</summary>
    public static float bannerX, bannerY;
    public static void UpdateBannerPosition(string adUnitIdentifier, float x, float y) { bannerX = x; bannerY = y; }
}

public static class MaxSdkUtils
{
    public static float GetScreenDensity() => Screen.dpi / 160f;
    /// <summary>A phone's adaptive banner is 50 dp high.</summary>
    public static float GetAdaptiveBannerHeight(float width = -1f) => 50f;
}

public static class MaxSdkCallbacks
{
    public static event Action<MaxSdkBase.SdkConfiguration> OnSdkInitializedEvent;
    public static event Action<string, MaxSdkBase.AdInfo> OnBannerAdRevenuePaidEvent;

    internal static void RaiseSdkInitialized(MaxSdkBase.SdkConfiguration config) => OnSdkInitializedEvent?.Invoke(config);

    public static class Interstitial
    {
        public static event Action<string, MaxSdkBase.AdInfo> OnAdHiddenEvent;
        public static event Action<string, MaxSdkBase.ErrorInfo, MaxSdkBase.AdInfo> OnAdDisplayFailedEvent;

        internal static void RaiseHidden(string id) => OnAdHiddenEvent?.Invoke(id, new MaxSdkBase.AdInfo());
        internal static void RaiseDisplayFailed(string id) => OnAdDisplayFailedEvent?.Invoke(id, new MaxSdkBase.ErrorInfo(), new MaxSdkBase.AdInfo());
    }

    public static class Rewarded
    {
        public static event Action<string, MaxSdkBase.AdInfo> OnAdHiddenEvent;
        public static event Action<string, MaxSdkBase.ErrorInfo, MaxSdkBase.AdInfo> OnAdDisplayFailedEvent;
        public static event Action<string, MaxSdkBase.Reward, MaxSdkBase.AdInfo> OnAdReceivedRewardEvent;

        internal static void RaiseHidden(string id) => OnAdHiddenEvent?.Invoke(id, new MaxSdkBase.AdInfo());
        internal static void RaiseDisplayFailed(string id) => OnAdDisplayFailedEvent?.Invoke(id, new MaxSdkBase.ErrorInfo(), new MaxSdkBase.AdInfo());
        internal static void RaiseReceivedReward(string id) => OnAdReceivedRewardEvent?.Invoke(id, new MaxSdkBase.Reward(), new MaxSdkBase.AdInfo());
    }
}
