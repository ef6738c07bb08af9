// Stand-in for Unity's services: Debug (to standard output and Application.logMessageReceived),
// Application, PlayerPrefs (kept in a file), JsonUtility (public and [SerializeField] fields),
// Resources (registered prefabs and files under a Resources folder), Screen and Input (fed by the host),
// the store review prompt (UnityEngine.iOS.Device) and the attributes the scripts carry.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization.Metadata;

namespace UnityEngine
{
    public enum LogType { Error, Assert, Warning, Log, Exception }

    public static class Debug
    {
        public static void Log(object message) => Write(LogType.Log, message);
        public static void LogWarning(object message) => Write(LogType.Warning, message);
        public static void LogError(object message) => Write(LogType.Error, message);
        public static void LogException(Exception e) => Write(LogType.Exception, e.GetType().Name + ": " + e.Message, e.StackTrace);
        private static void Write(LogType type, object message, string stackTrace = "")
        {
            var text = message?.ToString() ?? "Null";
            Console.WriteLine(type == LogType.Log ? text : $"{type}: {text}");
            Application.RaiseLog(text, stackTrace, type);
        }
    }

    public enum SystemLanguage { Japanese, English, Chinese, ChineseSimplified, ChineseTraditional, Korean, Unknown }
    public enum RuntimePlatform { Android, IPhonePlayer, OSXEditor, WindowsEditor, LinuxEditor, LinuxPlayer }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;
        internal static void RaiseLog(string c, string s, LogType t) => logMessageReceived?.Invoke(c, s, t);
        public delegate void LowMemoryCallback();
        public static event LowMemoryCallback lowMemory;
        /// <summary>Where PlayerPrefs and saved files go; the host may point it elsewhere.</summary>
        public static string persistentDataPath { get; set; } = Path.Combine(AppContext.BaseDirectory, "persistent");
        public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;
        /// <summary>
        /// These are fixed values here; Unity reports true inside the editor and gives the version
        /// set in the player settings.
        /// </summary>
        public static bool isEditor => false;
        public static string version => "1.0.0";
    }

    public static class SystemInfo
    {
        /// <summary>
        /// These are fixed answers, not read from the device as Unity's SystemInfo does.
        /// </summary>
        public static string deviceName => "stand-in";
        public static string operatingSystem => "Android OS 13";
        public static int systemMemorySize => 4096;
    }

    public static class QualitySettings
    {
        public static int antiAliasing { get; set; }
    }

    public static class PlayerPrefs
    {
        private static Dictionary<string, string> _values;
        private static string FilePath => Path.Combine(Application.persistentDataPath, "playerprefs.json");
        private static Dictionary<string, string> Values
        {
            get
            {
                if (_values == null)
                    _values = File.Exists(FilePath) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath)) : new Dictionary<string, string>();
                return _values;
            }
        }
        /// <summary>Drops what is held in memory, so the next read comes from the file (a restart).</summary>
        public static void Reload() => _values = null;
        /// <summary>
        /// Every set rewrites the whole file at once; Unity keeps changes in memory until Save is
        /// called or the application quits.
        /// </summary>
        private static void Set(string key, string value) { Values[key] = value; Save(); }
        public static void SetString(string key, string value) => Set(key, value);
        public static string GetString(string key, string defaultValue = "") => Values.TryGetValue(key, out var v) ? v : defaultValue;
        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(Values));
        }
    }

    internal static class Serialization
    {
        public static bool IsSerialized(FieldInfo f) =>
            !f.IsStatic && !f.IsInitOnly && !f.IsNotSerialized && !f.IsLiteral && (f.IsPublic || f.IsDefined(typeof(SerializeField), true))
            && !f.FieldType.IsSubclassOf(typeof(Delegate));

        /// <summary>As Unity's serializer does: a serialized field of a plain [Serializable] class is never null.</summary>
        public static void FillPlainFields(object target)
        {
            foreach (var f in Fields(target.GetType()))
            {
                var t = f.FieldType;
                if (f.GetValue(target) != null || !t.IsClass || t.IsAbstract || t.IsArray || !t.IsSerializable || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) continue;
                if (t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) == null) continue;
                f.SetValue(target, Activator.CreateInstance(t, true));
            }
        }

        public static IEnumerable<FieldInfo> Fields(Type type)
        {
            var chain = new List<Type>();
            for (var t = type; t != null && t != typeof(object) && t != typeof(Object) && t != typeof(ScriptableObject) && t != typeof(MonoBehaviour); t = t.BaseType) chain.Insert(0, t);
            return chain.SelectMany(t => t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)).Where(IsSerialized);
        }
    }

    public static class JsonUtility
    {
        private static readonly JsonSerializerOptions _options = new JsonSerializerOptions
        {
            NumberHandling = System.Text.Json.Serialization.JsonNumberHandling.AllowNamedFloatingPointLiterals,
            TypeInfoResolver = new DefaultJsonTypeInfoResolver { Modifiers = { UnityFields } },
        };
        private static readonly JsonSerializerOptions _pretty = new JsonSerializerOptions(_options) { WriteIndented = true };

        private static void UnityFields(JsonTypeInfo info)
        {
            if (info.Kind != JsonTypeInfoKind.Object) return;
            info.Properties.Clear();
            if (info.CreateObject == null && !info.Type.IsAbstract && !info.Type.IsInterface) info.CreateObject = () => Activator.CreateInstance(info.Type, true);
            foreach (var f in Serialization.Fields(info.Type))
            {
                if (typeof(Object).IsAssignableFrom(f.FieldType)) continue;
                // A list of other assets is read as their paths under Resources, as the build would link them.
                var element = f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>) ? f.FieldType.GetGenericArguments()[0] : null;
                if (element != null && typeof(Object).IsAssignableFrom(element))
                {
                    var paths = info.CreateJsonPropertyInfo(typeof(List<string>), f.Name);
                    paths.Set = (o, v) =>
                    {
                        var list = (System.Collections.IList)Activator.CreateInstance(f.FieldType);
                        foreach (var path in (List<string>)v) list.Add(Resources.Load(path, element));
                        f.SetValue(o, list);
                    };
                    info.Properties.Add(paths);
                    continue;
                }
                var p = info.CreateJsonPropertyInfo(f.FieldType, f.Name);
                p.Get = o => f.GetValue(o);
                p.Set = (o, v) => f.SetValue(o, v);
                info.Properties.Add(p);
            }
        }

        public static string ToJson(object obj, bool prettyPrint = false) => obj == null ? "" : JsonSerializer.Serialize(obj, obj.GetType(), prettyPrint ? _pretty : _options);
        public static T FromJson<T>(string json) => (T)FromJson(json, typeof(T));
        public static object FromJson(string json, Type type) => string.IsNullOrEmpty(json) ? null : JsonSerializer.Deserialize(json, type, _options);
        public static void FromJsonOverwrite(string json, object target)
        {
            var fresh = FromJson(json, target.GetType());
            var fields = JsonDocument.Parse(json).RootElement.EnumerateObject().Select(p => p.Name).ToHashSet();
            foreach (var f in Serialization.Fields(target.GetType())) if (fields.Contains(f.Name)) f.SetValue(target, f.GetValue(fresh));
        }
    }

    public class TextAsset : Object
    {
        public TextAsset(string text) { this.text = text; }
        public string text { get; }
    }

    public static class Resources
    {
        private static readonly Dictionary<string, Object> _registered = new Dictionary<string, Object>();
        /// <summary>The Resources folder on disk (copied beside the program).</summary>
        public static string root = Path.Combine(AppContext.BaseDirectory, "Resources");
        /// <summary>The host registers the prefabs a scene's build would hold.</summary>
        public static void Register(string path, Object asset) => _registered[path] = asset;

        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));
        public static Object Load(string path, Type type)
        {
            if (_registered.TryGetValue(path, out var asset))
            {
                if (type.IsInstanceOfType(asset)) return asset;
                if (asset is GameObject go && typeof(Component).IsAssignableFrom(type)) return go.GetComponent(type);
            }
            var dir = Path.GetDirectoryName(Path.Combine(root, path));
            var file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault(f => !f.EndsWith(".meta")) : null;
            if (file == null) return null;
            if (typeof(ScriptableObject).IsAssignableFrom(type))
            {
                var json = File.ReadAllText(file);
                // As in Unity's asset files, m_Script names the asset's own class when a base class is asked for.
                var script = JsonDocument.Parse(json).RootElement.TryGetProperty("m_Script", out var name)
                    ? AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(name.GetString())).FirstOrDefault(t => t != null) : null;
                var so = ScriptableObject.CreateInstance(script ?? type);
                JsonUtility.FromJsonOverwrite(json, so);
                so.name = Path.GetFileName(path);
                return so;
            }
            // Other types, such as Texture2D or Sprite, are never loaded from disk here and give
            // null, where Unity would load the imported asset.
            return type.IsAssignableFrom(typeof(TextAsset)) ? new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) } : null;
        }
        /// <summary>
        /// The body is empty, so nothing is unloaded; Unity frees assets no longer referenced and
        /// returns an operation to wait on.
        /// </summary>
        public static void UnloadUnusedAssets() { }
    }

    public static class Screen
    {
        public static int width { get; set; } = 1080;
        public static int height { get; set; } = 1920;
        public static float dpi { get; set; } = 440;
        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.Portrait;
    }

    public enum ScreenOrientation { Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
    }

    /// <summary>The host sets the pointer and keys before a frame; the "down"/"up" flags last that frame.</summary>
    public static class Input
    {
        private static bool _pressed, _down, _up;
        private static readonly HashSet<KeyCode> _keysDown = new HashSet<KeyCode>();
        public static Vector3 mousePosition { get; private set; }
        public static void SetPointer(Vector2 position, bool pressed)
        {
            mousePosition = position;
            if (pressed && !_pressed) _down = true;
            if (!pressed && _pressed) _up = true;
            _pressed = pressed;
        }
        public static void PressKey(KeyCode key) => _keysDown.Add(key);
        internal static void EndFrame() { _down = _up = false; _keysDown.Clear(); }
        /// <summary>
        /// Only button 0 ever reports pressed; Unity also tracks the right and middle buttons.
        /// </summary>
        public static bool GetMouseButton(int button) => button == 0 && _pressed;
        public static bool GetMouseButtonDown(int button) => button == 0 && _down;
        public static bool GetKeyDown(KeyCode key) => _keysDown.Contains(key);
    }

    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)] public sealed class ContextMenu : Attribute { public ContextMenu(string itemName) { } }
    [AttributeUsage(AttributeTargets.Class)] public sealed class CreateAssetMenuAttribute : Attribute { public string fileName { get; set; } public string menuName { get; set; } }
    [AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteAlways : Attribute { }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0, m_Type1;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }
}

namespace UnityEngine.iOS
{
    /// <summary>The store review prompt: logged and counted, never shown.</summary>
    public static class Device
    {
        /// <summary>Stand-in only: how many times the review prompt was asked for.</summary>
        public static int storeReviewRequests;

        public static bool RequestStoreReview()
        {
            storeReviewRequests++;
            Debug.Log("[StoreReview] review requested");
            return true;
        }
    }
}
