// Stand-in for Unity's physics (Rigidbody, colliders, joints, Physics): not a physics engine.
// Bodies move by their velocity and impulses each fixed step; overlapping colliders (a plain bounds
// test) get OnTriggerEnter / OnCollisionEnter; joints only keep the values set on them.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }
    public enum RigidbodyConstraints { None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64, FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126 }
    public enum RigidbodyInterpolation { None, Interpolate, Extrapolate }
    public enum CollisionDetectionMode { Discrete, Continuous, ContinuousDynamic, ContinuousSpeculative }

    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public Vector3 angularVelocity { get; set; }
        public float mass { get; set; } = 1f;
        public float drag { get; set; }
        public float angularDrag { get; set; } = 0.05f;
        public int solverIterations { get; set; } = 6;
        public bool useGravity { get; set; } = true;
        public bool isKinematic { get; set; }
        public bool detectCollisions { get; set; } = true;
        public float maxAngularVelocity { get; set; } = 7f;
        public RigidbodyConstraints constraints { get; set; }
        public RigidbodyInterpolation interpolation { get; set; }
        public CollisionDetectionMode collisionDetectionMode { get; set; }
        public Vector3 centerOfMass { get; set; }
        public Vector3 worldCenterOfMass => transform.TransformPoint(centerOfMass);
        public Vector3 position { get => transform.position; set => transform.position = value; }
        public Quaternion rotation { get => transform.rotation; set => transform.rotation = value; }
        public bool IsSleeping() => false;
        public void Sleep() { velocity = Vector3.zero; angularVelocity = Vector3.zero; }
        public void WakeUp() { }
        public void MovePosition(Vector3 p) => transform.position = p;
        public void MoveRotation(Quaternion r) => transform.rotation = r;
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
        public void AddForce(float x, float y, float z, ForceMode mode = ForceMode.Force) => AddForce(new Vector3(x, y, z), mode);
        public void AddRelativeForce(Vector3 force, ForceMode mode = ForceMode.Force) => AddForce(transform.TransformDirection(force), mode);
        public void AddTorque(Vector3 torque, ForceMode mode = ForceMode.Force)
        {
            if (isKinematic) return;
            angularVelocity += mode == ForceMode.Force ? torque * (Time.fixedDeltaTime / mass) : mode == ForceMode.Impulse ? torque / mass : mode == ForceMode.Acceleration ? torque * Time.fixedDeltaTime : torque;
        }
        public void AddForceAtPosition(Vector3 force, Vector3 position, ForceMode mode = ForceMode.Force) => AddForce(force, mode);
        public void AddExplosionForce(float force, Vector3 position, float radius, float upwards = 0, ForceMode mode = ForceMode.Force)
        {
            var d = transform.position - position;
            if (d.magnitude > radius) return;
            AddForce((d.normalized + Vector3.up * upwards).normalized * force * (1 - d.magnitude / radius), mode);
        }

        internal void Step(float dt)
        {
            if (isKinematic || destroyed || !gameObject.activeInHierarchy) return;
            if (useGravity) velocity += Physics.gravity * dt;
            velocity *= 1f / (1f + drag * dt);
            angularVelocity = Vector3.ClampMagnitude(angularVelocity * (1f / (1f + angularDrag * dt)), maxAngularVelocity);
            transform.position += velocity * dt;
            if (angularVelocity.sqrMagnitude > 0) transform.rotation = Quaternion.AngleAxis(angularVelocity.magnitude * dt * Mathf.Rad2Deg, angularVelocity) * transform.rotation;
        }
    }

    public class PhysicMaterial : Object { public float bounciness, dynamicFriction, staticFriction; }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
        public PhysicMaterial material { get; set; }
        public Rigidbody attachedRigidbody => GetComponentInParent<Rigidbody>();
        public virtual Bounds bounds => new Bounds(transform.position, transform.lossyScale);
        public Vector3 ClosestPoint(Vector3 p) { var b = bounds; return Vector3.Min(Vector3.Max(p, b.min), b.max); }
    }
    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;
        public override Bounds bounds => new Bounds(transform.TransformPoint(center), Vector3.Scale(size, transform.lossyScale));
    }
    public class SphereCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        public override Bounds bounds => new Bounds(transform.TransformPoint(center), transform.lossyScale * radius * 2);
    }
    public class CapsuleCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;
        public int direction { get; set; } = 1;
        public override Bounds bounds => new Bounds(transform.TransformPoint(center), Vector3.Scale(new Vector3(radius * 2, height, radius * 2), transform.lossyScale));
    }
    public class MeshCollider : Collider { public bool convex { get; set; } }
    public class Collider2D : Behaviour { public bool isTrigger { get; set; } }

    /// <summary>No 2D bodies are simulated: no 2D collider is ever found at a point.</summary>
    public static class Physics2D
    {
        public static Collider2D OverlapPoint(Vector2 point, int layerMask) => null;
    }

    public class Collision
    {
        public Collider collider { get; internal set; }
        public GameObject gameObject => collider?.gameObject;
        public Transform transform => collider?.transform;
        public Rigidbody rigidbody => collider?.attachedRigidbody;
        public Vector3 relativeVelocity { get; internal set; }
        public Vector3 impulse { get; internal set; }
        public ContactPoint[] contacts { get; internal set; } = new ContactPoint[0];
        public ContactPoint GetContact(int i) => contacts[i];
        public int contactCount => contacts.Length;
    }
    public struct ContactPoint { public Vector3 point; public Vector3 normal; }

    public struct RaycastHit
    {
        public Vector3 point; public Vector3 normal; public float distance; public Collider collider;
        public Transform transform => collider?.transform;
        public Rigidbody rigidbody => collider?.attachedRigidbody;
    }
    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
        public Vector3 GetPoint(float d) => origin + direction * d;
    }
    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask m) => m.value;
        public static implicit operator LayerMask(int v) => new LayerMask { value = v };
        public static int GetMask(params string[] names) => names.Aggregate(0, (m, n) => m | (1 << NameToLayer(n)));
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

    public static class Physics
    {
        public static Vector3 gravity { get; set; } = new Vector3(0, -9.81f, 0);
        public static bool autoSimulation { get; set; } = true;
        private static readonly HashSet<(Collider, Collider)> _touching = new HashSet<(Collider, Collider)>();
        private static readonly HashSet<(int, int)> _ignoredLayers = new HashSet<(int, int)>();
        static Physics() { PlayerLoop.onFixedStep += () => { if (autoSimulation) Simulate(Time.fixedDeltaTime); }; }
        public static void IgnoreLayerCollision(int a, int b, bool ignore = true) { if (ignore) { _ignoredLayers.Add((a, b)); _ignoredLayers.Add((b, a)); } else { _ignoredLayers.Remove((a, b)); _ignoredLayers.Remove((b, a)); } }
        public static bool GetIgnoreLayerCollision(int a, int b) => _ignoredLayers.Contains((a, b));

        /// <summary>Moves bodies, then sends enter messages to the pairs that begin to overlap.</summary>
        public static void Simulate(float dt)
        {
            foreach (var body in GameObject.all.ToList().SelectMany(g => g.components.OfType<Rigidbody>()).ToList()) body.Step(dt);
            var colliders = GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled && !c.destroyed).ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    if (a.attachedRigidbody == null && b.attachedRigidbody == null) continue;
                    if (a.attachedRigidbody != null && a.attachedRigidbody == b.attachedRigidbody) continue;
                    if (GetIgnoreLayerCollision(a.gameObject.layer, b.gameObject.layer) || !a.bounds.Intersects(b.bounds)) continue;
                    now.Add((a, b));
                    if (_touching.Contains((a, b))) continue;
                    Enter(a, b); Enter(b, a);
                }
            _touching.Clear();
            _touching.UnionWith(now);
        }

        private static void Enter(Collider self, Collider other)
        {
            if (self.destroyed || other.destroyed) return;
            var target = self.attachedRigidbody != null ? self.attachedRigidbody.gameObject : self.gameObject;
            if (self.isTrigger || other.isTrigger) { Send(self.gameObject, "OnTriggerEnter", other); if (target != self.gameObject) Send(target, "OnTriggerEnter", other); return; }
            var rel = (other.attachedRigidbody?.velocity ?? Vector3.zero) - (self.attachedRigidbody?.velocity ?? Vector3.zero);
            var collision = new Collision { collider = other, relativeVelocity = rel, contacts = new[] { new ContactPoint { point = self.ClosestPoint(other.bounds.center), normal = (self.bounds.center - other.bounds.center).normalized } } };
            Send(self.gameObject, "OnCollisionEnter", collision);
            if (target != self.gameObject) Send(target, "OnCollisionEnter", collision);
        }
        private static void Send(GameObject go, string message, object arg) { foreach (var b in go.components.OfType<MonoBehaviour>().ToList()) if (b.isActiveAndEnabled) PlayerLoop.Send(b, message, arg); }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance = float.PositiveInfinity, int layerMask = -1)
        {
            hit = default;
            var best = float.PositiveInfinity;
            direction = direction.normalized;
            foreach (var c in GameObject.all.Where(g => g.activeInHierarchy && ((1 << g.layer) & layerMask) != 0).SelectMany(g => g.components.OfType<Collider>()))
            {
                var b = c.bounds;
                float tmin = 0, tmax = maxDistance;
                bool miss = false;
                for (int k = 0; k < 3 && !miss; k++)
                {
                    if (System.Math.Abs(direction[k]) < 1e-8f) { if (origin[k] < b.min[k] || origin[k] > b.max[k]) miss = true; continue; }
                    float t1 = (b.min[k] - origin[k]) / direction[k], t2 = (b.max[k] - origin[k]) / direction[k];
                    if (t1 > t2) (t1, t2) = (t2, t1);
                    tmin = System.Math.Max(tmin, t1); tmax = System.Math.Min(tmax, t2);
                    if (tmin > tmax) miss = true;
                }
                if (!miss && tmin < best) { best = tmin; hit = new RaycastHit { collider = c, distance = tmin, point = origin + direction * tmin, normal = -direction }; }
            }
            return hit.collider != null;
        }
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance = float.PositiveInfinity, int layerMask = -1) => Raycast(ray.origin, ray.direction, out hit, maxDistance, layerMask);
        public static Collider[] OverlapSphere(Vector3 p, float r, int layerMask = -1) =>
            GameObject.all.Where(g => g.activeInHierarchy && ((1 << g.layer) & layerMask) != 0).SelectMany(g => g.components.OfType<Collider>()).Where(c => Vector3.Distance(c.ClosestPoint(p), p) <= r).ToArray();
    }

    public enum ConfigurableJointMotion { Locked, Limited, Free }
    public enum RotationDriveMode { XYAndZ, Slerp }
    public struct JointDrive { public float positionSpring; public float positionDamper; public float maximumForce; }
    public struct SoftJointLimit { public float limit; public float bounciness; public float contactDistance; }
    public struct SoftJointLimitSpring { public float spring; public float damper; }

    public class Joint : Component
    {
        public Rigidbody connectedBody { get; set; }
        public Vector3 anchor { get; set; }
        public Vector3 connectedAnchor { get; set; }
        public Vector3 axis { get; set; } = Vector3.right;
        public bool autoConfigureConnectedAnchor { get; set; } = true;
        public bool enableCollision { get; set; }
        public bool enablePreprocessing { get; set; } = true;
        public float breakForce { get; set; } = float.PositiveInfinity;
        public float breakTorque { get; set; } = float.PositiveInfinity;
        public float massScale { get; set; } = 1;
        public float connectedMassScale { get; set; } = 1;
    }
    public class CharacterJoint : Joint { }
    public class HingeJoint : Joint { }
    public class FixedJoint : Joint { }
    public class ConfigurableJoint : Joint
    {
        public Vector3 secondaryAxis { get; set; } = Vector3.up;
        public ConfigurableJointMotion xMotion, yMotion, zMotion;
        public ConfigurableJointMotion angularXMotion, angularYMotion, angularZMotion;
        public JointDrive xDrive, yDrive, zDrive;
        public JointDrive angularXDrive, angularYZDrive, slerpDrive;
        public RotationDriveMode rotationDriveMode { get; set; }
        public Quaternion targetRotation { get; set; } = Quaternion.identity;
        public Vector3 targetPosition { get; set; }
        public Vector3 targetVelocity { get; set; }
        public Vector3 targetAngularVelocity { get; set; }
        public SoftJointLimit lowAngularXLimit, highAngularXLimit, angularYLimit, angularZLimit, linearLimit;
        public bool configuredInWorldSpace { get; set; }
        public bool swapBodies { get; set; }
    }
}
