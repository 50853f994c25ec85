// Stand-in for Unity's physics: colliders are axis-aligned boxes (from position and scale); Raycast tests them;
// each fixed step sends OnTrigger*/OnCollision* for overlapping pairs where one side has a Rigidbody (or CharacterController), as Unity requires.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum QueryTriggerInteraction { UseGlobal, Collide = 2 }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
        public Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody>(); } }
        internal virtual Vector3 LocalCenter { get { return Vector3.zero; } }
        internal virtual Vector3 LocalSize { get { return Vector3.one; } }
        /// <summary>
        /// The box comes from lossy scale and local size and ignores rotation, so a rotated
        /// collider keeps its unrotated extents, whereas Unity's bounds enclose the rotated shape.
        /// </summary>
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
    }
    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;
        internal override Vector3 LocalCenter { get { return center; } }
        internal override Vector3 LocalSize { get { return size; } }
    }
    public class CharacterController : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;
        internal override Vector3 LocalCenter { get { return center; } }
        /// <summary>
        /// Unity treats this controller as a capsule; here it is a box as wide as the diameter and
        /// as tall as the larger of height and diameter, e.g. radius 0.5 and height 2 give 1 x 2 x
        /// 1.
        /// </summary>
        internal override Vector3 LocalSize { get { return new Vector3(radius * 2, Math.Max(height, radius * 2), radius * 2); } }
    }

    // Keeps its values; a non-kinematic body moves by its velocity each fixed step (no gravity: there is no ground response).
    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public bool isKinematic { get; set; }
    }

    public class Collision
    {
        internal Collider m_Collider, m_Self;
        public Transform transform { get { return m_Collider != null ? m_Collider.transform : null; } }
    }

    public struct RaycastHit
    {
        internal Collider m_Collider;
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
        public float distance { get; set; }
        public Collider collider { get { return m_Collider; } }
    }

    public static class Physics
    {
        public static Vector3 gravity { get; set; } = new Vector3(0, -9.81f, 0);
        public static bool queriesHitTriggers { get; set; } = true;
        static readonly HashSet<long> s_IgnoredLayers = new HashSet<long>();
        static readonly HashSet<KeyValuePair<Collider, Collider>> s_Ignored = new HashSet<KeyValuePair<Collider, Collider>>();
        static Dictionary<KeyValuePair<Collider, Collider>, bool> s_Contacts = new Dictionary<KeyValuePair<Collider, Collider>, bool>();

        internal static RaycastHit MakeHit(Collider c, Ray ray, float d)
        {
            var p = ray.GetPoint(d); var b = c.bounds; var n = Vector3.zero;
            for (int i = 0; i < 3; i++) { if (Math.Abs(p[i] - b.min[i]) < 1e-3f) { n[i] = -1; break; } if (Math.Abs(p[i] - b.max[i]) < 1e-3f) { n[i] = 1; break; } }
            // Unity returns the normal of the face that was hit; here a point 0.001 or more away
            // from every face gets the reversed ray direction instead.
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

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask) { return Raycast(origin, direction, out hitInfo, maxDistance, layerMask, QueryTriggerInteraction.UseGlobal); }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask, QueryTriggerInteraction q)
        {
            var hits = Cast(new Ray(origin, direction), maxDistance, layerMask, q);
            hitInfo = hits.Count > 0 ? hits[0] : new RaycastHit();
            return hits.Count > 0;
        }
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
                    // Kinematic bodies count like any others here, so a non-trigger overlap of a
                    // kinematic body with a static collider or with another kinematic body sends
                    // OnCollision messages, which Unity does not send.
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
