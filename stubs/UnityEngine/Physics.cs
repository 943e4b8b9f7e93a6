// Stand-in for UnityEngine's colliders, Rigidbody and Physics: no simulation; Raycast/OverlapSphere test the enabled colliders' bounds.
using System;
using System.Collections.Generic;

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

        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius)
        {
        }
    }

    public class Collision
    {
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
                    if (comp is Collider c && c.enabled && !c.destroyed)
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
            if (dir.sqrMagnitude < 1e-12f)
            {
                return false;
            }
            float best = float.PositiveInfinity;
            foreach (Collider c in Colliders(layerMask))
            {
                float t;
                if (Enter(origin, dir, c.bounds, out t) && t <= maxDistance && t < best)
                {
                    best = t;
                    hitInfo.collider = c;
                    hitInfo.point = origin + dir * t;
                }
            }
            return hitInfo.collider != null;
        }

        static bool Enter(Vector3 o, Vector3 d, Bounds b, out float tEnter)
        {
            Vector3 mn = b.min, mx = b.max;
            float t0 = float.NegativeInfinity, t1 = float.PositiveInfinity;
            for (int i = 0; i < 3; i++)
            {
                float oi = i == 0 ? o.x : (i == 1 ? o.y : o.z);
                float di = i == 0 ? d.x : (i == 1 ? d.y : d.z);
                float lo = i == 0 ? mn.x : (i == 1 ? mn.y : mn.z);
                float hi = i == 0 ? mx.x : (i == 1 ? mx.y : mx.z);
                if (Math.Abs(di) < 1e-12f)
                {
                    if (oi < lo || oi > hi)
                    {
                        tEnter = 0f;
                        return false;
                    }
                    continue;
                }
                float a = (lo - oi) / di, c = (hi - oi) / di;
                t0 = Math.Max(t0, Math.Min(a, c));
                t1 = Math.Min(t1, Math.Max(a, c));
            }
            tEnter = t0;
            return t0 <= t1 && t0 >= 0f;
        }
    }
}
