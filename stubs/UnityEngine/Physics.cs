// Stand-in for the Unity engine (UnityEngine): Rigidbody, colliders and Physics. No gravity; forces move bodies
// at each fixed step; every collider is a sphere of radius half its largest world scale; overlaps send OnTriggerEnter.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public float mass = 1f;
        public Vector3 velocity;
        public bool isKinematic;
        [NonSerialized] internal Vector3 force;
        public void AddForce(Vector3 f) => force += f;
        public void AddRelativeForce(Vector3 f) => force += transform.rotation * f;
    }

    public class Collider : Component
    {
        public bool enabled = true;

        internal float radius
        {
            get { Vector3 s = transform.lossyScale; return 0.5f * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z))); }
        }

        internal Rigidbody attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent) if (t.GetComponent<Rigidbody>() is Rigidbody r) return r;
                return null;
            }
        }

        internal bool Live => enabled && !destroyed && gameObject.activeInHierarchy && !gameObject.IsAsset;
    }

    public class BoxCollider : Collider { }

    public class SphereCollider : Collider { }

    public static class Physics
    {
        public static Collider[] OverlapSphere(Vector3 position, float radius) =>
            Host.colliders.FindAll(c => c.Live && Vector3.Distance(c.transform.position, position) <= radius + c.radius).ToArray();

        internal static void Step()
        {
            float dt = Time.fixedDeltaTime;
            foreach (Rigidbody r in Host.bodies.ToArray())
            {
                if (!r.destroyed && !r.isKinematic && r.gameObject.activeInHierarchy && !r.gameObject.IsAsset)
                {
                    r.velocity += r.force / r.mass * dt;
                    r.transform.position += r.velocity * dt;
                }
                r.force = Vector3.zero;
            }
            // Trigger pairs: two live colliders that overlap, not on the same body, at least one with a body, on the same
            // layer (a plain stand-in for Unity's layer collision matrix: each layer meets only itself).
            var live = Host.colliders.FindAll(c => c.Live);
            var pos = live.ConvertAll(c => c.transform.position);
            var rad = live.ConvertAll(c => c.radius);
            var body = live.ConvertAll(c => c.attachedRigidbody);
            var now = new HashSet<(Collider, Collider)>();
            var entered = new List<(Collider, Collider)>();
            for (int i = 0; i < live.Count; i++)
                for (int j = i + 1; j < live.Count; j++)
                {
                    if (body[i] == body[j] || live[i].gameObject.layer != live[j].gameObject.layer || Vector3.Distance(pos[i], pos[j]) > rad[i] + rad[j]) continue;
                    var p = (live[i], live[j]);
                    now.Add(p);
                    if (!Host.touching.Contains(p)) entered.Add(p);
                }
            Host.touching = now;
            foreach (var (a, b) in entered)
            {
                Trigger(a, b);
                Trigger(b, a);
            }
        }

        static void Trigger(Collider self, Collider other)
        {
            if (!self.Live || !other.Live) return;
            foreach (Component c in self.gameObject.components.ToArray())
                if (c is MonoBehaviour m && !m.destroyed) Host.Send(m, "OnTriggerEnter", other);
        }
    }
}
