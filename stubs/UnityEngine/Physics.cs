// Stand-in for UnityEngine's colliders, Rigidbody and Physics: no simulation; Raycast/OverlapSphere test the enabled colliders' bounds.
using System;
using System.Collections.Generic;
using SN = System.Numerics;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }

        public Bounds bounds
        {
            get { return Bounds.Transformed(transform.localToWorldMatrix, LocalCenter, LocalSize); }
        }

        internal virtual Vector3 LocalCenter { get { return Vector3.zero; } }
        internal virtual Vector3 LocalSize { get { return Vector3.zero; } }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size { get; set; } = Vector3.one;

        internal override Vector3 LocalSize { get { return size; } }
    }

    // Radius 0.5.
    public class SphereCollider : Collider
    {
        internal override Vector3 LocalSize { get { return Vector3.one; } }
    }

    public class CapsuleCollider : Collider
    {
        public Vector3 center { get; set; } = Vector3.zero;
        public float height { get; set; } = 2f;
        public float radius { get; set; } = 0.5f;

        internal override Vector3 LocalCenter { get { return center; } }
        internal override Vector3 LocalSize { get { return new Vector3(radius * 2f, Math.Max(height, radius * 2f), radius * 2f); } }
    }

    // Radius 0.5, height 2.
    public class CharacterController : Collider
    {
        internal override Vector3 LocalSize { get { return new Vector3(1f, 2f, 1f); } }
    }

    public class Rigidbody : Component
    {
        public bool isKinematic { get; set; }
        public bool useGravity { get; set; } = true;

        /// <summary>
        /// Does nothing here; Unity pushes a non-kinematic body away from the explosion point.
        /// </summary>
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier)
        {
        }
    }

    public class Collision
    {
        /// <summary>
        /// Always null, as nothing sets it; in Unity it is the other object's GameObject.
        /// </summary>
        public GameObject gameObject { get; }
    }

    public class Physics
    {
        const int DefaultRaycastLayers = ~(1 << 2);

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            return Cast(origin, direction, out hitInfo, maxDistance, DefaultRaycastLayers);
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            return Cast(origin, direction, out hitInfo, maxDistance, layerMask);
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            return Cast(ray.origin, ray.direction, out hitInfo, maxDistance, layerMask);
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            return Cast(ray.origin, ray.direction, out hitInfo, float.PositiveInfinity, DefaultRaycastLayers);
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius)
        {
            List<Collider> hits = new List<Collider>();
            foreach (Collider c in Colliders(DefaultRaycastLayers))
            {
                Bounds b = c.bounds;
                Vector3 mn = b.min, mx = b.max;
                // Each collider is tested as its axis-aligned bounds box, so a sphere or capsule
                // can be hit near the box corners where Unity's exact shape would not be.
                Vector3 p = new Vector3(Mathf.Clamp(position.x, mn.x, mx.x), Mathf.Clamp(position.y, mn.y, mx.y), Mathf.Clamp(position.z, mn.z, mx.z));
                if ((p - position).sqrMagnitude <= radius * radius)
                {
                    hits.Add(c);
                }
            }
            return hits.ToArray();
        }

        static IEnumerable<Collider> Colliders(int layerMask)
        {
            foreach (GameObject go in PlayerLoop.SceneSnapshot())
            {
                if (go.destroyed || (layerMask & (1 << go.layer)) == 0 || !go.activeInHierarchy)
                {
                    continue;
                }
                foreach (Component comp in go.components)
                {
                    if (comp is Collider c && c.enabled)
                    {
                        yield return c;
                    }
                }
            }
        }

        // Nearest entry into an axis-aligned collider box; rays that start inside a box do not hit it.
        static bool Cast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit();
            Vector3 dir = direction.normalized;
            float best = float.PositiveInfinity;
            foreach (Collider c in Colliders(layerMask))
            {
                float t;
                if (Enter(origin, dir, c.bounds, out t) && t <= maxDistance && t < best)
                {
                    best = t;
                    hitInfo.collider = c;
                    // Only collider and point are set, whereas Unity also fills in distance and
                    // normal.
                    hitInfo.point = origin + dir * t;
                }
            }
            return hitInfo.collider != null;
        }

        // Slab test: per axis the ray is between the box's planes from near to far (infinite for an axis it runs along).
        static bool Enter(Vector3 o, Vector3 d, Bounds b, out float t)
        {
            SN.Vector3 inv = SN.Vector3.One / d.Sys;
            SN.Vector3 ta = (b.min.Sys - o.Sys) * inv, tb = (b.max.Sys - o.Sys) * inv;
            SN.Vector3 near = SN.Vector3.Min(ta, tb), far = SN.Vector3.Max(ta, tb);
            t = Math.Max(near.X, Math.Max(near.Y, near.Z));
            return t >= 0f && t <= Math.Min(far.X, Math.Min(far.Y, far.Z));
        }
    }
}
