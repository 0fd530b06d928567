// Stand-in for Unity: 2D physics. Bodies fall and move; only circles of dynamic bodies get contact
// handling (push-out, bounce, friction), against circles, boxes and polygons. Triggers are found for
// any pair with a circle in which one side has a body. Scale does not affect colliders.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public class Rigidbody2D : Component
{
    public Vector2 velocity { get; set; }
    public bool isKinematic { get; set; }
    public float gravityScale { get; set; } = 1;
    public float mass { get; set; } = 1;

    // A force over one 0.02 s step.
    public void AddForce(Vector2 force) => velocity += force / mass * 0.02f;

    // A copy starts at rest.
    internal override Component CloneFor()
    {
        var copy = (Rigidbody2D)base.CloneFor();
        copy.velocity = Vector2.zero;
        return copy;
    }
}

public class PhysicsMaterial2D : Object
{
    public float bounciness { get; set; }
    public float friction { get; set; } = 0.4f;
}

public abstract class Collider2D : Behaviour
{
    internal Rigidbody2D body;

    public bool isTrigger { get; set; }
    public PhysicsMaterial2D sharedMaterial { get; set; }
    public Vector2 offset { get; set; }

    internal virtual void Prepare() { }

    // Nearest point of the outline to p, the outward normal there and the signed distance of p
    // (negative inside). False when p is farther than margin (or no outline).
    internal abstract bool Surface(Vector2 p, float margin, out Vector2 point, out Vector2 normal, out float distance);
}

public class CircleCollider2D : Collider2D
{
    public float radius { get; set; } = 0.5f;

    /// <summary>
    /// The offset is added without turning it, unlike Unity, where a collider's offset is in the
    /// object's local space and turns with the object.
    /// </summary>
    internal Vector2 Center => (Vector2)transform.position + offset;

    internal override bool Surface(Vector2 p, float margin, out Vector2 point, out Vector2 normal, out float distance)
    {
        Vector2 d = p - Center;
        float length = d.magnitude;
        normal = length > 1e-6f ? d / length : Vector2.up;
        point = Center + normal * radius;
        distance = length - radius;
        return true;
    }
}

// Centred on its object's position plus the rotated offset, turned with the object.
public class BoxCollider2D : Collider2D
{
    public Vector2 size { get; set; } = Vector2.one;

    internal override bool Surface(Vector2 p, float margin, out Vector2 point, out Vector2 normal, out float distance)
    {
        Quaternion turn = transform.rotation;
        Vector2 center = transform.position + turn * offset;
        Vector2 u = ((Vector2)(turn * Vector3.right)).normalized;
        if (u.sqrMagnitude == 0) u = Vector2.right;
        var v = new Vector2(-u.y, u.x);
        float hx = size.x / 2, hy = size.y / 2;
        float lx = Vector2.Dot(p - center, u), ly = Vector2.Dot(p - center, v);
        float outX = Math.Abs(lx) - hx, outY = Math.Abs(ly) - hy;
        if (outX <= 0 && outY <= 0)
        {
            // Inside: out through the nearest side.
            normal = outX > outY ? u * Mathf.Sign(lx) : v * Mathf.Sign(ly);
            distance = Math.Max(outX, outY);
            point = p - normal * distance;
            return true;
        }
        point = center + u * Mathf.Clamp(lx, -hx, hx) + v * Mathf.Clamp(ly, -hy, hy);
        distance = (p - point).magnitude;
        normal = (p - point) / distance;
        return true;
    }
}

// Solid inside its path (even-odd); points are relative to its object's position plus offset.
public class PolygonCollider2D : Collider2D
{
    Vector2[] path = new Vector2[0];
    Vector2 boundsMin, boundsMax;

    public Vector2[] points
    {
        get => (Vector2[])path.Clone();
        set => path = (Vector2[])value.Clone();
    }

    internal override void Prepare()
    {
        Vector2[] all = path.DefaultIfEmpty().ToArray();
        boundsMin = new Vector2(all.Min(q => q.x), all.Min(q => q.y));
        boundsMax = new Vector2(all.Max(q => q.x), all.Max(q => q.y));
    }

    internal override bool Surface(Vector2 p, float margin, out Vector2 point, out Vector2 normal, out float distance)
    {
        // The path and offset are used without turning them, so a turned object keeps its
        // polygon's world orientation in this stub, unlike Unity, where the points and offset are
        // local and turn with the object.
        Vector2 origin = (Vector2)transform.position + offset;
        Vector2 q = p - origin;
        point = normal = default;
        distance = 0;
        if (q.x < boundsMin.x - margin || q.y < boundsMin.y - margin || q.x > boundsMax.x + margin || q.y > boundsMax.y + margin)
            return false;
        bool inside = false;
        float best = float.MaxValue;
        Vector2 nearest = default, edge = default;
        for (int i = 0; i < path.Length && path.Length > 1; i++)
        {
            Vector2 a = path[i], b = path[(i + 1) % path.Length], ab = b - a;
            if ((a.y > q.y) != (b.y > q.y) && q.x < (b.x - a.x) * (q.y - a.y) / (b.y - a.y) + a.x)
                inside = !inside;
            float t = ab.sqrMagnitude > 0 ? Mathf.Clamp01(Vector2.Dot(q - a, ab) / ab.sqrMagnitude) : 0;
            Vector2 c = a + ab * t;
            float d2 = (q - c).sqrMagnitude;
            if (d2 < best) { best = d2; nearest = c; edge = ab; }
        }
        if (best == float.MaxValue) return false;
        float length = (float)Math.Sqrt(best);
        normal = length > 1e-6f ? (inside ? nearest - q : q - nearest) / length : new Vector2(-edge.y, edge.x).normalized;
        point = origin + nearest;
        distance = inside ? -length : length;
        return true;
    }
}

public struct ContactPoint2D
{
    public Vector2 point { get; internal set; }
    // Points from the other collider toward the receiver.
    public Vector2 normal { get; internal set; }
}

public class Collision2D
{
    public GameObject gameObject { get; internal set; }
    public Collider2D collider { get; internal set; }
    public ContactPoint2D[] contacts { get; internal set; }
}

public static class Physics2D
{
    // Distance within which a circle counts as touching a surface.
    const float Tolerance = 0.05f;
    static readonly Vector2 DefaultGravity = new Vector2(0, -9.81f);

    static readonly HashSet<long> ignored = new();
    static HashSet<long> touching = new(), overlapping = new HashSet<long>();

    public static Vector2 gravity { get; set; } = DefaultGravity;

    public static void IgnoreCollision(Collider2D collider1, Collider2D collider2)
    {
        if (!(collider1 is null || collider2 is null)) ignored.Add(Key(collider1, collider2));
    }

    internal static void Reset()
    {
        gravity = DefaultGravity;
        ignored.Clear();
        touching.Clear();
        overlapping.Clear();
    }

    static long Key(Object a, Object b) => ((long)Math.Min(a.id, b.id) << 32) | (uint)Math.Max(a.id, b.id);

    sealed class Step
    {
        public readonly List<Collider2D> colliders = new();
        public readonly List<(long key, GameObject a, Collision2D toA, GameObject b, Collision2D toB)> contacts = new();
        public readonly HashSet<long> contactKeys = new();
        public readonly List<(Collider2D, Collider2D)> triggers = new();
        public readonly HashSet<long> triggerKeys = new();

        public void AddTrigger(Collider2D a, Collider2D b)
        {
            if (triggerKeys.Add(Key(a, b))) triggers.Add((a, b));
        }
    }

    // One step of dt seconds over the given objects, then the collision and trigger messages.
    internal static void Simulate(float dt, IEnumerable<GameObject> objects)
    {
        var step = new Step();
        var bodies = new List<Rigidbody2D>();
        foreach (GameObject g in objects)
        {
            if (!g.inScene || !g.activeInHierarchy) continue;
            foreach (Component c in g.components)
            {
                if (c is Collider2D collider && collider.enabled)
                {
                    collider.body = BodyOf(g);
                    collider.Prepare();
                    step.colliders.Add(collider);
                }
                else if (c is Rigidbody2D body && !body.isKinematic) bodies.Add(body);
            }
        }
        foreach (Rigidbody2D body in bodies) Move(body, dt, step);

        List<Collider2D> all = step.colliders;
        for (int i = 0; i < all.Count; i++)
            for (int j = i + 1; j < all.Count; j++)
            {
                Collider2D a = all[i], b = all[j];
                if ((a.isTrigger || b.isTrigger) && (!(a.body is null) || !(b.body is null)) && Pairable(a, b) && Overlap(a, b))
                    step.AddTrigger(a, b);
            }

        HashSet<long> wasTouching = touching, wasOverlapping = overlapping;
        touching = step.contactKeys;
        overlapping = step.triggerKeys;
        // Only OnCollisionEnter2D, OnCollisionStay2D and OnTriggerEnter2D are sent here;
        // OnCollisionExit2D, OnTriggerStay2D and OnTriggerExit2D never are in this stub, unlike
        // Unity, which sends them.
        foreach (var c in step.contacts)
        {
            string message = wasTouching.Contains(c.key) ? "OnCollisionStay2D" : "OnCollisionEnter2D";
            UnityHost.Send(c.a, message, c.toA, true);
            UnityHost.Send(c.b, message, c.toB, true);
        }
        foreach ((Collider2D a, Collider2D b) in step.triggers)
        {
            if (wasOverlapping.Contains(Key(a, b))) continue;
            UnityHost.Send(a.gameObject, "OnTriggerEnter2D", b, true);
            UnityHost.Send(b.gameObject, "OnTriggerEnter2D", a, true);
        }
    }

    static Collision2D Collision(Collider2D other, Vector2 point, Vector2 normal) => new Collision2D
    {
        gameObject = other.gameObject,
        collider = other,
        contacts = new[] { new ContactPoint2D { point = point, normal = normal } },
    };

    // The body a collider moves with: on its object or the nearest ancestor.
    static Rigidbody2D BodyOf(GameObject g)
    {
        for (Transform t = g.transform; !(t is null); t = t.parent)
        {
            Rigidbody2D body = t.gameObject.GetComponent<Rigidbody2D>();
            if (!(body is null)) return body;
        }
        return null;
    }

    static bool Pairable(Collider2D a, Collider2D b) =>
        !ReferenceEquals(a.gameObject, b.gameObject) && (a.body is null || !ReferenceEquals(a.body, b.body)) && !ignored.Contains(Key(a, b));

    static bool Overlap(Collider2D a, Collider2D b)
    {
        if (a is CircleCollider2D ca) return b.Surface(ca.Center, ca.radius, out _, out _, out float d) && d < ca.radius;
        if (b is CircleCollider2D cb) return a.Surface(cb.Center, cb.radius, out _, out _, out float d) && d < cb.radius;
        return false;
    }

    // Gravity, then the move in substeps of at most half the smallest circle radius, each followed by
    // contact handling for the body's circles.
    static void Move(Rigidbody2D body, float dt, Step step)
    {
        Vector2 v = body.velocity + gravity * (body.gravityScale * dt);
        var circles = step.colliders.FindAll(c => ReferenceEquals(c.body, body) && c is CircleCollider2D).ConvertAll(c => (CircleCollider2D)c);
        float radius = float.MaxValue;
        foreach (CircleCollider2D c in circles)
            if (!c.isTrigger || circles.TrueForAll(s => s.isTrigger)) radius = Math.Min(radius, c.radius);
        int substeps = circles.Count == 0 ? 1 : Mathf.Clamp(Mathf.CeilToInt(v.magnitude * dt / Math.Max(radius / 2, 0.01f)), 1, 1000);
        for (int s = 0; s < substeps; s++)
        {
            body.transform.position += (Vector3)(v * (dt / substeps));
            foreach (CircleCollider2D circle in circles)
                foreach (Collider2D other in step.colliders)
                {
                    if (!Pairable(circle, other)) continue;
                    if (circle.isTrigger || other.isTrigger)
                    {
                        if (Overlap(circle, other)) step.AddTrigger(circle, other);
                    }
                    else Resolve(body, circle, other, ref v, step);
                }
        }
        body.velocity = v;
    }

    // Records the contact (first one per pair per step) and pushes the circle out, removing its speed
    // into the surface: bounced back above an incoming speed of 1, sliding slowed by friction.
    static void Resolve(Rigidbody2D body, CircleCollider2D circle, Collider2D other, ref Vector2 v, Step step)
    {
        for (int pass = 0; pass < 4; pass++)
        {
            Vector2 center = circle.Center;
            if (!other.Surface(center, circle.radius + Tolerance, out Vector2 point, out Vector2 normal, out float distance)) return;
            float separation = distance - circle.radius;
            if (separation > Tolerance) return;
            long key = Key(circle, other);
            if (step.contactKeys.Add(key))
            {
                // Each side learns the other's surface point.
                step.contacts.Add((key, circle.gameObject, Collision(other, point, normal),
                    other.gameObject, Collision(circle, center - normal * circle.radius, -normal)));
            }
            if (separation >= 0) return;
            body.transform.position += (Vector3)(normal * -separation);
            float into = -Vector2.Dot(v, normal);
            if (into <= 0) continue;
            Vector2 tangent = v + normal * into;
            float slide = tangent.magnitude;
            float friction = (float)Math.Sqrt(Friction(circle) * Friction(other));
            float bounce = Math.Max(Bounciness(circle), Bounciness(other));
            float kept = Math.Max(0, slide - friction * into);
            v = (slide > 0 ? tangent * (kept / slide) : Vector2.zero) + normal * (into >= 1 ? bounce * into : 0);
        }
    }

    static float Friction(Collider2D c) => c.sharedMaterial is null ? 0.4f : c.sharedMaterial.friction;
    static float Bounciness(Collider2D c) => c.sharedMaterial is null ? 0 : c.sharedMaterial.bounciness;
}
