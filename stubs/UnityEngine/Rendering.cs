// Stand-in for Unity's rendering, animation, particles and audio (Camera, Mesh, renderers,
// Material, Light, Animator, ParticleSystem, AnimationCurve, Sprite, textures): nothing is drawn;
// each keeps the values set on it. Camera projects world to screen with a plain perspective formula.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Rendering
{
    public enum IndexFormat { UInt16, UInt32 }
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
    public static class RenderSettings
    {
        public static bool fog { get; set; }
        public static Color fogColor { get; set; }
        public static float fogDensity { get; set; }
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// When no enabled camera carries the MainCamera tag, this falls back to any camera at all,
        /// whereas Unity's Camera.main gives null.
        /// </summary>
        public static Camera main => Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.CompareTag("MainCamera") && c.enabled) ?? Object.FindObjectOfType<Camera>();
        public float fieldOfView { get; set; } = 60f;
        public float orthographicSize { get; set; } = 5f;
        public bool orthographic { get; set; }
        public RenderTexture targetTexture { get; set; }
        /// <summary>
        /// This is always the screen's width over its height, and it is read-only; Unity's camera
        /// aspect follows the camera's own pixel rectangle and can be set.
        /// </summary>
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
    }

    public class Material : Object
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();
        public void SetColor(string key, Color c) => _values[key] = c;
    }

    public class Texture : Object { public int width, height; }
    public class Texture2D : Texture { }
    public enum RenderTextureFormat { ARGB32, Default }
    public class RenderTexture : Texture { public RenderTexture(int w, int h, int depth) { width = w; height = h; } public RenderTexture(int w, int h, int depth, RenderTextureFormat format) : this(w, h, depth) { } }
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
        public int[] triangles { get => _triangles; set => _triangles = value; }
        public Vector3[] normals { get; set; } = new Vector3[0];
        public int vertexCount => _vertices.Count;
        public void SetVertices(List<Vector3> v) { _vertices.Clear(); _vertices.AddRange(v); }
        /// <summary>
        /// The submesh argument is ignored and the whole triangle list is replaced, while Unity
        /// fills only the given submesh.
        /// </summary>
        public void SetTriangles(int[] t, int submesh) => _triangles = t;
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
    }

    public class Renderer : Component
    {
        private Material[] _materials = new Material[0];
        /// <summary>
        /// The getter hands back the stored material itself; Unity's renderer.material makes a
        /// per-renderer copy the first time it is read.
        /// </summary>
        public Material material { get => _materials.FirstOrDefault(); set => _materials = new[] { value }; }
        public Material sharedMaterial { get => material; set => material = value; }
        public Material[] materials { get => _materials; set => _materials = value; }
        public Material[] sharedMaterials { get => _materials; set => _materials = value; }
        /// <summary>
        /// The box sits at the transform's position and is sized by its scale, not by the world
        /// bounds of any drawn geometry as in Unity.
        /// </summary>
        public Bounds bounds => new Bounds(transform.position, transform.lossyScale);
    }
    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }
    public class MeshFilter : Component { public Mesh sharedMesh { get; set; } }
    public class LineRenderer : Renderer { }
    public class TrailRenderer : Renderer { }
    public class Light : Behaviour { }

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
        public static AnimationCurve Linear(float t0, float v0, float t1, float v1) { var s = (v1 - v0) / (t1 - t0); return new AnimationCurve(new Keyframe(t0, v0, 0, s), new Keyframe(t1, v1, s, 0)); }
        public static AnimationCurve EaseInOut(float t0, float v0, float t1, float v1) => new AnimationCurve(new Keyframe(t0, v0), new Keyframe(t1, v1));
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

    /// <summary>Keeps parameters and the last state played; a state lasts one second of normalized time.</summary>
    public class Animator : Behaviour
    {
        private readonly Dictionary<int, object> _parameters = new Dictionary<int, object>();
        private int _state; private float _stateStart;
        public float speed { get; set; } = 1f;
        /// <summary>
        /// string.GetHashCode is randomised per process in modern .NET, so these hashes change from
        /// run to run, unlike Unity's stable StringToHash values, and are not fit to be saved.
        /// </summary>
        public static int StringToHash(string name) => name.GetHashCode();
        public void SetTrigger(string name) { _parameters[StringToHash(name)] = true; }
        public void ResetTrigger(string name) { _parameters.Remove(StringToHash(name)); }
        public void SetBool(string name, bool v) => _parameters[StringToHash(name)] = v;
        public bool GetBool(string name) => _parameters.TryGetValue(StringToHash(name), out var v) && (bool)v;
        public void Play(string state, int layer = -1, float normalizedTime = 0f) => Play(StringToHash(state), layer, normalizedTime);
        public void Play(int hash, int layer = -1, float normalizedTime = 0f) { _state = hash; _stateStart = Time.time - normalizedTime; }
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
        public void Play(bool withChildren = true) { _playing = true; if (withChildren) foreach (var p in GetComponentsInChildren<ParticleSystem>()) p._playing = true; }
        public void Stop(bool withChildren = true) { _playing = false; if (withChildren) foreach (var p in GetComponentsInChildren<ParticleSystem>(true)) p._playing = false; }
    }

    public class AudioListener : Behaviour { public static float volume { get; set; } = 1f; }
}
