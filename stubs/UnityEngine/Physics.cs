// Stand-in for the engine: plain physics; every collider is a sphere around its object, a Rigidbody moves by its velocity, overlaps send trigger and collision messages.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Physics is reduced to sphere overlap tests run once per Step. A Rigidbody moves only by its
    /// velocity, with no gravity, and overlapping colliders pass through each other, where Unity
    /// applies gravity by default and pushes solid colliders apart.
    /// </summary>
    public class Collider : Component
    {
        public float radius = 0.5f;
        public bool isTrigger;
        public bool enabled = true;
        public Rigidbody attachedRigidbody => GetComponentInParent<Rigidbody>();
        internal bool Live => enabled && !destroyed && gameObject.activeInHierarchy;
    }

    public class Rigidbody : Component
    {
        /// <summary>Unity's fixed step: a force acts for one step.</summary>
        const float Step = 0.02f;
        public Vector3 velocity;
        public float mass = 1;
        public void AddForce(Vector3 force) => velocity = velocity + force * (Step / mass);

        /// <summary>Pushes away from the point, weaker with distance and nothing past the radius.</summary>
        public void AddExplosionForce(float force, Vector3 position, float radius)
        {
            Vector3 away = transform.position - position;
            float falloff = 1 - away.magnitude / radius;
            if (falloff > 0) AddForce(away.normalized * (force * falloff));
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
        public Transform transform => collider?.transform;
    }

    public class Collision
    {
        public Collider collider;
        public Transform transform => collider.transform;
        public GameObject gameObject => collider.gameObject;
    }

    public static class Physics
    {
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        static Collider[] Live() => EngineHost.Objects.SelectMany(o => o.components.OfType<Collider>()).Where(c => c.Live).ToArray();

        /// <summary>The nearest non-trigger collider that the segment enters; one that holds the start is skipped.</summary>
        public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hit)
        {
            hit = default;
            Vector3 d = end - start;
            float best = float.MaxValue;
            foreach (var c in Live().Where(c => !c.isTrigger))
            {
                Vector3 f = start - c.transform.position;
                float a = Vector3.Dot(d, d), b = 2 * Vector3.Dot(f, d), k = Vector3.Dot(f, f) - c.radius * c.radius;
                float disc = b * b - 4 * a * k;
                if (k <= 0 || disc < 0 || a == 0) continue;
                float t = (-b - (float)Math.Sqrt(disc)) / (2 * a);
                if (t < 0 || t > 1 || t >= best) continue;
                best = t;
                hit = new RaycastHit { collider = c, point = start + d * t };
            }
            return hit.collider != null;
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius)
            => Live().Where(c => Vector3.Distance(c.transform.position, position) <= radius + c.radius).ToArray();

        /// <summary>Moves the bodies, then sends enter, stay and exit messages for the pairs of colliders that touch.</summary>
        internal static void Step(float dt)
        {
            foreach (var rb in EngineHost.Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Rigidbody>()).ToArray())
                rb.transform.position = rb.transform.position + rb.velocity * dt;
            var live = Live();
            var now = new HashSet<(Collider, Collider)>();
            var messages = new List<(Collider to, string name, Collider other)>();
            for (int i = 0; i < live.Length; i++)
                for (int j = i + 1; j < live.Length; j++)
                {
                    Collider a = live[i], b = live[j];
                    if (a.transform.IsChildOf(b.transform) || b.transform.IsChildOf(a.transform)) continue;
                    if (Vector3.Distance(a.transform.position, b.transform.position) > a.radius + b.radius) continue;
                    now.Add((a, b));
                    bool trigger = a.isTrigger || b.isTrigger, known = touching.Contains((a, b));
                    if (trigger || !known)
                    {
                        // Only OnCollisionEnter is sent, never OnCollisionStay or OnCollisionExit
                        // as in Unity. Any of these messages also goes out when neither object has
                        // a Rigidbody, which Unity requires.
                        string name = trigger ? (known ? "OnTriggerStay" : "OnTriggerEnter") : "OnCollisionEnter";
                        messages.Add((a, name, b));
                        messages.Add((b, name, a));
                    }
                }
            foreach (var (a, b) in touching)
                if (!now.Contains((a, b)) && a.Live && b.Live && (a.isTrigger || b.isTrigger))
                {
                    messages.Add((a, "OnTriggerExit", b));
                    messages.Add((b, "OnTriggerExit", a));
                }
            touching = now;
            // Triggers go first, so that a trigger's damage is already dealt when a collision reports it.
            foreach (var m in messages.OrderBy(m => m.name.StartsWith("OnCollision")))
            {
                if (m.to.destroyed || m.other.destroyed) continue;
                object arg = m.name.StartsWith("OnCollision") ? new Collision { collider = m.other } : (object)m.other;
                var receivers = new List<GameObject> { m.to.gameObject };
                var body = m.to.attachedRigidbody;
                if (body != null && body.gameObject != m.to.gameObject) receivers.Add(body.gameObject);
                foreach (var go in receivers)
                    foreach (var mb in go.components.OfType<MonoBehaviour>().ToArray()) Engine.Message(mb, m.name, arg);
            }
        }
    }
}
