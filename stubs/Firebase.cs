// Stand-in for the Firebase Unity SDK (Firebase.RemoteConfig, Firebase.Analytics, Firebase.Crashlytics):
// remote config answers its defaults unless a value was set; analytics events are logged through
// Debug.Log; crash reports (LogException) are written to standard output, not through Debug.Log,
// since the game forwards its log to Crashlytics.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;

namespace Firebase.RemoteConfig
{
    public enum ValueSource { StaticValue, DefaultValue, RemoteValue }

    public struct ConfigValue
    {
        private static readonly string[] _true = { "1", "true", "t", "yes", "y", "on" };
        private readonly string _value;

        internal ConfigValue(string value, ValueSource source)
        {
            _value = value ?? "";
            Source = source;
        }

        public ValueSource Source { get; }
        public string StringValue => _value ?? "";
        public bool BooleanValue => _true.Contains(StringValue.ToLowerInvariant());
        public long LongValue => long.TryParse(StringValue, NumberStyles.Integer, CultureInfo.InvariantCulture, out var v) ? v : 0L;
        public double DoubleValue => double.TryParse(StringValue, NumberStyles.Float, CultureInfo.InvariantCulture, out var v) ? v : 0.0;
    }

    public sealed class FirebaseRemoteConfig
    {
        private readonly Dictionary<string, string> _defaults = new Dictionary<string, string>();
        private readonly Dictionary<string, string> _remote = new Dictionary<string, string>();

        public static FirebaseRemoteConfig DefaultInstance { get; } = new FirebaseRemoteConfig();

        public Task SetDefaultsAsync(IDictionary<string, object> defaults)
        {
            foreach (var pair in defaults) _defaults[pair.Key] = Convert.ToString(pair.Value, CultureInfo.InvariantCulture);
            return Task.CompletedTask;
        }

        public ConfigValue GetValue(string key)
        {
            if (_remote.TryGetValue(key, out var remote)) return new ConfigValue(remote, ValueSource.RemoteValue);
            if (_defaults.TryGetValue(key, out var value)) return new ConfigValue(value, ValueSource.DefaultValue);
            return new ConfigValue("", ValueSource.StaticValue);
        }

        /// <summary>Stand-in only: a value as if delivered by the server (set by a test).</summary>
        public void SetRemoteValue(string key, object value) => _remote[key] = Convert.ToString(value, CultureInfo.InvariantCulture);
    }
}

namespace Firebase.Analytics
{
    public class Parameter
    {
        internal readonly string name;
        internal readonly object value;
        public Parameter(string parameterName, string parameterValue) { name = parameterName; value = parameterValue; }
        public Parameter(string parameterName, long parameterValue) { name = parameterName; value = parameterValue; }
        public Parameter(string parameterName, double parameterValue) { name = parameterName; value = parameterValue; }
        public override string ToString() => name + "=" + Convert.ToString(value, CultureInfo.InvariantCulture);
    }

    public static class FirebaseAnalytics
    {
        private static bool _enabled = true;

        public static void SetAnalyticsCollectionEnabled(bool enabled) => _enabled = enabled;

        public static void LogEvent(string name, params Parameter[] parameters)
        {
            if (_enabled) Debug.Log($"[FirebaseAnalytics] {name} {string.Join(", ", parameters.Select(p => p.ToString()))}");
        }
    }
}

namespace Firebase.Crashlytics
{
    public static class Crashlytics
    {
        public static bool IsCrashlyticsCollectionEnabled { get; set; } = true;

        /// <summary>Stand-in only: the breadcrumbs kept for the next crash report (the game forwards every log line here, so they are not echoed).</summary>
        public static readonly List<string> breadcrumbs = new List<string>();

        public static void Log(string message)
        {
            if (!IsCrashlyticsCollectionEnabled) return;
            breadcrumbs.Add(message);
            // Only the latest ones go with a report.
            if (breadcrumbs.Count > 64) breadcrumbs.RemoveAt(0);
        }

        public static void LogException(Exception exception)
        {
            if (IsCrashlyticsCollectionEnabled) Console.WriteLine("[Crashlytics] " + exception.GetType().Name + ": " + exception.Message);
        }
    }
}
