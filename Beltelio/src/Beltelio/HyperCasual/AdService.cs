/*
 * Loads interstitial and rewarded ads through the MAX SDK and plays them as coroutines. Initialize
 * reads the ad unit IDs and subscribes to the SDK callbacks, and once the SDK reports ready both
 * ad types are requested. After that, Update retries any ad that is not loaded, on a timer.
 * CoPlayInterstitial and CoPlayRewarded set AdPlaying, show the ad, wait until the hidden or
 * display-failed callback clears the flag, then request the next ad. The retry timer is held while
 * an ad plays and between CoSuspend and CoResume, and LastAdShown and LastRewardedReceived report
 * what the last play achieved.
 */
using System;
using System.Collections;
using UnityEngine;

namespace Beltelio.HyperCasual
{
    /// <summary>
    /// インタースティシャル/リワード広告 (MAX) の読み込みと再生
    /// </summary>
    [Serializable]
    public class AdService
    {
        /// <summary>
        /// Filled only by Initialize, so members that read it, such as HideBanner, need Initialize
        /// to have run first.
        /// </summary>
        private AdKeys adKeys;

        // 読み込めていない広告を読み直す間隔 (秒)
        private const float reloadInterval = 10f;
        /// <summary>
        /// Unscaled seconds since the last reload check. It grows only while initialized, idle and
        /// not suspended, so time spent in an ad or a suspend does not count toward the interval.
        /// </summary>
        private float reloadTime;
        /// <summary>
        /// Set by CoSuspend and cleared by CoResume; while it is set, Update neither counts time
        /// nor reloads.
        /// </summary>
        private bool suspended;

        /// <summary>
        /// MAXの初期化が終わったかどうか
        /// </summary>
        public bool Initialized { get; private set; }

        /// <summary>
        /// 広告を再生中かどうか
        /// </summary>
        public bool AdPlaying { get; private set; }

        /// <summary>
        /// 直近の再生で広告が表示されたかどうか
        /// </summary>
        public bool LastAdShown { get; private set; }

        /// <summary>
        /// 直近のリワード再生で報酬を受け取ったかどうか
        /// </summary>
        public bool LastRewardedReceived { get; private set; }

        /// <summary>
        /// True only after the SDK has reported ready and MAX has an interstitial loaded for the
        /// configured unit; CoPlayInterstitial skips playback otherwise.
        /// </summary>
        public bool AdditionalInterstitialAvailable => Initialized && MaxSdk.IsInterstitialReady(adKeys.MaxInterstitialAdUnitId);

        /// <summary>
        /// Rewarded counterpart of the check above, gating CoPlayRewarded.
        /// </summary>
        public bool AdditionalRewardedAvailable => Initialized && MaxSdk.IsRewardedAdReady(adKeys.MaxRewardedAdUnitId);

        public void Initialize()
        {
            adKeys = AdKeys.Load(TextAssetLoader.Load("AdMediationIds.json"));

            // The SDK itself is started by ScalabilityAdWrapper; this only listens for it.
            MaxSdkCallbacks.OnSdkInitializedEvent += OnSdkInitialized;
            // Both ad types share the same hidden and display-failed handlers, so AdPlaying is
            // cleared whichever type is on screen.
            MaxSdkCallbacks.Interstitial.OnAdHiddenEvent += OnAdHidden;
            MaxSdkCallbacks.Interstitial.OnAdDisplayFailedEvent += OnAdDisplayFailed;
            MaxSdkCallbacks.Rewarded.OnAdHiddenEvent += OnAdHidden;
            MaxSdkCallbacks.Rewarded.OnAdDisplayFailedEvent += OnAdDisplayFailed;
            MaxSdkCallbacks.Rewarded.OnAdReceivedRewardEvent += OnAdReceivedReward;

            // If the SDK has already finished initializing, the handler is run directly. Its
            // Initialized check turns a later event into a no-op.
            if (MaxSdk.IsInitialized())
            {
                OnSdkInitialized(null);
            }
        }

        public void Update()
        {
            // 読み込めていない広告は一定間隔で読み直す (再生中とサスペンド中は除く)
            if (!Initialized || AdPlaying || suspended)
            {
                return;
            }

            // Unscaled time keeps the timer running when Time.timeScale is 0. At 60 fps each call
            // adds about 0.0167 s, so a check happens roughly every 600 frames.
            reloadTime += Time.unscaledDeltaTime;
            if (reloadTime < reloadInterval)
            {
                return;
            }

            // The timer is reset before loading, so a load that fails is retried only after
            // another full interval.
            reloadTime = 0f;
            if (!MaxSdk.IsInterstitialReady(adKeys.MaxInterstitialAdUnitId))
            {
                MaxSdk.LoadInterstitial(adKeys.MaxInterstitialAdUnitId);
            }

            if (!MaxSdk.IsRewardedAdReady(adKeys.MaxRewardedAdUnitId))
            {
                LoadRewarded();
            }
        }

        /// <summary>
        /// 全画面広告から戻っても縦画面のままにする
        /// </summary>
        public void ConfigureOrientation()
        {
            Screen.orientation = ScreenOrientation.Portrait;
        }

        /// <summary>
        /// 最低限のトラッキング (計測SDKの開始) を有効にする。計測SDKはこのプロジェクトに含まれない
        /// </summary>
        public void EnableTrackingMinimum()
        {
        }

        public void ShowMediationDebugger()
        {
            MaxSdk.ShowMediationDebugger();
        }

        public void HideBanner()
        {
            MaxSdk.HideBanner(adKeys.MaxBannerAdUnitId);
        }

        public void LoadRewarded()
        {
            MaxSdk.LoadRewardedAd(adKeys.MaxRewardedAdUnitId);
        }

        public IEnumerator CoPlayInterstitial()
        {
            // Cleared up front so that a caller reading LastAdShown after the early exit sees
            // false.
            LastAdShown = false;
            if (!AdditionalInterstitialAvailable)
            {
                yield break;
            }

            // Set before showing: if the SDK raises hidden or display-failed synchronously inside
            // ShowInterstitial, the handler clears the flag and the loop below exits at once.
            AdPlaying = true;
            MaxSdk.ShowInterstitial(adKeys.MaxInterstitialAdUnitId);
            // Waits one frame per pass until OnAdHidden or OnAdDisplayFailed clears AdPlaying. If
            // neither callback arrives, this coroutine does not finish.
            while (AdPlaying)
            {
                yield return null;
            }

            // A new interstitial is requested whether the ad was shown or failed to display.
            MaxSdk.LoadInterstitial(adKeys.MaxInterstitialAdUnitId);
        }

        public IEnumerator CoPlayRewarded()
        {
            LastAdShown = false;
            // LastRewardedReceived turns true only if OnAdReceivedReward fires during this play,
            // independently of LastAdShown.
            LastRewardedReceived = false;
            if (!AdditionalRewardedAvailable)
            {
                yield break;
            }

            AdPlaying = true;
            MaxSdk.ShowRewardedAd(adKeys.MaxRewardedAdUnitId);
            while (AdPlaying)
            {
                yield return null;
            }

            LoadRewarded();
        }

        public IEnumerator CoSuspend()
        {
            suspended = true;
            yield break;
        }

        public IEnumerator CoResume(bool shortSuspend)
        {
            // Clearing the flag lets Update resume counting from the value reloadTime held before
            // the suspend, because it was not reset.
            suspended = false;
            // 長く離れていた場合は読み込み済みの広告が古くなっているので読み直す
            if (!shortSuspend && Initialized)
            {
                MaxSdk.LoadInterstitial(adKeys.MaxInterstitialAdUnitId);
                LoadRewarded();
            }

            yield break;
        }

        private void OnSdkInitialized(MaxSdkBase.SdkConfiguration config)
        {
            // Guards against the double call that can occur when Initialize invokes this directly
            // and the SDK event also fires.
            if (Initialized)
            {
                return;
            }

            Initialized = true;
            MaxSdk.LoadInterstitial(adKeys.MaxInterstitialAdUnitId);
            LoadRewarded();
        }

        private void OnAdHidden(string adUnitId, MaxSdkBase.AdInfo info)
        {
            LastAdShown = true;
            AdPlaying = false;
        }

        private void OnAdDisplayFailed(string adUnitId, MaxSdkBase.ErrorInfo error, MaxSdkBase.AdInfo info)
        {
            // A failed display leaves LastAdShown false, which is how callers tell a failure apart
            // from an ad that was shown.
            AdPlaying = false;
        }

        private void OnAdReceivedReward(string adUnitId, MaxSdkBase.Reward reward, MaxSdkBase.AdInfo info)
        {
            LastRewardedReceived = true;
        }
    }
}
