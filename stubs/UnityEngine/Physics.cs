// Stand-in for the Unity engine: rays against sphere and box colliders, and plain rigid bodies and
// character controllers. It simulates nothing else. It is not Unity's code.
using System;

namespace UnityEngine
{
    public struct Ray
    {
        public Vector3 origin;
        public Vector3 direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction.normalized;
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
        public float distance;
    }

    public abstract class Collider : Component
    {
        public bool enabled = true;

        // The distance along the ray to this collider, or infinity for a miss.
        internal abstract float Cast(Ray ray);
    }

    // Radius 0.5 times the largest scale.
    public class SphereCollider : Collider
    {
        /// <summary>
        /// Radius and centre are fixed here; Unity's SphereCollider lets both be set.
        /// </summary>
        internal override float Cast(Ray ray)
        {
            Vector3 s = transform.lossyScale;
            float radius = 0.5f * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
            Vector3 m = ray.origin - transform.position;
            float b = Vector3.Dot(m, ray.direction);
            float c = Vector3.Dot(m, m) - radius * radius;
            float disc = b * b - c;
            if (disc < 0)
            {
                return float.PositiveInfinity;
            }
            float root = (float)Math.Sqrt(disc);
            float t = -b - root >= 0 ? -b - root : -b + root;
            return t >= 0 ? t : float.PositiveInfinity;
        }
    }

    // The unit box times the scale, turned with the transform.
    public class BoxCollider : Collider
    {
        internal override float Cast(Ray ray)
        {
            Quaternion back = Quaternion.Inverse(transform.rotation);
            Vector3 s = transform.lossyScale;
            Vector3 o = back * (ray.origin - transform.position);
            Vector3 d = back * ray.direction;
            float near = 0, far = float.PositiveInfinity;
            float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, half = { Math.Abs(s.x) / 2, Math.Abs(s.y) / 2, Math.Abs(s.z) / 2 };
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(ds[i]) < 1e-9f)
                {
                    if (Math.Abs(os[i]) > half[i])
                    {
                        return float.PositiveInfinity;
                    }
                    continue;
                }
                float t1 = (-half[i] - os[i]) / ds[i], t2 = (half[i] - os[i]) / ds[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            return near <= far ? near : float.PositiveInfinity;
        }
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hit)
        {
            return Raycast(ray, out hit, float.PositiveInfinity);
        }

        // The nearest enabled collider on an active object; a miss leaves the hit's collider null.
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
        {
            hit = new RaycastHit();
            float best = maxDistance;
            foreach (GameObject go in Host.LiveObjects())
            {
                foreach (Component c in go.components)
                {
                    // Layers and triggers are not checked here. A ray that starts inside a
                    // collider also hits it, whereas Unity's Raycast does not report that
                    // collider.
                    if (c is Collider collider && collider.enabled && !collider.destroyed)
                    {
                        float t = collider.Cast(ray);
                        if (t <= best && !float.IsPositiveInfinity(t))
                        {
                            best = t;
                            hit = new RaycastHit { collider = collider, point = ray.origin + ray.direction * t, distance = t };
                        }
                    }
                }
            }
            return hit.collider != null;
        }
    }

    public enum ForceMode
    {
        Force,
        Impulse
    }

    public class Rigidbody : Component
    {
        public float mass = 1;
        public Vector3 velocity;

        public void AddForce(Vector3 force, ForceMode mode)
        {
            // The velocity changes at once, and Force mode uses Time.deltaTime. Unity applies the
            // force at the next physics step using the fixed time step.
            velocity += mode == ForceMode.Impulse ? force / mass : force * Time.deltaTime / mass;
        }
    }

    public class CharacterController : Component
    {
        public void Move(Vector3 motion)
        {
            // No collision or sliding happens here, unlike Unity's CharacterController.
            transform.position += motion;
        }
    }
}
