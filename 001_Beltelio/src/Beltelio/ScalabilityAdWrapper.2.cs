using System.Collections;
using UnityEngine;

namespace Beltelio
{
    public partial class ScalabilityAdWrapper
    {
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
            this.bannerInitComplete = true;
        }

        /// <summary>
        /// バナーの用意ができるまで待ってから表示する
        /// </summary>
        public IEnumerator CreateBanner(float spacing)
        {
            while (!this.bannerInitComplete)
            {
                yield return null;
            }

            if (this.bannerEnabled)
            {
                MaxSdk.ShowBanner(this.adKeys.MaxBannerAdUnitId);
            }
        }
    }
}
