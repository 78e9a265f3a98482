// Stand-in for the game engine's 2D physics: bodies with velocity, force and gravity that stop
// against solid boxes, contact and trigger messages, point and circle queries. Shapes are treated
// as axis-aligned boxes around their object's position; rotation and scale are ignored.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public abstract class Collider2D : Behaviour
    {
        public bool isTrigger;
        internal abstract Vector2 Extents { get; }
        internal Vector2 Min => (Vector2)transform.position - Extents;
        internal Vector2 Max => (Vector2)transform.position + Extents;
        internal virtual bool Contains(Vector2 p) => p.x >= Min.x && p.x <= Max.x && p.y >= Min.y && p.y <= Max.y;
        internal bool Live => !destroyed && enabled && gameObject.activeInHierarchy;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        internal override Vector2 Extents => size * 0.5f;
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
        internal override Vector2 Extents => new Vector2(radius, radius);
        internal override bool Contains(Vector2 p)
        {
            Vector2 d = p - (Vector2)transform.position;
            return d.x * d.x + d.y * d.y <= radius * radius;
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
    }

    public class Collision2D
    {
        public Collision2D(Collider2D other) { collider = other; }
        public Collider2D collider { get; }
        public GameObject gameObject => collider.gameObject;
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float angularVelocity;
        public float mass = 1;
        public float gravityScale = 1;
        internal Vector2 force;
        internal HashSet<Collider2D> touching = new HashSet<Collider2D>(), inside = new HashSet<Collider2D>();

        public Vector2 position
        {
            get => transform.position;
            set => transform.position = new Vector3(value.x, value.y, transform.position.z);
        }

        // Counted into the velocity at the next physics step.
        public void AddForce(Vector2 f) => force += f;
    }

    public static class Physics2D
    {
        public static Vector2 gravity = new Vector2(0, -9.81f);
        const float Touch = 0.01f;

        static IEnumerable<Collider2D> Colliders => Engine.objects
            .SelectMany(o => o.components.OfType<Collider2D>()).Where(c => c.Live);

        // The collider that holds the point, the last made first.
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) =>
            new RaycastHit2D { collider = Colliders.LastOrDefault(c => c.Contains(origin)) };

        public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask) =>
            Colliders.FirstOrDefault(c => (layerMask & (1 << c.gameObject.layer)) != 0 && Distance(c, point) <= radius);

        static float Distance(Collider2D c, Vector2 p)
        {
            float dx = Math.Max(0, Math.Max(c.Min.x - p.x, p.x - c.Max.x));
            float dy = Math.Max(0, Math.Max(c.Min.y - p.y, p.y - c.Max.y));
            return (float)Math.Sqrt(dx * dx + dy * dy);
        }

        static bool Overlap(Collider2D a, Collider2D b, float margin) =>
            a.Min.x < b.Max.x + margin && b.Min.x < a.Max.x + margin && a.Min.y < b.Max.y + margin && b.Min.y < a.Max.y + margin;

        // Moves each body by gravity, force and velocity, one axis at a time, stopping it against
        // solid colliders; then sends OnCollisionEnter2D and OnTriggerEnter2D for new contacts.
        internal static void Step()
        {
            float dt = Engine.FrameTime;
            var colliders = Colliders.ToList();
            foreach (var body in Engine.objects.ToList().SelectMany(o => o.components.OfType<Rigidbody2D>()).ToList())
            {
                if (body.destroyed || !body.gameObject.activeInHierarchy) continue;
                body.velocity += gravity * (body.gravityScale * dt) + body.force * (dt / body.mass);
                body.force = Vector2.zero;
                var own = body.GetComponent<Collider2D>();
                // A body whose own collider is a trigger passes through everything and, unlike
                // Unity, gets no trigger messages here; a body with no live collider just moves.
                if (own == null || !own.Live || own.isTrigger)
                {
                    body.position += body.velocity * dt;
                    continue;
                }
                var others = colliders.Where(c => c.gameObject != body.gameObject).ToList();
                var solids = others.Where(c => !c.isTrigger).ToList();
                MoveAxis(body, own, solids, true, body.velocity.x * dt);
                MoveAxis(body, own, solids, false, body.velocity.y * dt);

                var touching = new HashSet<Collider2D>(solids.Where(c => Overlap(own, c, Touch)));
                var inside = new HashSet<Collider2D>(others.Where(c => c.isTrigger && Overlap(own, c, 0)));
                var newTouches = touching.Except(body.touching).ToList();
                var newInside = inside.Except(body.inside).ToList();
                body.touching = touching;
                body.inside = inside;
                // Only the moving body's scripts are told, and only on entry. Unity also sends
                // these messages to the other object and sends Stay and Exit messages, none of
                // which come from this step.
                foreach (var s in body.gameObject.components.OfType<MonoBehaviour>().ToList())
                {
                    foreach (var c in newTouches) Engine.Send(s, "OnCollisionEnter2D", new Collision2D(c));
                    foreach (var c in newInside) Engine.Send(s, "OnTriggerEnter2D", c);
                }
            }
        }

        static void MoveAxis(Rigidbody2D body, Collider2D own, List<Collider2D> solids, bool xAxis, float delta)
        {
            var p = body.position;
            if (xAxis) p.x += delta; else p.y += delta;
            body.position = p;
            foreach (var c in solids.Where(c => Overlap(own, c, 0)))
            {
                var e = own.Extents;
                p = body.position;
                if (xAxis && delta > 0) p.x = c.Min.x - e.x;
                else if (xAxis && delta < 0) p.x = c.Max.x + e.x;
                else if (!xAxis && delta > 0) p.y = c.Min.y - e.y;
                else if (!xAxis && delta < 0) p.y = c.Max.y + e.y;
                else continue;
                body.position = p;
                if (xAxis) body.velocity.x = 0; else body.velocity.y = 0;
            }
        }
    }
}
