// Stand-in for Unity's 2D physics (part of the engine, not rebuilt): bodies move by their velocity,
// box colliders around their objects report when they start to overlap, and rays find the nearest.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1;
    }

    public class Collider2D : Behaviour
    {
        public Vector2 size = new Vector2(1, 1);

        internal bool Holds(Vector2 p) =>
            Math.Abs(p.x - transform.position.x) <= size.x / 2 && Math.Abs(p.y - transform.position.y) <= size.y / 2;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Vector2 point;
        public Transform transform => collider == null ? null : collider.transform;
    }

    public static class Physics2D
    {
        public static bool queriesStartInColliders = true;
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        // One physics step: move the bodies, then tell both objects of each pair that starts to overlap.
        internal static void Step()
        {
            foreach (var body in Engine.Live<Rigidbody2D>())
                body.transform.position = body.transform.position + (Vector3)(body.velocity * Engine.frameTime);
            var all = Engine.Live<Collider2D>();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider2D a = all[i], b = all[j];
                    var d = a.transform.position - b.transform.position;
                    if (a.gameObject == b.gameObject || Math.Abs(d.x) >= (a.size.x + b.size.x) / 2 || Math.Abs(d.y) >= (a.size.y + b.size.y) / 2)
                        continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b))) continue;
                    // Every newly overlapping pair gets OnTriggerEnter2D whether or not either
                    // object has a Rigidbody2D; Unity sends it only when one of the two has one.
                    Enter(a, b);
                    Enter(b, a);
                }
            touching = now;
        }

        static void Enter(Collider2D self, Collider2D other)
        {
            foreach (var script in self.gameObject.GetComponents<MonoBehaviour>().Where(s => s.live))
                Engine.Call(script, "OnTriggerEnter2D", other);
        }

        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance)
        {
            var hit = new RaycastHit2D();
            float best = float.MaxValue;
            foreach (var c in Engine.Live<Collider2D>())
            {
                if (!queriesStartInColliders && c.Holds(origin)) continue;
                float t0 = 0, t1 = distance;
                var p = c.transform.position;
                if (!Slab(origin.x, direction.x, p.x - c.size.x / 2, p.x + c.size.x / 2, ref t0, ref t1)
                    || !Slab(origin.y, direction.y, p.y - c.size.y / 2, p.y + c.size.y / 2, ref t0, ref t1) || t0 >= best)
                    continue;
                best = t0;
                hit = new RaycastHit2D { collider = c, point = origin + direction * t0 };
            }
            return hit;
        }

        // Narrows [t0, t1] to the part of the ray inside the slab lo..hi along one axis.
        static bool Slab(float o, float d, float lo, float hi, ref float t0, ref float t1)
        {
            if (d == 0) return o >= lo && o <= hi;
            float a = (lo - o) / d, b = (hi - o) / d;
            t0 = Math.Max(t0, Math.Min(a, b));
            t1 = Math.Min(t1, Math.Max(a, b));
            return t0 <= t1;
        }
    }
}
