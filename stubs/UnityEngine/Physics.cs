// Stand-in for Unity's physics (Rigidbody, colliders, joints, Physics): not a physics engine.
// Bodies move by their velocity and impulses, and to their MovePosition, each fixed step; overlapping
// colliders (a plain bounds test) get OnTriggerEnter / OnCollisionEnter; joints only keep the values
// set on them.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public float mass { get; set; } = 1f;
        public int solverIterations { get; set; } = 6;
        public bool useGravity { get; set; } = true;
        public bool isKinematic { get; set; }
        public Vector3 position { get => transform.position; set => transform.position = value; }
        private Vector3? _moveTo;
        /// <summary>As in Unity, the body goes there at the next physics step; the last call before it wins.</summary>
        public void MovePosition(Vector3 p) => _moveTo = p;
        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            if (isKinematic) return;
            switch (mode)
            {
                case ForceMode.Force: velocity += force * (Time.fixedDeltaTime / mass); break;
                case ForceMode.Acceleration: velocity += force * Time.fixedDeltaTime; break;
                case ForceMode.Impulse: velocity += force / mass; break;
                default: velocity += force; break;
            }
        }

        internal void Step(float dt)
        {
            if (destroyed || !gameObject.activeInHierarchy) return;
            if (_moveTo is Vector3 to) transform.position = to;
            _moveTo = null;
            if (isKinematic) return;
            if (useGravity) velocity += Physics.gravity * dt;
            transform.position += velocity * dt;
        }
    }

    public class Collider : Component
    {
        public bool isTrigger { get; set; }
        public Rigidbody attachedRigidbody => GetComponentInParent<Rigidbody>();
        internal virtual Bounds bounds => new Bounds(transform.position, transform.lossyScale);
    }
    public class BoxCollider : Collider
    {
        public Vector3 size { get; set; } = Vector3.one;
        internal override Bounds bounds => new Bounds(transform.position, Vector3.Scale(size, transform.lossyScale));
    }
    public class SphereCollider : Collider { }
    public class CapsuleCollider : Collider
    {
        public Vector3 center { get; set; }
        internal override Bounds bounds => new Bounds(transform.TransformPoint(center), Vector3.Scale(new Vector3(1f, 2f, 1f), transform.lossyScale));
    }
    public class Collider2D : Behaviour { }

    /// <summary>No 2D bodies are simulated: no 2D collider is ever found at a point.</summary>
    public static class Physics2D
    {
        public static Collider2D OverlapPoint(Vector2 point, int layerMask) => null;
    }

    public class Collision
    {
        public Collider collider { get; internal set; }
    }

    public static class Physics
    {
        public static Vector3 gravity { get; set; } = new Vector3(0, -9.81f, 0);
        private static readonly HashSet<(Collider, Collider)> _touching = new HashSet<(Collider, Collider)>();

        /// <summary>One fixed step: bodies move by their velocity, then the pairs that begin to overlap get their enter message.</summary>
        internal static void Simulate(float dt)
        {
            foreach (var body in GameObject.all.ToList().SelectMany(g => g.components.OfType<Rigidbody>()).ToList()) body.Step(dt);
            var colliders = GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider>()).Where(c => !c.destroyed).ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
                    // As in Unity, a pair needs a body, and the parts of one body do not meet.
                    if ((ra == null && rb == null) || ra == rb || !a.bounds.Intersects(b.bounds)) continue;
                    now.Add((a, b));
                    if (_touching.Contains((a, b))) continue;
                    Enter(a, b);
                    Enter(b, a);
                }
            _touching.Clear();
            _touching.UnionWith(now);
        }

        private static void Enter(Collider self, Collider other)
        {
            if (self.destroyed || other.destroyed) return;
            var trigger = self.isTrigger || other.isTrigger;
            var message = trigger ? "OnTriggerEnter" : "OnCollisionEnter";
            object arg = trigger ? other : new Collision { collider = other };
            var body = self.attachedRigidbody;
            var targets = new List<GameObject> { self.gameObject };
            if (body != null && body.gameObject != self.gameObject) targets.Add(body.gameObject);
            foreach (var target in targets)
                foreach (var b in target.components.OfType<MonoBehaviour>().ToList())
                    if (b.isActiveAndEnabled) PlayerLoop.Send(b, message, arg);
        }
    }

    public struct LayerMask
    {
        /// <summary>The project's layer list: Unity's built-in layers, then each new name takes the next free user layer.</summary>
        private static readonly List<string> _layers = new List<string> { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI", null, null };
        public static int NameToLayer(string name)
        {
            var index = _layers.IndexOf(name);
            if (index >= 0) return index;
            if (_layers.Count == 32) return -1;
            _layers.Add(name);
            return _layers.Count - 1;
        }
    }

    public struct JointDrive { public float positionSpring; public float positionDamper; public float maximumForce; }

    public class Joint : Component
    {
        public Vector3 axis { get; set; } = Vector3.right;
    }
    public class ConfigurableJoint : Joint
    {
        public Vector3 secondaryAxis { get; set; } = Vector3.up;
        public JointDrive xDrive, yDrive, zDrive;
        public JointDrive angularXDrive, angularYZDrive;
        public Quaternion targetRotation { get; set; } = Quaternion.identity;
    }
}
