/*
 * Detects a hidden reload gesture: quick taps in the screen's top-left corner. IsReload is polled
 * each frame and keeps the run count and last tap time between calls; a tap outside the corner, or
 * after too long a gap, restarts the run.
 */
using System;
using UnityEngine;

namespace Beltelio
{
    /// <summary>
    /// 隠しコマンドの判定
    /// </summary>
    [Serializable]
    public class HiddenCommand
    {
        [SerializeField] private int tapCount = 5; // 必要なタップ数
        [SerializeField] private float tapInterval = 0.5f; // タップの間隔 (秒) の上限
        [SerializeField] private float areaRatio = 0.15f; // 左上の判定範囲 (画面幅に対する割合)

        private int tapped;
        private float lastTapTime;

        /// <summary>
        /// リロードの隠しコマンドが入力されたかどうか (毎フレーム呼ぶ)
        /// 画面左上を続けてtapCount回タップすると、そのフレームだけtrueを返す
        /// </summary>
        public bool IsReload()
        {
            if (!Input.GetMouseButtonDown(0))
            {
                return false;
            }

            var position = Input.mousePosition;
            var size = Screen.width * areaRatio;
            // Mouse y grows upward, so the top edge is Screen.height; a 1080-wide screen gives a
            // 162-pixel corner square.
            if (position.x > size || position.y < Screen.height - size)
            {
                tapped = 0;
                return false;
            }

            // Unscaled time keeps the gap check working while timeScale is 0.
            tapped = (tapped > 0 && Time.unscaledTime - lastTapTime <= tapInterval) ? tapped + 1 : 1;
            lastTapTime = Time.unscaledTime;
            if (tapped < tapCount)
            {
                return false;
            }

            // The next gesture needs a full run again.
            tapped = 0;
            return true;
        }
    }
}
