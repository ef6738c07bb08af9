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
        /// バナーの用意ができるまで待ってから、画面の下端からspacing (ピクセル) 空けて表示する
        /// </summary>
        public IEnumerator CreateBanner(float spacing)
        {
            while (!this.bannerInitComplete)
            {
                yield return null;
            }

            // MAXの座標はdpで左上が原点。アダプティブバナーは画面の横幅いっぱい
            var density = MaxSdkUtils.GetScreenDensity();
            var y = (Screen.height - spacing) / density - MaxSdkUtils.GetAdaptiveBannerHeight();
            MaxSdk.UpdateBannerPosition(this.adKeys.MaxBannerAdUnitId, 0f, y);

            if (this.bannerEnabled)
            {
                MaxSdk.ShowBanner(this.adKeys.MaxBannerAdUnitId);
            }
        }
    }
}
