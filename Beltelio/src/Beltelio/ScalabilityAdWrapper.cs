/*
 * Reads ad keys from a JSON asset and starts the MAX SDK in Start. The SDK's initialized callback
 * then subscribes to banner revenue and creates a bottom-center banner. The bannerInitComplete
 * flag links that callback path to the CreateBanner coroutine, so callers may start the coroutine
 * before the SDK is ready. The coroutine then places the banner and shows it if bannerEnabled is
 * set.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

namespace Beltelio
{
    public partial class ScalabilityAdWrapper : MonoBehaviour
    {
        [SerializeField] private HiddenCommand hiddenCommand;
        /// <summary>
        /// Read only after the coroutine's wait ends, so a value set before the banner is ready
        /// still takes effect.
        /// </summary>
        public bool bannerEnabled;

        private bool bannerInitComplete;
        private bool maxSdkInitComplete;

        private AdKeys adKeys;

        private void Start()
        {
            this.adKeys = AdKeys.Load(TextAssetLoader.Load("AdMediationIds.json"));

            // Subscribe before InitializeSdk so the initialized callback is not missed.
            MaxSdkCallbacks.OnSdkInitializedEvent += this.OnMaxSdkInitialized;
            // Consent settings are fixed and applied before InitializeSdk starts.
            MaxSdk.SetHasUserConsent(true);
            MaxSdk.SetDoNotSell(false);
            MaxSdk.SetVerboseLogging(false);
            MaxSdk.SetSdkKey(this.adKeys.MaxSdkKey);
            MaxSdk.InitializeSdk();
        }

        private void Update()
        {
            if (this.hiddenCommand.IsReload())
            {
            }
        }

        private void OnMaxSdkInitialized(MaxSdkBase.SdkConfiguration config)
        {
            maxSdkInitComplete = true;

            // Banner revenue is only listened for once the SDK reports it is initialized.
            MaxSdkCallbacks.OnBannerAdRevenuePaidEvent += this.OnRevenuePaid;

            this.InitBanner();
        }

        private void OnRevenuePaid(string adUnitId, MaxSdkBase.AdInfo info)
        {
            if (!string.IsNullOrEmpty(adUnitId))
            {
            }
        }

        /// <summary>
        /// MainManagerから呼ばれる (SDKの初期化はStartで行う)
        /// </summary>
        public void Initialize()
        {
        }

        /// <summary>
        /// SDKの初期化後にバナーを用意する
        /// </summary>
        private void InitBanner()
        {
            MaxSdk.CreateBanner(this.adKeys.MaxBannerAdUnitId, MaxSdkBase.BannerPosition.BottomCenter);
            // Setting this flag releases any CreateBanner coroutine waiting in its loop.
            this.bannerInitComplete = true;
        }

        /// <summary>
        /// バナーの用意ができるまで待ってから、画面の下端からspacing (ピクセル) 空けて表示する
        /// </summary>
        public IEnumerator CreateBanner(float spacing)
        {
            // Checks once per frame, and keeps waiting for as long as the SDK initialized callback
            // has not run.
            while (!this.bannerInitComplete)
            {
                yield return null;
            }

            // MAXの座標はdpで左上が原点。アダプティブバナーは画面の横幅いっぱい
            var density = MaxSdkUtils.GetScreenDensity();
            // Example: height 2400 px, spacing 100, density 3, banner 50 dp gives 2300/3 − 50 ≈
            // 716.7 dp for the banner's top edge.
            var y = (Screen.height - spacing) / density - MaxSdkUtils.GetAdaptiveBannerHeight();
            MaxSdk.UpdateBannerPosition(this.adKeys.MaxBannerAdUnitId, 0f, y);

            if (this.bannerEnabled)
            {
                MaxSdk.ShowBanner(this.adKeys.MaxBannerAdUnitId);
            }
        }
    }
}
