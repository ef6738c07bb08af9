// Stand-in for Unity's player loop, Time and coroutines: the host (the example or a test) calls
// PlayerLoop.RunFrame; messages are called by name on enabled behaviours, Start before the first
// Update, fixed steps by an accumulator, coroutines stepped after Update.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        public enum Phase { Start, Fixed, Update, EndOfFrame }
        /// <summary>The unscaled length of one frame.</summary>
        public static float frameStep = 1f / 60f;
        /// <summary>Stand-ins that step with the frame (tweens, physics) hook here.</summary>
        public static event Action onFixedStep;
        public static event Action onUpdate;
        public static event Action onEndOfFrame;
        private static float _fixedAccumulator;
        private static readonly List<(float time, Action action)> _scheduled = new List<(float, Action)>();
        private static readonly Dictionary<(Type, string), MethodInfo> _methods = new Dictionary<(Type, string), MethodInfo>();

        internal static void Schedule(float delay, Action action) => _scheduled.Add((Time.time + delay, action));

        /// <summary>Calls a message by name, private ones too, as the engine does.</summary>
        public static void Send(object target, string method, object arg = null)
        {
            var type = target.GetType();
            if (!_methods.TryGetValue((type, method), out var m))
            {
                for (var t = type; t != null && m == null; t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(x => x.Name == method && x.GetParameters().Length <= 1).OrderBy(x => x.GetParameters().Length == (arg == null ? 0 : 1) ? 0 : 1).FirstOrDefault();
                _methods[(type, method)] = m;
            }
            if (m == null) return;
            try
            {
                var result = m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { arg });
                if (result is IEnumerator routine && target is MonoBehaviour mb) mb.StartCoroutine(routine);
            }
            catch (TargetInvocationException e)
            {
                // As in Unity, an exception in a message is logged and the frame goes on.
                Debug.LogException(e.InnerException);
            }
        }

        private static List<MonoBehaviour> Live() =>
            GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.enabled && !b.destroyed).ToList();

        private static void Message(string method)
        {
            foreach (var b in Live()) if (b.isActiveAndEnabled) Send(b, method);
        }

        /// <summary>One frame: Start, fixed steps, Update, coroutines, LateUpdate, end of frame.</summary>
        public static void RunFrame()
        {
            Time.frameCount++;
            Time.unscaledDeltaTime = frameStep;
            Time.unscaledTime += frameStep;
            Time.deltaTime = frameStep * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (var b in Live()) if (!b.started && b.isActiveAndEnabled) { b.started = true; Send(b, "Start"); }
            _fixedAccumulator += Time.deltaTime;
            // Fixed steps are not capped per frame, unlike Unity, which limits them through
            // Time.maximumDeltaTime. A large timeScale or a small fixedDeltaTime can run many
            // steps in one frame.
            while (Time.fixedDeltaTime > 0 && _fixedAccumulator >= Time.fixedDeltaTime)
            {
                _fixedAccumulator -= Time.fixedDeltaTime;
                Time.inFixedStep = true;
                Time.fixedTime += Time.fixedDeltaTime;
                Message("FixedUpdate");
                onFixedStep?.Invoke();
                Physics.Simulate(Time.fixedDeltaTime);
                StepCoroutines(Phase.Fixed);
                Time.inFixedStep = false;
            }
            foreach (var (time, action) in _scheduled.Where(s => s.time <= Time.time).ToList()) { _scheduled.Remove((time, action)); action(); }
            Message("Update");
            StepCoroutines(Phase.Update);
            onUpdate?.Invoke();
            Message("LateUpdate");
            StepCoroutines(Phase.EndOfFrame);
            onEndOfFrame?.Invoke();
            Input.EndFrame();
        }

        public static void RunFrames(int count) { for (int i = 0; i < count; i++) RunFrame(); }

        private static void StepCoroutines(Phase phase)
        {
            foreach (var b in GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList())
                foreach (var c in b.coroutines.ToList()) if (!c.done) c.Step(phase);
        }

        /// <summary>Sends a message to every active behaviour, as the engine does for OnApplicationPause.</summary>
        public static void Broadcast(string method, object arg = null)
        {
            foreach (var b in Live()) Send(b, method, arg);
        }

        /// <summary>Destroys every object, for a fresh scene.</summary>
        public static void Clear()
        {
            foreach (var g in GameObject.all.Where(g => g.transform.parent == null).ToList()) Object.DestroyImmediate(g);
            GameObject.all.Clear();
            _scheduled.Clear();
            onFixedStep = null; onUpdate = null; onEndOfFrame = null;
        }
    }

    public static class Time
    {
        internal static bool inFixedStep;
        private static float _deltaTime;
        public static float deltaTime { get => inFixedStep ? fixedDeltaTime : _deltaTime; internal set => _deltaTime = value; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float timeScale { get; set; } = 1f;
        public static float time { get; internal set; }
        public static float fixedTime { get; internal set; }
        public static float unscaledTime { get; internal set; }
        /// <summary>
        /// This advances by frameStep with each RunFrame, not by wall-clock time as in Unity.
        /// </summary>
        public static float realtimeSinceStartup => unscaledTime;
        public static int frameCount { get; internal set; }
    }

    public class YieldInstruction { }
    public class WaitForEndOfFrame : YieldInstruction { }
    public class WaitForFixedUpdate : YieldInstruction { }
    public class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        private readonly float _until;
        public WaitForSecondsRealtime(float time) { _until = Time.unscaledTime + time; }
        public override bool keepWaiting => Time.unscaledTime < _until;
    }
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public void Reset() { }
    }

    public sealed class Coroutine : YieldInstruction
    {
        private readonly MonoBehaviour _owner;
        private readonly Stack<IEnumerator> _stack = new Stack<IEnumerator>();
        private object _wait;
        private float _waitUntil;
        private int _yieldFrame;
        internal bool done;
        internal IEnumerator Root { get; }

        internal Coroutine(MonoBehaviour owner, IEnumerator routine) { _owner = owner; Root = routine; _stack.Push(routine); }

        private bool Ready(PlayerLoop.Phase phase)
        {
            switch (_wait)
            {
                case WaitForFixedUpdate: return phase == PlayerLoop.Phase.Fixed;
                case WaitForEndOfFrame: return phase == PlayerLoop.Phase.EndOfFrame;
                case WaitForSeconds: return phase == PlayerLoop.Phase.Update && Time.time >= _waitUntil;
                case Coroutine other: return phase == PlayerLoop.Phase.Update && other.done;
                default: return phase == PlayerLoop.Phase.Update && Time.frameCount > _yieldFrame;
            }
        }

        internal void Step(PlayerLoop.Phase phase)
        {
            if (phase != PlayerLoop.Phase.Start && !Ready(phase)) return;
            if (_owner == null) { done = true; return; }
            while (_stack.Count > 0 && !done)
            {
                var top = _stack.Peek();
                if (!top.MoveNext()) { _stack.Pop(); continue; }
                var y = top.Current;
                if (y is IEnumerator nested) { _stack.Push(nested); continue; }
                _wait = y;
                _yieldFrame = Time.frameCount;
                if (y is WaitForSeconds w) _waitUntil = Time.time + w.seconds;
                return;
            }
            done = true;
            _owner.coroutines.Remove(this);
        }
    }
}
