// Stand-in for the engine, not the engine: box colliders, a rigidbody that holds a velocity, and
// the overlap and ray queries by plain box geometry. No physics simulation; the start reports
// contacts.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>Every collider here is a box: offset and size in the object's scaled space.</summary>
    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset, size = new Vector2(1, 1);

        public Bounds bounds
        {
            get
            {
                // The box ignores the transform's rotation and stays axis-aligned, whereas Unity's
                // bounds enclose the rotated shape.
                var s = transform.lossyScale;
                var scaled = Vector3.Scale(new Vector3(size.x, size.y), s);
                return new Bounds(transform.position + Vector3.Scale(offset, s), new Vector3(Math.Abs(scaled.x), Math.Abs(scaled.y)));
            }
        }

        public Vector2 ClosestPoint(Vector2 position)
        {
            var b = bounds;
            return new Vector2(Math.Clamp(position.x, b.min.x, b.max.x), Math.Clamp(position.y, b.min.y, b.max.y));
        }
    }

    public class BoxCollider2D : Collider2D { }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1;
        public void AddForce(Vector2 force) => velocity += force / mass * Time.fixedDeltaTime;
    }

    public class AreaEffector2D : Behaviour { }

    public class Collision2D
    {
        public Collider2D collider;
        public GameObject gameObject => collider.gameObject;
    }

    /// <summary>
    /// Only collider and distance are filled here; Unity's hit also carries point, normal, fraction
    /// and centroid.
    /// </summary>
    public struct RaycastHit2D
    {
        public Collider2D collider;
        public float distance;
        public static implicit operator bool(RaycastHit2D hit) => hit.collider;
    }

    public static class Physics2D
    {
        public const int DefaultRaycastLayers = ~(1 << 2);

        static IEnumerable<Collider2D> Colliders(int layerMask) => Engine.objects
            .Where(o => (layerMask & 1 << o.layer) != 0)
            .SelectMany(o => o.GetComponents<Collider2D>()).Where(c => c.enabled);

        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius, int layerMask = DefaultRaycastLayers) =>
            Colliders(layerMask).Where(c => (c.ClosestPoint(point) - point).magnitude <= radius).ToArray();

        /// <summary>The nearest collider along the ray; a zero direction tests the point itself.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            if (direction.magnitude > 0) direction /= direction.magnitude;
            var nearest = new RaycastHit2D { distance = float.PositiveInfinity };
            foreach (var c in Colliders(layerMask))
            {
                var b = c.bounds;
                float near = 0, far = distance;
                if (Slab(origin.x, direction.x, b.min.x, b.max.x, ref near, ref far)
                    && Slab(origin.y, direction.y, b.min.y, b.max.y, ref near, ref far) && near < nearest.distance)
                    nearest = new RaycastHit2D { collider = c, distance = near };
            }
            return nearest.collider ? nearest : default;
        }

        static bool Slab(float origin, float direction, float min, float max, ref float near, ref float far)
        {
            if (direction == 0) return origin >= min && origin <= max;
            float t1 = (min - origin) / direction, t2 = (max - origin) / direction;
            near = Math.Max(near, Math.Min(t1, t2));
            far = Math.Min(far, Math.Max(t1, t2));
            return near <= far;
        }
    }
}
