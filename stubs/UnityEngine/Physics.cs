// Stand-in for the Unity engine: 2D physics queries answered from the scene's box colliders, and
// bodies that move by their velocity. Gravity and collision response are not simulated.
using System;

namespace UnityEngine
{
    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
    }

    // A box of size centred on its transform.
    public class Collider2D : Behaviour
    {
        public Vector2 size = Vector2.one;
        public bool isTrigger;

        internal Vector2 min => (Vector2)transform.position - size / 2;
        internal Vector2 max => (Vector2)transform.position + size / 2;
        internal bool InMask(int mask) => (mask & 1 << gameObject.layer) != 0;
        internal bool Overlaps(Collider2D o) => min.x <= o.max.x && o.min.x <= max.x && min.y <= o.max.y && o.min.y <= max.y;
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public bool simulated = true;
        public float drag;
    }

    public struct RaycastHit2D
    {
        public Vector2 point;
        public float distance;
        public Collider2D collider;
        public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
    }

    public static class Physics2D
    {
        public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask)
        {
            // Disabled colliders count here, as they do in Raycast, unlike Unity, which leaves
            // them out of queries.
            foreach (var c in Object.FindObjectsOfType<Collider2D>())
            {
                var closest = new Vector2(Math.Clamp(point.x, c.min.x, c.max.x), Math.Clamp(point.y, c.min.y, c.max.y));
                if (c.InMask(layerMask) && Vector2.Distance(closest, point) <= radius)
                    return c;
            }
            return null;
        }

        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            var best = new RaycastHit2D { distance = distance };
            foreach (var c in Object.FindObjectsOfType<Collider2D>())
            {
                float near = 0, far = distance;
                if (c.InMask(layerMask) && Slab(origin.x, direction.x, c.min.x, c.max.x, ref near, ref far)
                    && Slab(origin.y, direction.y, c.min.y, c.max.y, ref near, ref far) && near < best.distance)
                    best = new RaycastHit2D { point = origin + direction * near, distance = near, collider = c };
            }
            return best;
        }

        // Narrows [near, far] to where the ray lies between min and max on one axis.
        static bool Slab(float o, float d, float min, float max, ref float near, ref float far)
        {
            if (d == 0)
                return o >= min && o <= max;
            float t1 = (min - o) / d, t2 = (max - o) / d;
            near = Math.Max(near, Math.Min(t1, t2));
            far = Math.Min(far, Math.Max(t1, t2));
            return near <= far;
        }
    }
}
