// Stand-in for the Unity engine: axis-aligned colliders, rays from an orthographic camera.
using System;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool isTrigger;

        internal Vector3 HalfSize()
        {
            Vector3 s = transform.localScale;
            if (this is BoxCollider box)
                return new Vector3(Math.Abs(box.size.x * s.x), Math.Abs(box.size.y * s.y), Math.Abs(box.size.z * s.z)) / 2;
            float r = ((SphereCollider)this).Radius();
            return new Vector3(r, r, r);
        }

        internal bool Overlaps(Collider other)
        {
            Vector3 d = other.transform.position - transform.position, a = HalfSize(), b = other.HalfSize();
            if (this is SphereCollider s && other is SphereCollider o)
                return d.magnitude <= s.Radius() + o.Radius();
            if (this is SphereCollider || other is SphereCollider)
            {
                float r = this is SphereCollider ? a.x : b.x;
                Vector3 box = this is SphereCollider ? b : a;
                Vector3 gap = new Vector3(Math.Max(0, Math.Abs(d.x) - box.x), Math.Max(0, Math.Abs(d.y) - box.y), Math.Max(0, Math.Abs(d.z) - box.z));
                return gap.magnitude <= r;
            }
            // Boxes are compared as axis-aligned extents with rotation ignored, whereas Unity's
            // box colliders turn with their transform.
            return Math.Abs(d.x) <= a.x + b.x && Math.Abs(d.y) <= a.y + b.y && Math.Abs(d.z) <= a.z + b.z;
        }

        // расстояние по лучу до входа в коллайдер, либо -1
        internal float Hit(Ray ray)
        {
            Vector3 o = ray.origin - transform.position, dir = ray.direction;
            if (this is SphereCollider sphere)
            {
                float r = sphere.Radius(), b = o.x * dir.x + o.y * dir.y + o.z * dir.z;
                float disc = b * b - (o.magnitude * o.magnitude - r * r);
                // A ray starting inside a sphere gets distance 0 in this stub; Unity's
                // Physics.Raycast does not report a collider that contains the ray origin.
                return disc < 0 ? -1 : Math.Max(0, -b - (float)Math.Sqrt(disc));
            }
            Vector3 h = HalfSize();
            float near = 0, far = float.MaxValue;
            float[] os = { o.x, o.y, o.z }, ds = { dir.x, dir.y, dir.z }, hs = { h.x, h.y, h.z };
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(ds[i]) < 1e-6f)
                {
                    if (Math.Abs(os[i]) > hs[i])
                        return -1;
                    continue;
                }
                float t1 = (-hs[i] - os[i]) / ds[i], t2 = (hs[i] - os[i]) / ds[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            return near <= far ? near : -1;
        }
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;

        internal float Radius()
        {
            Vector3 s = transform.localScale;
            return radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
    }

    public class Rigidbody : Component
    {
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction.normalized;
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;

        public Rigidbody rigidbody
        {
            // Only a Rigidbody on the collider's own GameObject is found here, while Unity's
            // hit.rigidbody also returns one on a parent.
            get { return collider.GetComponent<Rigidbody>(); }
        }
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance, int layerMask)
        {
            hit = new RaycastHit { distance = maxDistance };
            foreach (Collider c in FrameLoop.Live<Collider>())
            {
                float d = (layerMask & 1 << c.gameObject.layer) != 0 ? c.Hit(ray) : -1;
                if (d >= 0 && d <= hit.distance)
                    hit = new RaycastHit { collider = c, distance = d };
            }
            return hit.collider != null;
        }
    }

    // ортографическая камера над экраном фиксированного размера
    public class Camera : Behaviour
    {
        public const int ScreenWidth = 800, ScreenHeight = 480;
        public float orthographicSize = 5;

        public static Camera main
        {
            get { return FrameLoop.Live<Camera>().Find(c => c.CompareTag("MainCamera")); }
        }

        public Ray ScreenPointToRay(Vector3 point)
        {
            // The fixed 800×480 screen and orthographic mapping stand in for Unity's real screen
            // size and camera projection.
            float k = orthographicSize * 2 / ScreenHeight;
            Quaternion r = transform.rotation;
            Vector3 origin = transform.position + r * Vector3.right * ((point.x - ScreenWidth / 2) * k) + r * Vector3.up * ((point.y - ScreenHeight / 2) * k);
            return new Ray(origin, r * Vector3.forward);
        }
    }
}
