// Stand-in for Unity's rendering, animation, particles and audio (Camera, Mesh, renderers,
// Material, Light, Animator, ParticleSystem, AnimationCurve, Sprite, textures): nothing is drawn;
// each keeps the values set on it. Camera projects world to screen with a plain perspective formula.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Rendering
{
    public enum IndexFormat { UInt16, UInt32 }
    public enum ShadowCastingMode { Off, On, TwoSided, ShadowsOnly }
    public abstract class RenderPipelineAsset : ScriptableObject { }
    public static class GraphicsSettings
    {
        /// <summary>The project renders with URP, so its asset is the current pipeline.</summary>
        public static RenderPipelineAsset currentRenderPipeline { get; set; } = new Universal.UniversalRenderPipelineAsset();
        public static bool lightsUseLinearIntensity { get; set; }
        public static bool lightsUseColorTemperature { get; set; }
    }
}

namespace UnityEngine
{
    public enum FogMode { Linear = 1, Exponential, ExponentialSquared }

    public static class RenderSettings
    {
        public static bool fog { get; set; }
        public static Color fogColor { get; set; }
        public static FogMode fogMode { get; set; }
        public static float fogDensity { get; set; }
        public static float fogStartDistance { get; set; }
        public static float fogEndDistance { get; set; }
        public static Color ambientLight { get; set; }
        public static Material skybox { get; set; }
    }

    public class Camera : Behaviour
    {
        public static Camera main => Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.CompareTag("MainCamera") && c.enabled) ?? Object.FindObjectOfType<Camera>();
        public float fieldOfView { get; set; } = 60f;
        public float orthographicSize { get; set; } = 5f;
        public bool orthographic { get; set; }
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000f;
        public Color backgroundColor { get; set; }
        public RenderTexture targetTexture { get; set; }
        public int cullingMask { get; set; } = -1;
        public float depth { get; set; }
        public int pixelWidth => Screen.width;
        public int pixelHeight => Screen.height;
        public float aspect => (float)Screen.width / Screen.height;

        /// <summary>x, y in pixels; z is the distance in front of the camera.</summary>
        public Vector3 WorldToScreenPoint(Vector3 world)
        {
            var p = transform.InverseTransformPoint(world);
            var halfH = orthographic ? orthographicSize : Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) * Math.Max(p.z, 1e-5f);
            var halfW = halfH * aspect;
            return new Vector3((p.x / halfW * 0.5f + 0.5f) * Screen.width, (p.y / halfH * 0.5f + 0.5f) * Screen.height, p.z);
        }
        public Vector3 ScreenToWorldPoint(Vector3 screen)
        {
            var z = screen.z;
            var halfH = orthographic ? orthographicSize : Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) * z;
            var halfW = halfH * aspect;
            var local = new Vector3((screen.x / Screen.width - 0.5f) * 2f * halfW, (screen.y / Screen.height - 0.5f) * 2f * halfH, z);
            return transform.TransformPoint(local);
        }
        public Vector3 WorldToViewportPoint(Vector3 world) { var s = WorldToScreenPoint(world); return new Vector3(s.x / Screen.width, s.y / Screen.height, s.z); }
        public Vector3 ViewportToWorldPoint(Vector3 v) => ScreenToWorldPoint(new Vector3(v.x * Screen.width, v.y * Screen.height, v.z));
        public Ray ScreenPointToRay(Vector3 screen)
        {
            var far = ScreenToWorldPoint(new Vector3(screen.x, screen.y, 1f));
            var origin = orthographic ? ScreenToWorldPoint(new Vector3(screen.x, screen.y, 0f)) : transform.position;
            return new Ray(origin, far - origin);
        }
    }

    public class Shader : Object
    {
        public static Shader Find(string name) => new Shader { name = name };
        public static int PropertyToID(string name) => name.GetHashCode();
    }

    public class Material : Object
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();
        public Material(Shader shader) { this.shader = shader; }
        public Material(Material source) { shader = source.shader; foreach (var p in source._values) _values[p.Key] = p.Value; name = source.name; }
        public Shader shader { get; set; }
        public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
        public Texture mainTexture { get; set; }
        public int renderQueue { get; set; }
        public void SetColor(string key, Color c) => _values[key] = c;
        public Color GetColor(string key) => _values.TryGetValue(key, out var v) ? (Color)v : Color.white;
        public void SetFloat(string key, float f) => _values[key] = f;
        public float GetFloat(string key) => _values.TryGetValue(key, out var v) ? (float)v : 0f;
        public void SetInt(string key, int i) => _values[key] = (float)i;
        public void SetTexture(string key, Texture t) => _values[key] = t;
        public void SetVector(string key, Vector4 v) => _values[key] = v;
        public bool HasProperty(string key) => _values.ContainsKey(key);
        public void EnableKeyword(string k) { }
        public void DisableKeyword(string k) { }
    }

    public class Texture : Object { public int width, height; }
    public class Texture2D : Texture { public Texture2D(int w, int h) { width = w; height = h; } }
    public enum RenderTextureFormat { ARGB32, Default }
    public class RenderTexture : Texture { public RenderTexture(int w, int h, int depth) { width = w; height = h; } public RenderTexture(int w, int h, int depth, RenderTextureFormat format) : this(w, h, depth) { } public void Release() { } }
    public class Sprite : Object
    {
        public Texture2D texture { get; set; }
        public Rect rect { get; set; }
        public static Sprite Create(Texture2D t, Rect r, Vector2 pivot) => new Sprite { texture = t, rect = r };
    }

    public class Mesh : Object
    {
        private readonly List<Vector3> _vertices = new List<Vector3>();
        private int[] _triangles = new int[0];
        public Rendering.IndexFormat indexFormat { get; set; }
        public Vector3[] vertices { get => _vertices.ToArray(); set { _vertices.Clear(); _vertices.AddRange(value); } }
        public int[] triangles { get => _triangles; set => _triangles = value; }
        public Vector3[] normals { get; set; } = new Vector3[0];
        public int vertexCount => _vertices.Count;
        public void SetVertices(List<Vector3> v) { _vertices.Clear(); _vertices.AddRange(v); }
        public void SetTriangles(int[] t, int submesh) => _triangles = t;
        public void SetTriangles(List<int> t, int submesh) => _triangles = t.ToArray();
        public void Clear() { _vertices.Clear(); _triangles = new int[0]; normals = new Vector3[0]; }
        /// <summary>Each vertex gets the normalised sum of the face normals around it.</summary>
        public void RecalculateNormals()
        {
            var n = new Vector3[_vertices.Count];
            for (int i = 0; i + 2 < _triangles.Length; i += 3)
            {
                var f = Vector3.Cross(_vertices[_triangles[i + 1]] - _vertices[_triangles[i]], _vertices[_triangles[i + 2]] - _vertices[_triangles[i]]);
                for (int k = 0; k < 3; k++) n[_triangles[i + k]] += f;
            }
            normals = n.Select(v => v.normalized).ToArray();
        }
        public void RecalculateBounds() { }
    }

    public class Renderer : Component
    {
        private Material[] _materials = new Material[0];
        public bool enabled { get; set; } = true;
        public Material material { get => _materials.FirstOrDefault(); set => _materials = new[] { value }; }
        public Material sharedMaterial { get => material; set => material = value; }
        public Material[] materials { get => _materials; set => _materials = value; }
        public Material[] sharedMaterials { get => _materials; set => _materials = value; }
        public Rendering.ShadowCastingMode shadowCastingMode { get; set; }
        public bool receiveShadows { get; set; }
        public int sortingOrder { get; set; }
        public Bounds bounds => new Bounds(transform.position, transform.lossyScale);
    }
    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { public Mesh sharedMesh { get; set; } public Transform[] bones { get; set; } = new Transform[0]; public Transform rootBone { get; set; } }
    public class SpriteRenderer : Renderer { public Sprite sprite { get; set; } public Color color { get; set; } = Color.white; public bool flipX { get; set; } }
    public class MeshFilter : Component { public Mesh sharedMesh { get; set; } public Mesh mesh { get => sharedMesh ??= new Mesh(); set => sharedMesh = value; } }
    public class LineRenderer : Renderer
    {
        private Vector3[] _positions = new Vector3[0];
        public int positionCount { get => _positions.Length; set => Array.Resize(ref _positions, value); }
        public float startWidth { get; set; } = 1f;
        public float endWidth { get; set; } = 1f;
        public float widthMultiplier { get; set; } = 1f;
        public Color startColor { get; set; } = Color.white;
        public Color endColor { get; set; } = Color.white;
        public bool useWorldSpace { get; set; } = true;
        public void SetPosition(int i, Vector3 p) => _positions[i] = p;
        public Vector3 GetPosition(int i) => _positions[i];
        public void SetPositions(Vector3[] p) => _positions = (Vector3[])p.Clone();
        public int GetPositions(Vector3[] p) { Array.Copy(_positions, p, Math.Min(p.Length, _positions.Length)); return _positions.Length; }
    }
    public class TrailRenderer : Renderer
    {
        public float time { get; set; } = 5f;
        public bool emitting { get; set; } = true;
        public float startWidth { get; set; } = 1f;
        public float widthMultiplier { get; set; } = 1f;
        public void Clear() { }
    }

    public enum LightType { Spot, Directional, Point }
    public class Light : Behaviour
    {
        public Color color { get; set; } = Color.white;
        public float intensity { get; set; } = 1f;
        public float range { get; set; } = 10f;
        public LightType type { get; set; } = LightType.Directional;
        public float shadowStrength { get; set; } = 1f;
    }

    public enum WrapMode { Once = 1, Loop = 2, PingPong = 4, Default = 0, ClampForever = 8 }
    [Serializable]
    public struct Keyframe
    {
        public float time, value, inTangent, outTangent;
        public Keyframe(float time, float value) { this.time = time; this.value = value; inTangent = outTangent = 0; }
        public Keyframe(float time, float value, float inTangent, float outTangent) { this.time = time; this.value = value; this.inTangent = inTangent; this.outTangent = outTangent; }
    }
    /// <summary>Hermite segments between keys, clamped outside them.</summary>
    [Serializable]
    public class AnimationCurve
    {
        public Keyframe[] keys = new Keyframe[0];
        public AnimationCurve(params Keyframe[] keys) { this.keys = keys.OrderBy(k => k.time).ToArray(); }
        public int length => keys.Length;
        public Keyframe this[int i] => keys[i];
        public void AddKey(float time, float value) { keys = keys.Append(new Keyframe(time, value)).OrderBy(k => k.time).ToArray(); }
        public static AnimationCurve Linear(float t0, float v0, float t1, float v1) { var s = (v1 - v0) / (t1 - t0); return new AnimationCurve(new Keyframe(t0, v0, 0, s), new Keyframe(t1, v1, s, 0)); }
        public static AnimationCurve EaseInOut(float t0, float v0, float t1, float v1) => new AnimationCurve(new Keyframe(t0, v0), new Keyframe(t1, v1));
        public static AnimationCurve Constant(float t0, float t1, float v) => new AnimationCurve(new Keyframe(t0, v), new Keyframe(t1, v));
        public float Evaluate(float t)
        {
            if (keys.Length == 0) return 0;
            if (t <= keys[0].time) return keys[0].value;
            if (t >= keys[keys.Length - 1].time) return keys[keys.Length - 1].value;
            int i = 0;
            while (keys[i + 1].time < t) i++;
            Keyframe a = keys[i], b = keys[i + 1];
            var dt = b.time - a.time;
            var s = (t - a.time) / dt;
            float s2 = s * s, s3 = s2 * s;
            return (2 * s3 - 3 * s2 + 1) * a.value + (s3 - 2 * s2 + s) * a.outTangent * dt + (-2 * s3 + 3 * s2) * b.value + (s3 - s2) * b.inTangent * dt;
        }
    }

    public class RuntimeAnimatorController : Object { }
    public struct AnimatorStateInfo
    {
        internal int hash; internal float time;
        public float normalizedTime => time;
        public float length => 1f;
        public bool IsName(string name) => Animator.StringToHash(name) == hash;
        public int shortNameHash => hash;
    }
    /// <summary>Keeps parameters and the last state played; a state lasts one second of normalized time.</summary>
    public class Animator : Behaviour
    {
        private readonly Dictionary<int, object> _parameters = new Dictionary<int, object>();
        private int _state; private float _stateStart;
        public float speed { get; set; } = 1f;
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public bool applyRootMotion { get; set; }
        public static int StringToHash(string name) => name.GetHashCode();
        public void SetTrigger(string name) { _parameters[StringToHash(name)] = true; }
        public void SetTrigger(int id) { _parameters[id] = true; }
        public void ResetTrigger(string name) { _parameters.Remove(StringToHash(name)); }
        public void SetBool(string name, bool v) => _parameters[StringToHash(name)] = v;
        public void SetBool(int id, bool v) => _parameters[id] = v;
        public bool GetBool(string name) => _parameters.TryGetValue(StringToHash(name), out var v) && (bool)v;
        public void SetFloat(string name, float v) => _parameters[StringToHash(name)] = v;
        public void SetFloat(int id, float v) => _parameters[id] = v;
        public float GetFloat(string name) => _parameters.TryGetValue(StringToHash(name), out var v) ? (float)v : 0f;
        public void SetInteger(string name, int v) => _parameters[StringToHash(name)] = v;
        public int GetInteger(string name) => _parameters.TryGetValue(StringToHash(name), out var v) ? (int)v : 0;
        public void Play(string state, int layer = -1, float normalizedTime = 0f) => Play(StringToHash(state), layer, normalizedTime);
        public void Play(int hash, int layer = -1, float normalizedTime = 0f) { _state = hash; _stateStart = Time.time - normalizedTime; }
        public void CrossFade(string state, float duration, int layer = -1, float normalizedTime = 0f) => Play(state, layer, normalizedTime);
        public void CrossFadeInFixedTime(string state, float duration, int layer = -1, float fixedTime = 0f) => Play(state, layer, fixedTime);
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) => new AnimatorStateInfo { hash = _state, time = (Time.time - _stateStart) * speed };
        public void Update(float dt) { }
        public void Rebind() { }
        /// <summary>The avatar's bone: the child object named after it (e.g. "RightHand"), null when there is none.</summary>
        public Transform GetBoneTransform(HumanBodyBones bone) => GetComponentsInChildren<Transform>(true).FirstOrDefault(t => t.name == bone.ToString());
    }

    public enum HumanBodyBones
    {
        Hips, LeftUpperLeg, RightUpperLeg, LeftLowerLeg, RightLowerLeg, LeftFoot, RightFoot, Spine, Chest, Neck, Head,
        LeftShoulder, RightShoulder, LeftUpperArm, RightUpperArm, LeftLowerArm, RightLowerArm, LeftHand, RightHand,
        LeftToes, RightToes, LeftEye, RightEye, Jaw, UpperChest = 54, LastBone = 55
    }

    /// <summary>Plays and stops; keeps its modules' values.</summary>
    public class ParticleSystem : Component
    {
        private bool _playing;
        public bool isPlaying => _playing;
        public bool isStopped => !_playing;
        public bool isEmitting => _playing;
        public MainModule main { get; } = new MainModule();
        public EmissionModule emission { get; } = new EmissionModule();
        public void Play(bool withChildren = true) { _playing = true; if (withChildren) foreach (var p in GetComponentsInChildren<ParticleSystem>()) p._playing = true; }
        public void Stop(bool withChildren = true) { _playing = false; if (withChildren) foreach (var p in GetComponentsInChildren<ParticleSystem>(true)) p._playing = false; }
        public void Stop(bool withChildren, ParticleSystemStopBehavior behavior) => Stop(withChildren);
        public void Clear(bool withChildren = true) { }
        public void Pause(bool withChildren = true) { _playing = false; }
        public void Emit(int count) { }
        public void Simulate(float t, bool withChildren = true, bool restart = true) { }
        public class MainModule
        {
            public float duration { get; set; } = 5f;
            public bool loop { get; set; } = true;
            public MinMaxCurve startSize { get; set; } = 1f;
            public MinMaxCurve startSpeed { get; set; } = 5f;
            public MinMaxCurve startLifetime { get; set; } = 5f;
            public MinMaxGradient startColor { get; set; } = Color.white;
            public float simulationSpeed { get; set; } = 1f;
            public ParticleSystemStopAction stopAction { get; set; }
        }
        public class EmissionModule { public bool enabled { get; set; } = true; public MinMaxCurve rateOverTime { get; set; } = 10f; }
        public struct MinMaxCurve { public float constant; public MinMaxCurve(float c) { constant = c; } public static implicit operator MinMaxCurve(float c) => new MinMaxCurve(c); }
        public struct MinMaxGradient { public Color color; public MinMaxGradient(Color c) { color = c; } public static implicit operator MinMaxGradient(Color c) => new MinMaxGradient(c); }
    }
    public enum ParticleSystemStopBehavior { StopEmittingAndClear, StopEmitting }
    public enum ParticleSystemStopAction { None, Disable, Destroy, Callback }

    public class AudioClip : Object { public float length { get; set; } }
    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public bool mute { get; set; }
        public bool loop { get; set; }
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
        public void PlayOneShot(AudioClip clip, float volume = 1f) { }
    }
    public class AudioListener : Behaviour { public static float volume { get; set; } = 1f; public static bool pause { get; set; } }
}
