// Stand-in for Unity's physics: colliders are axis-aligned boxes (from position and scale); Raycast tests them;
// each fixed step sends OnTrigger*/OnCollision* for overlapping pairs where one side has a Rigidbody (or CharacterController), as Unity requires.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum QueryTriggerInteraction { UseGlobal, Ignore, Collide }
    public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }
    [Flags] public enum RigidbodyConstraints { None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64, FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126 }
    public enum RigidbodyInterpolation { None, Interpolate, Extrapolate }
    public enum CollisionDetectionMode { Discrete, Continuous, ContinuousDynamic }
    [Flags] public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
        public PhysicMaterial material { get; set; }
        public PhysicMaterial sharedMaterial { get; set; }
        public float contactOffset { get; set; } = 0.01f;
        public Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody>(); } }
        internal virtual Vector3 LocalCenter { get { return Vector3.zero; } }
        internal virtual Vector3 LocalSize { get { return Vector3.one; } }
        public Bounds bounds
        {
            get
            {
                var t = transform; Vector3 s = t.lossyScale, ls = LocalSize;
                var size = new Vector3(Math.Abs(s.x * ls.x), Math.Abs(s.y * ls.y), Math.Abs(s.z * ls.z));
                return new Bounds(t.TransformPoint(LocalCenter), size);
            }
        }
        internal bool Live { get { return !m_Destroyed && enabled && m_GameObject.activeInHierarchy; } }
        public Vector3 ClosestPointOnBounds(Vector3 position) { var b = bounds; return Vector3.Max(b.min, Vector3.Min(b.max, position)); }
        public Vector3 ClosestPoint(Vector3 position) { return ClosestPointOnBounds(position); }
        public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit(); float d;
            if (!Live || !bounds.IntersectRay(ray, out d) || d > maxDistance) return false;
            hitInfo = Physics.MakeHit(this, ray, d); return true;
        }
    }
    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;
        internal override Vector3 LocalCenter { get { return center; } }
        internal override Vector3 LocalSize { get { return size; } }
    }
    public class SphereCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        internal override Vector3 LocalCenter { get { return center; } }
        internal override Vector3 LocalSize { get { return Vector3.one * radius * 2; } }
    }
    public class CapsuleCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;
        public int direction { get; set; } = 1;
        internal override Vector3 LocalCenter { get { return center; } }
        internal override Vector3 LocalSize { get { var v = Vector3.one * radius * 2; v[direction] = Math.Max(height, radius * 2); return v; } }
    }
    public class MeshCollider : Collider
    {
        public Mesh sharedMesh { get; set; }
        public bool convex { get; set; }
        internal override Vector3 LocalCenter { get { return sharedMesh != null ? sharedMesh.bounds.center : Vector3.zero; } }
        internal override Vector3 LocalSize { get { return sharedMesh != null && sharedMesh.vertexCount > 0 ? sharedMesh.bounds.size : Vector3.one; } }
    }
    public class CharacterController : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;
        public float slopeLimit { get; set; } = 45;
        public float stepOffset { get; set; } = 0.3f;
        public float skinWidth { get; set; } = 0.08f;
        public bool detectCollisions { get; set; } = true;
        public bool isGrounded { get; private set; }
        public Vector3 velocity { get; private set; }
        public CollisionFlags collisionFlags { get; private set; }
        internal override Vector3 LocalCenter { get { return center; } }
        internal override Vector3 LocalSize { get { return new Vector3(radius * 2, Math.Max(height, radius * 2), radius * 2); } }
        public CollisionFlags Move(Vector3 motion)
        {
            transform.position += motion; velocity = Time.deltaTime > 0 ? motion / Time.deltaTime : Vector3.zero;
            isGrounded = motion.y <= 0; collisionFlags = isGrounded ? CollisionFlags.Below : CollisionFlags.None; return collisionFlags;
        }
        public bool SimpleMove(Vector3 speed) { Move(speed * Time.deltaTime); return true; }
    }

    // Keeps its values; a non-kinematic body moves by its velocity each fixed step (no gravity: there is no ground response).
    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public Vector3 angularVelocity { get; set; }
        public float mass { get; set; } = 1;
        public float drag { get; set; }
        public float angularDrag { get; set; } = 0.05f;
        public bool useGravity { get; set; } = true;
        public bool isKinematic { get; set; }
        public bool freezeRotation { get; set; }
        public bool detectCollisions { get; set; } = true;
        public RigidbodyConstraints constraints { get; set; }
        public RigidbodyInterpolation interpolation { get; set; }
        public CollisionDetectionMode collisionDetectionMode { get; set; }
        public Vector3 centerOfMass { get; set; }
        public float maxAngularVelocity { get; set; } = 7;
        public Vector3 position { get { return transform.position; } set { transform.position = value; } }
        public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }
        public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
        public void AddForce(Vector3 force, ForceMode mode)
        {
            if (isKinematic) return;
            switch (mode)
            {
                case ForceMode.Force: velocity += force * Time.fixedDeltaTime / Math.Max(mass, 1e-6f); break;
                case ForceMode.Acceleration: velocity += force * Time.fixedDeltaTime; break;
                case ForceMode.Impulse: velocity += force / Math.Max(mass, 1e-6f); break;
                default: velocity += force; break;
            }
        }
        public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z)); }
        public void AddRelativeForce(Vector3 force) { AddForce(transform.TransformDirection(force)); }
        public void AddRelativeForce(Vector3 force, ForceMode mode) { AddForce(transform.TransformDirection(force), mode); }
        public void AddTorque(Vector3 torque) { }
        public void AddTorque(Vector3 torque, ForceMode mode) { }
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius) { }
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier) { }
        public void MovePosition(Vector3 position) { transform.position = position; }
        public void MoveRotation(Quaternion rot) { transform.rotation = rot; }
        public void Sleep() { velocity = Vector3.zero; }
        public void WakeUp() { }
        public bool IsSleeping() { return velocity == Vector3.zero; }
    }

    public struct ContactPoint
    {
        public Vector3 point { get; internal set; }
        public Vector3 normal { get; internal set; }
        public Collider thisCollider { get; internal set; }
        public Collider otherCollider { get; internal set; }
        public float separation { get { return 0; } }
    }

    public class Collision
    {
        internal Collider m_Collider, m_Self;
        public Collider collider { get { return m_Collider; } }
        public GameObject gameObject { get { return m_Collider != null ? m_Collider.gameObject : null; } }
        public Transform transform { get { return m_Collider != null ? m_Collider.transform : null; } }
        public Rigidbody rigidbody { get { return m_Collider != null ? m_Collider.attachedRigidbody : null; } }
        public Vector3 relativeVelocity { get; internal set; }
        public Vector3 impulse { get { return Vector3.zero; } }
        public ContactPoint[] contacts
        {
            get
            {
                if (m_Collider == null || m_Self == null) return new ContactPoint[0];
                var p = m_Self.ClosestPointOnBounds(m_Collider.bounds.center);
                return new[] { new ContactPoint { point = p, normal = (m_Self.bounds.center - m_Collider.bounds.center).normalized, thisCollider = m_Self, otherCollider = m_Collider } };
            }
        }
    }

    public struct RaycastHit
    {
        internal Collider m_Collider;
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
        public float distance { get; set; }
        public Vector2 textureCoord { get { return Vector2.zero; } }
        public int triangleIndex { get { return -1; } }
        public Collider collider { get { return m_Collider; } }
        public Transform transform { get { return m_Collider != null ? m_Collider.transform : null; } }
        public Rigidbody rigidbody { get { return m_Collider != null ? m_Collider.attachedRigidbody : null; } }
    }

    public static class Physics
    {
        public const int IgnoreRaycastLayer = 4, DefaultRaycastLayers = -5, AllLayers = -1;
        public static Vector3 gravity { get; set; } = new Vector3(0, -9.81f, 0);
        public static bool queriesHitTriggers { get; set; } = true;
        public static float bounceThreshold { get; set; } = 2;
        static readonly HashSet<long> s_IgnoredLayers = new HashSet<long>();
        static readonly HashSet<KeyValuePair<Collider, Collider>> s_Ignored = new HashSet<KeyValuePair<Collider, Collider>>();
        static Dictionary<KeyValuePair<Collider, Collider>, bool> s_Contacts = new Dictionary<KeyValuePair<Collider, Collider>, bool>();

        internal static RaycastHit MakeHit(Collider c, Ray ray, float d)
        {
            var p = ray.GetPoint(d); var b = c.bounds; var n = Vector3.zero;
            for (int i = 0; i < 3; i++) { if (Math.Abs(p[i] - b.min[i]) < 1e-3f) { n[i] = -1; break; } if (Math.Abs(p[i] - b.max[i]) < 1e-3f) { n[i] = 1; break; } }
            return new RaycastHit { m_Collider = c, point = p, distance = d, normal = n == Vector3.zero ? -ray.direction : n };
        }

        static List<RaycastHit> Cast(Ray ray, float maxDistance, int layerMask, QueryTriggerInteraction q)
        {
            var hits = new List<RaycastHit>();
            bool triggers = q == QueryTriggerInteraction.Collide || (q == QueryTriggerInteraction.UseGlobal && queriesHitTriggers);
            foreach (var c in Engine.s_Colliders.ToArray())
            {
                if (!c.Live || (c.isTrigger && !triggers) || (layerMask & (1 << c.m_GameObject.m_Layer)) == 0) continue;
                float d;
                if (c.bounds.IntersectRay(ray, out d) && d <= maxDistance) hits.Add(MakeHit(c, ray, d));
            }
            hits.Sort((a, b) => a.distance.CompareTo(b.distance));
            return hits;
        }

        public static bool Raycast(Vector3 origin, Vector3 direction) { RaycastHit h; return Raycast(origin, direction, out h, float.PositiveInfinity, DefaultRaycastLayers, QueryTriggerInteraction.UseGlobal); }
        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance) { RaycastHit h; return Raycast(origin, direction, out h, maxDistance, DefaultRaycastLayers, QueryTriggerInteraction.UseGlobal); }
        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance, int layerMask) { RaycastHit h; return Raycast(origin, direction, out h, maxDistance, layerMask, QueryTriggerInteraction.UseGlobal); }
        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance, int layerMask, QueryTriggerInteraction q) { RaycastHit h; return Raycast(origin, direction, out h, maxDistance, layerMask, q); }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo) { return Raycast(origin, direction, out hitInfo, float.PositiveInfinity, DefaultRaycastLayers, QueryTriggerInteraction.UseGlobal); }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) { return Raycast(origin, direction, out hitInfo, maxDistance, DefaultRaycastLayers, QueryTriggerInteraction.UseGlobal); }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask) { return Raycast(origin, direction, out hitInfo, maxDistance, layerMask, QueryTriggerInteraction.UseGlobal); }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask, QueryTriggerInteraction q)
        {
            var hits = Cast(new Ray(origin, direction), maxDistance, layerMask, q);
            hitInfo = hits.Count > 0 ? hits[0] : new RaycastHit();
            return hits.Count > 0;
        }
        public static bool Raycast(Ray ray) { RaycastHit h; return Raycast(ray.origin, ray.direction, out h); }
        public static bool Raycast(Ray ray, float maxDistance) { RaycastHit h; return Raycast(ray.origin, ray.direction, out h, maxDistance); }
        public static bool Raycast(Ray ray, float maxDistance, int layerMask) { RaycastHit h; return Raycast(ray.origin, ray.direction, out h, maxDistance, layerMask); }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray.origin, ray.direction, out hitInfo); }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) { return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance); }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask) { return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance, layerMask); }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask, QueryTriggerInteraction q) { return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance, layerMask, q); }
        public static RaycastHit[] RaycastAll(Ray ray) { return RaycastAll(ray, float.PositiveInfinity, DefaultRaycastLayers); }
        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance) { return RaycastAll(ray, maxDistance, DefaultRaycastLayers); }
        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance, int layerMask) { return Cast(ray, maxDistance, layerMask, QueryTriggerInteraction.UseGlobal).ToArray(); }
        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction) { return RaycastAll(new Ray(origin, direction)); }
        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance) { return RaycastAll(new Ray(origin, direction), maxDistance); }
        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance, int layerMask) { return RaycastAll(new Ray(origin, direction), maxDistance, layerMask); }
        public static bool Linecast(Vector3 start, Vector3 end) { RaycastHit h; return Linecast(start, end, out h, DefaultRaycastLayers); }
        public static bool Linecast(Vector3 start, Vector3 end, int layerMask) { RaycastHit h; return Linecast(start, end, out h, layerMask); }
        public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo) { return Linecast(start, end, out hitInfo, DefaultRaycastLayers); }
        public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo, int layerMask) { return Raycast(start, end - start, out hitInfo, (end - start).magnitude, layerMask); }
        public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo, float maxDistance) { return Raycast(origin, direction, out hitInfo, maxDistance); }
        public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask) { return Raycast(origin, direction, out hitInfo, maxDistance, layerMask); }
        public static bool SphereCast(Ray ray, float radius, out RaycastHit hitInfo, float maxDistance) { return Raycast(ray, out hitInfo, maxDistance); }
        public static Collider[] OverlapSphere(Vector3 position, float radius) { return OverlapSphere(position, radius, AllLayers); }
        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask)
        {
            var l = new List<Collider>();
            foreach (var c in Engine.s_Colliders.ToArray())
                if (c.Live && (layerMask & (1 << c.m_GameObject.m_Layer)) != 0 && (c.ClosestPointOnBounds(position) - position).sqrMagnitude <= radius * radius) l.Add(c);
            return l.ToArray();
        }
        public static Collider[] OverlapBox(Vector3 center, Vector3 halfExtents) { return OverlapBox(center, halfExtents, Quaternion.identity, AllLayers); }
        public static Collider[] OverlapBox(Vector3 center, Vector3 halfExtents, Quaternion orientation, int layerMask)
        {
            var box = new Bounds(center, halfExtents * 2); var l = new List<Collider>();
            foreach (var c in Engine.s_Colliders.ToArray()) if (c.Live && (layerMask & (1 << c.m_GameObject.m_Layer)) != 0 && c.bounds.Intersects(box)) l.Add(c);
            return l.ToArray();
        }
        public static bool CheckSphere(Vector3 position, float radius) { return OverlapSphere(position, radius).Length > 0; }
        public static bool CheckSphere(Vector3 position, float radius, int layerMask) { return OverlapSphere(position, radius, layerMask).Length > 0; }
        public static void IgnoreCollision(Collider a, Collider b) { IgnoreCollision(a, b, true); }
        public static void IgnoreCollision(Collider a, Collider b, bool ignore) { var k = new KeyValuePair<Collider, Collider>(a, b); if (ignore) s_Ignored.Add(k); else s_Ignored.Remove(k); }
        public static void IgnoreLayerCollision(int layer1, int layer2) { IgnoreLayerCollision(layer1, layer2, true); }
        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore) { long k = LayerKey(layer1, layer2); if (ignore) s_IgnoredLayers.Add(k); else s_IgnoredLayers.Remove(k); }
        public static bool GetIgnoreLayerCollision(int layer1, int layer2) { return s_IgnoredLayers.Contains(LayerKey(layer1, layer2)); }
        static long LayerKey(int a, int b) { return a < b ? ((long)a << 32) | (uint)b : ((long)b << 32) | (uint)a; }

        static bool HasBody(Collider c) { return c is CharacterController || c.attachedRigidbody != null; }

        // One fixed step: moves non-kinematic bodies, then sends enter/stay/exit messages for overlapping pairs.
        internal static void Step()
        {
            float dt = Time.fixedDeltaTime;
            var cols = Engine.s_Colliders.FindAll(c => c.Live);
            foreach (var c in cols)
            {
                var rb = c.GetComponent<Rigidbody>();
                if (rb != null && !rb.isKinematic && rb.velocity != Vector3.zero) rb.transform.position += rb.velocity * dt;
            }
            var now = new Dictionary<KeyValuePair<Collider, Collider>, bool>();
            var bodies = cols.FindAll(HasBody);
            foreach (var a in bodies)
                foreach (var b in cols)
                {
                    if (a == b || (HasBody(b) && b.m_Id < a.m_Id)) continue;
                    var ra = a.attachedRigidbody; if (ra != null && ra == b.attachedRigidbody) continue;
                    if (s_IgnoredLayers.Contains(LayerKey(a.m_GameObject.m_Layer, b.m_GameObject.m_Layer))) continue;
                    if (s_Ignored.Contains(new KeyValuePair<Collider, Collider>(a, b)) || s_Ignored.Contains(new KeyValuePair<Collider, Collider>(b, a))) continue;
                    if (!a.bounds.Intersects(b.bounds)) continue;
                    now[new KeyValuePair<Collider, Collider>(a, b)] = a.isTrigger || b.isTrigger;
                }
            var old = s_Contacts;
            s_Contacts = now;
            foreach (var kv in now)
            {
                bool stay = old.ContainsKey(kv.Key);
                Send(kv.Key.Key, kv.Key.Value, kv.Value, stay ? 1 : 0);
            }
            foreach (var kv in old)
                if (!now.ContainsKey(kv.Key) && kv.Key.Key.Live && kv.Key.Value.Live) Send(kv.Key.Key, kv.Key.Value, kv.Value, 2);
        }

        static void Send(Collider a, Collider b, bool trigger, int phase)
        {
            if (trigger)
            {
                var msg = phase == 0 ? Engine.Msg.OnTriggerEnter : phase == 1 ? Engine.Msg.OnTriggerStay : Engine.Msg.OnTriggerExit;
                Deliver(a, msg, b); Deliver(b, msg, a);
            }
            else
            {
                var msg = phase == 0 ? Engine.Msg.OnCollisionEnter : phase == 1 ? Engine.Msg.OnCollisionStay : Engine.Msg.OnCollisionExit;
                Deliver(a, msg, new Collision { m_Collider = b, m_Self = a }); Deliver(b, msg, new Collision { m_Collider = a, m_Self = b });
            }
        }

        static void Deliver(Collider to, Engine.Msg msg, object arg)
        {
            var targets = new List<GameObject> { to.m_GameObject };
            var rb = to.attachedRigidbody;
            if (rb != null && rb.m_GameObject != to.m_GameObject) targets.Add(rb.m_GameObject);
            foreach (var go in targets)
                foreach (var c in go.m_Components.ToArray())
                {
                    var mb = c as MonoBehaviour;
                    if (mb != null && !mb.m_Destroyed && go.activeInHierarchy) Engine.Call(mb, msg, arg);
                }
        }

        internal static void ResetState() { s_Contacts.Clear(); s_Ignored.Clear(); s_IgnoredLayers.Clear(); gravity = new Vector3(0, -9.81f, 0); queriesHitTriggers = true; }
    }
}
