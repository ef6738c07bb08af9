using System;
using UnityEngine;

namespace Beltelio
{
    /// <summary>
    /// MAX / Adjust のキーと広告ユニットID (AdMediationIds.json から読む)
    /// </summary>
    [Serializable]
    public class AdKeys
    {
        [SerializeField] private string maxSdkKey;
        [SerializeField] private string adjustAppToken;
        [SerializeField] private string maxInterstitialAdUnitId;
        [SerializeField] private string maxRewardedAdUnitId;
        [SerializeField] private string maxBannerAdUnitId;

        public virtual string MaxSdkKey => maxSdkKey;
        public virtual string AdjustAppToken => adjustAppToken;
        public virtual string MaxInterstitialAdUnitId => maxInterstitialAdUnitId;
        public virtual string MaxRewardedAdUnitId => maxRewardedAdUnitId;
        public virtual string MaxBannerAdUnitId => maxBannerAdUnitId;

        public static AdKeys Load(string json)
        {
            return JsonUtility.FromJson<AdKeys>(json);
        }
    }
}
