/*
 * Wraps Firebase Analytics, Crashlytics and Remote Config for the game. Level and ad milestones
 * become named analytics events through SetFirebaseEvent. That method also keeps the latest ten
 * event names for a debug view and converts each parameter by its runtime type. Collection has two
 * switches: SetEnableAnalytics sets a user-level flag, and SetAnalyticsCollectionEnabled can turn
 * collection on only while that flag is true. Crashlytics receives plain log lines, and Unity
 * errors and exceptions arrive wrapped as Exception objects.
 */
using System;
using System.Collections.Generic;
using Firebase.Analytics;
using Firebase.Crashlytics;
using Firebase.RemoteConfig;

namespace Beltelio.HyperCasual
{
    /// <summary>
    /// Firebase (Analytics / Crashlytics / Remote Config) をまとめるクラス
    /// </summary>
    public class FirebaseWrapper
    {
        /// <summary>
        /// Remote Config の既定値の登録と値の取得
        /// </summary>
        public class RemoteConfigWrapper
        {
            public void SetDefault(string key, object value)
            {
                // Each call registers one key. The SetDefaultsAsync task is started and not
                // awaited, so a GetValue issued straight afterwards may not see the new default
                // yet.
                FirebaseRemoteConfig.DefaultInstance.SetDefaultsAsync(new Dictionary<string, object> { { key, value } });
            }

            public ConfigValue GetValue(string key)
            {
                return FirebaseRemoteConfig.DefaultInstance.GetValue(key);
            }
        }

        // デバッグメニューに表示する直近のイベント数
        private const int recentEventCapacity = 10;

        /// <summary>
        /// User-level switch. It starts true and is ANDed with the caller's flag in
        /// SetAnalyticsCollectionEnabled.
        /// </summary>
        private bool analyticsEnabled = true;

        public RemoteConfigWrapper RemoteConfig { get; } = new RemoteConfigWrapper();

        /// <summary>
        /// ABテストのグループ番号 (デバッグ表示用)
        /// </summary>
        public List<int> TestGroupIndices { get; } = new List<int>();

        /// <summary>
        /// 直近に送ったイベント名 (古い順)
        /// </summary>
        public List<string> RecentEvents { get; } = new List<string>();

        public void SetEnableAnalytics(bool enabled)
        {
            analyticsEnabled = enabled;
            FirebaseAnalytics.SetAnalyticsCollectionEnabled(enabled);
        }

        public void SetAnalyticsCollectionEnabled(bool enabled)
        {
            // Example: after SetEnableAnalytics(false), SetAnalyticsCollectionEnabled(true) still
            // passes false, so collection stays off until SetEnableAnalytics(true) is called.
            FirebaseAnalytics.SetAnalyticsCollectionEnabled(analyticsEnabled && enabled);
        }

        public void SetEnableCrashlytics(bool enabled)
        {
            Crashlytics.IsCrashlyticsCollectionEnabled = enabled;
        }

        public void SetEnablePerformance(bool enabled)
        {
        }

        public void OnLevelStart()
        {
            SetFirebaseEvent("level_start", new Dictionary<string, object>());
        }

        /// <summary>
        /// 端末の計測値にレベルの経過秒数と平均fpsを加えて返す
        /// </summary>
        public Dictionary<string, float> OnLevelEndCore(Dictionary<string, float> metrics, float elapsedTimeInSeconds, int frames)
        {
            // Writes into the caller's dictionary and returns that same instance, overwriting any
            // existing keys with these names.
            metrics["elapsedTimeInSeconds"] = elapsedTimeInSeconds;
            // Example: 1800 frames over 30 seconds gives 60 fps. Zero or negative elapsed time
            // gives 0 instead of dividing.
            metrics["fps"] = elapsedTimeInSeconds > 0f ? frames / elapsedTimeInSeconds : 0f;
            return metrics;
        }

        public void OnLevelEndFirebaseEvent(bool success, int elapsedTimeInSeconds, float fps)
        {
            var dict = new Dictionary<string, object>();
            // The elapsed time is an int here, so SetFirebaseEvent sends it as an integer
            // parameter, while fps goes as a decimal one.
            dict.Add("elapsed_time", elapsedTimeInSeconds);
            dict.Add("fps", fps);
            // The success flag picks the event name, so a failed level is logged as level_fail
            // with the same parameters.
            SetFirebaseEvent(success ? "level_end" : "level_fail", dict);
        }

        public void OnInterstitialAdEnd()
        {
            SetFirebaseEvent("interstitial_ad_end", new Dictionary<string, object>());
        }

        public void OnRewardedAdEnd()
        {
            SetFirebaseEvent("rewarded_ad_end", new Dictionary<string, object>());
        }

        public void SetFirebaseEvent(string name, Dictionary<string, object> parameters)
        {
            // Example: with ten names held, an eleventh is appended and the one at index 0
            // removed, so the list keeps the latest ten, oldest first. A name is recorded before
            // the event is logged.
            RecentEvents.Add(name);
            if (RecentEvents.Count > recentEventCapacity)
            {
                RecentEvents.RemoveAt(0);
            }

            var list = new List<Parameter>();
            foreach (var pair in parameters)
            {
                // int and long go out as integer parameters, and float and double as decimal ones.
                // Anything else, bool included, is sent as its Convert.ToString text.
                switch (pair.Value)
                {
                    case int i:
                        list.Add(new Parameter(pair.Key, i));
                        break;
                    case long l:
                        list.Add(new Parameter(pair.Key, l));
                        break;
                    case float f:
                        list.Add(new Parameter(pair.Key, f));
                        break;
                    case double d:
                        list.Add(new Parameter(pair.Key, d));
                        break;
                    default:
                        list.Add(new Parameter(pair.Key, Convert.ToString(pair.Value)));
                        break;
                }
            }

            FirebaseAnalytics.LogEvent(name, list.ToArray());
        }

        public void Log(string message)
        {
            Crashlytics.Log(message);
        }

        public void RecordError(string logString, string stackTrace)
        {
            // The message and stack trace are joined by a newline into a new Exception's message,
            // so Crashlytics receives Unity's trace as text, not as that Exception's own stack.
            Crashlytics.LogException(new Exception(logString + "\n" + stackTrace));
        }

        /// <summary>
        /// Builds exactly the same report as RecordError.
        /// </summary>
        public void RecordException(string logString, string stackTrace)
        {
            Crashlytics.LogException(new Exception(logString + "\n" + stackTrace));
        }
    }
}
