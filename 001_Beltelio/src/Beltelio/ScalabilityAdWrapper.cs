using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

namespace Beltelio
{
    public partial class ScalabilityAdWrapper : MonoBehaviour
    {
        [SerializeField] private HiddenCommand hiddenCommand;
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
                SceneManager.LoadScene(SceneManager.GetActiveScene().name);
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
    }
}
