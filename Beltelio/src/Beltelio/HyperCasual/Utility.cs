/*
 * Static helpers for device details. One builds a metrics dictionary in the form
 * FirebaseWrapper.OnLevelEndCore takes, one checks the current culture's region code, and one
 * parses a version number from Unity's operating system string.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using UnityEngine;

namespace Beltelio.HyperCasual
{
    /// <summary>
    /// 端末情報まわりの共通処理
    /// </summary>
    public static class Utility
    {
        /// <summary>
        /// 端末の計測値 (Firebaseのレベル終了イベント用)
        /// </summary>
        public static Dictionary<string, float> GetMetrics()
        {
            var metrics = new Dictionary<string, float>();
            metrics.Add("systemMemorySize", SystemInfo.systemMemorySize);
            // Managed heap bytes, read without forcing a collection, divided by 1,048,576: for
            // example, 52,428,800 bytes becomes 50 MB.
            metrics.Add("usedMemoryMB", GC.GetTotalMemory(false) / (1024f * 1024f));
            return metrics;
        }

        /// <summary>
        /// 中国の地域設定かどうか
        /// </summary>
        public static bool IsInChina()
        {
            // Decided by the current culture's region setting, not by where the device is.
            return RegionInfo.CurrentRegion.TwoLetterISORegionName == "CN";
        }

        /// <summary>
        /// OSのバージョン ("iOS 17.1" なら 17.1)。読めなければ0
        /// </summary>
        public static float GetOSVersion()
        {
            // Only the first number counts, with at most one fractional part: "17.1.2" yields
            // 17.1. The invariant culture keeps the dot as the separator on any device locale.
            var match = Regex.Match(SystemInfo.operatingSystem, @"\d+(\.\d+)?");
            return match.Success ? float.Parse(match.Value, CultureInfo.InvariantCulture) : 0f;
        }
    }
}
