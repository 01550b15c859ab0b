// Stand-in for Unity's 2D physics, kept plain: axis-aligned boxes (a circle counts as its box for
// contacts), gravity and impulses on bodies, push-out along the shallower axis, and the contact and
// trigger messages.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    [Flags]
    public enum RigidbodyConstraints2D { None = 0, FreezePositionX = 1, FreezePositionY = 2, FreezeRotation = 4, FreezePosition = 3, FreezeAll = 7 }

    public enum ForceMode2D { Force, Impulse }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1f;
        public float mass = 1f;
        public RigidbodyConstraints2D constraints;

        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
        {
            velocity += force / mass * (mode == ForceMode2D.Impulse ? 1f : Time.fixedDeltaTime);
        }

        internal bool Frees(RigidbodyConstraints2D axis) { return (constraints & axis) == 0; }
    }

    public abstract class Collider2D : Behaviour
    {
        public bool isTrigger;

        public abstract Bounds bounds { get; }

        internal bool Live { get { return enabled && !destroyed && gameObject.activeInHierarchy; } }
        internal Rigidbody2D body { get { return GetComponent<Rigidbody2D>(); } }

        /// <summary>
        /// The answer comes from the two boxes as they are now, widened by the 0.01 contact margin;
        /// Unity's IsTouching instead reports the contacts found at the last physics step.
        /// </summary>
        public bool IsTouching(Collider2D other) { return Live && other.Live && Physics2D.Overlap(this, other, Physics2D.ContactMargin); }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        public override Bounds bounds
        {
            get
            {
                Vector3 s = transform.lossyScale;
                return new Bounds(transform.position, new Vector3(Math.Abs(s.x * size.x) / 2, Math.Abs(s.y * size.y) / 2, 0));
            }
        }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;

        public override Bounds bounds
        {
            get
            {
                Vector3 s = transform.lossyScale;
                float r = radius * Math.Max(Math.Abs(s.x), Math.Abs(s.y));
                return new Bounds(transform.position, new Vector3(r, r, 0));
            }
        }
    }

    public class Collision2D
    {
        public Collider2D collider { get; internal set; }
        public GameObject gameObject { get { return collider.gameObject; } }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Transform transform { get { return collider == null ? null : collider.transform; } }
    }

    public static class Physics2D
    {
        internal const float ContactMargin = 0.01f;
        public static Vector2 gravity = new Vector2(0, -9.81f);
        internal static HashSet<KeyValuePair<Collider2D, Collider2D>> contacts = new HashSet<KeyValuePair<Collider2D, Collider2D>>();

        static Collider2D[] LiveColliders() { return Host.components.OfType<Collider2D>().Where(c => c.Live).ToArray(); }

        internal static bool Overlap(Collider2D a, Collider2D b, float margin)
        {
            Bounds p = a.bounds, q = b.bounds;
            return Math.Abs(p.center.x - q.center.x) < p.extents.x + q.extents.x + margin
                && Math.Abs(p.center.y - q.center.y) < p.extents.y + q.extents.y + margin;
        }

        /// <summary>
        /// Only the point test that a zero direction asks for: the first collider holding the point.
        /// </summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            Collider2D hit = LiveColliders().FirstOrDefault(c =>
                Math.Abs(origin.x - c.bounds.center.x) <= c.bounds.extents.x && Math.Abs(origin.y - c.bounds.center.y) <= c.bounds.extents.y);
            return new RaycastHit2D { collider = hit };
        }

        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius)
        {
            return LiveColliders().Where(c =>
            {
                Bounds b = c.bounds;
                float dx = Math.Max(Math.Abs(point.x - b.center.x) - b.extents.x, 0);
                float dy = Math.Max(Math.Abs(point.y - b.center.y) - b.extents.y, 0);
                return dx * dx + dy * dy <= radius * radius;
            }).ToArray();
        }

        /// <summary>
        /// One fixed step: move the bodies, push them out of solid colliders, then send the contact
        /// and trigger messages that changed.
        /// </summary>
        internal static void Simulate(float dt)
        {
            Collider2D[] colliders = LiveColliders();
            foreach (Rigidbody2D rb in Host.components.OfType<Rigidbody2D>().Where(r => r.gameObject.activeInHierarchy).ToArray())
            {
                Vector2 v = rb.velocity;
                if (rb.Frees(RigidbodyConstraints2D.FreezePositionY)) v += gravity * rb.gravityScale * dt;
                Vector3 p = rb.transform.position;
                if (rb.Frees(RigidbodyConstraints2D.FreezePositionX)) p.x += v.x * dt;
                if (rb.Frees(RigidbodyConstraints2D.FreezePositionY)) p.y += v.y * dt;
                rb.transform.position = p;
                foreach (Collider2D own in colliders.Where(c => c.gameObject == rb.gameObject && !c.isTrigger))
                    foreach (Collider2D other in colliders.Where(c => c.gameObject != rb.gameObject && !c.isTrigger))
                    {
                        Bounds a = own.bounds, b = other.bounds;
                        float dx = a.extents.x + b.extents.x - Math.Abs(a.center.x - b.center.x);
                        float dy = a.extents.y + b.extents.y - Math.Abs(a.center.y - b.center.y);
                        if (dx <= 0 || dy <= 0) continue;
                        p = rb.transform.position;
                        if (dx < dy && rb.Frees(RigidbodyConstraints2D.FreezePositionX))
                        {
                            float side = a.center.x < b.center.x ? -1 : 1;
                            p.x += side * dx;
                            if (v.x * side < 0) v.x = 0;
                        }
                        else if (rb.Frees(RigidbodyConstraints2D.FreezePositionY))
                        {
                            float side = a.center.y < b.center.y ? -1 : 1;
                            p.y += side * dy;
                            if (v.y * side < 0) v.y = 0;
                        }
                        rb.transform.position = p;
                    }
                rb.velocity = v;
            }
            SendContacts(colliders);
        }

        static void SendContacts(Collider2D[] colliders)
        {
            var now = new HashSet<KeyValuePair<Collider2D, Collider2D>>();
            for (int i = 0; i < colliders.Length; i++)
                for (int j = i + 1; j < colliders.Length; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    bool trigger = a.isTrigger || b.isTrigger;
                    if (a.gameObject != b.gameObject && (a.body != null || b.body != null) && Overlap(a, b, trigger ? 0 : ContactMargin))
                        now.Add(new KeyValuePair<Collider2D, Collider2D>(a, b));
                }
            foreach (var pair in now)
            {
                bool trigger = pair.Key.isTrigger || pair.Value.isTrigger;
                // Unlike Unity, which also sends OnTriggerStay2D on every step that a trigger
                // overlap lasts, this stub sends a stay message only for solid contacts.
                if (!contacts.Contains(pair)) SendPair(pair, trigger ? "OnTriggerEnter2D" : "OnCollisionEnter2D");
                else if (!trigger) SendPair(pair, "OnCollisionStay2D");
            }
            foreach (var pair in contacts.Where(p => !now.Contains(p)).ToArray())
                SendPair(pair, pair.Key.isTrigger || pair.Value.isTrigger ? "OnTriggerExit2D" : "OnCollisionExit2D");
            contacts = now;
        }

        static void SendPair(KeyValuePair<Collider2D, Collider2D> pair, string message)
        {
            bool trigger = message.StartsWith("OnTrigger");
            Send(pair.Key, pair.Value, message, trigger);
            Send(pair.Value, pair.Key, message, trigger);
        }

        static void Send(Collider2D self, Collider2D other, string message, bool trigger)
        {
            if (self.destroyed || !self.gameObject.activeInHierarchy) return;
            object argument = trigger ? (object)other : new Collision2D { collider = other };
            foreach (MonoBehaviour script in self.GetComponents<MonoBehaviour>()) Host.Send(script, message, argument);
        }
    }
}
