// Stand-in for the Unity engine: cameras and ray casts, with world units equal to screen pixels.
using System;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        /// <summary>
        /// The first enabled camera on an active object.
        /// </summary>
        public static Camera main
        {
            // Tags are not checked, unlike Unity, which returns a camera tagged MainCamera.
            get
            {
                foreach (GameObject go in Scene.objects)
                {
                    Camera c = go.GetComponent<Camera>();
                    if (c && c.enabled && go.activeInHierarchy) return c;
                }
                return null;
            }
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return position;
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            // The camera's position and rotation play no part, unlike Unity, where the ray starts
            // from the camera.
            return new Ray(new Vector3(position.x, position.y, 0f), Vector3.forward);
        }
    }

    public struct Ray
    {
        internal Vector3 origin;
        internal Vector3 direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction.normalized;
        }
    }

    public class Collider : Component
    {
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1f, 1f, 1f);
    }

    public class Collider2D : Component
    {
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1f, 1f);
    }

    public struct RaycastHit
    {
        internal Collider collider;

        public Transform transform { get { return collider ? collider.transform : null; } }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;

        public Transform transform { get { return collider ? collider.transform : null; } }
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            return Raycast(ray.origin, ray.direction, out hitInfo);
        }

        /// <summary>
        /// Hits the nearest active box the ray crosses; a box that holds the origin is passed over.
        /// </summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit();
            float best = float.MaxValue;
            Vector3 d = direction.normalized;
            foreach (GameObject go in Scene.objects)
            {
                BoxCollider box = go.GetComponent<BoxCollider>();
                if (!box || !go.activeInHierarchy) continue;
                Vector3 c = go.transform.position;
                float[] o = { origin.x, origin.y, origin.z };
                float[] dir = { d.x, d.y, d.z };
                // The box is axis-aligned and unscaled, unlike Unity, where the object's rotation
                // and scale apply to it.
                float[] min = { c.x - box.size.x / 2, c.y - box.size.y / 2, c.z - box.size.z / 2 };
                float[] max = { c.x + box.size.x / 2, c.y + box.size.y / 2, c.z + box.size.z / 2 };
                float tNear = 0f, tFar = float.MaxValue;
                bool inside = true, miss = false;
                for (int i = 0; i < 3 && !miss; i++)
                {
                    if (o[i] < min[i] || o[i] > max[i]) inside = false;
                    if (Math.Abs(dir[i]) < 1E-08f)
                    {
                        if (o[i] < min[i] || o[i] > max[i]) miss = true;
                        continue;
                    }
                    float t1 = (min[i] - o[i]) / dir[i], t2 = (max[i] - o[i]) / dir[i];
                    tNear = Math.Max(tNear, Math.Min(t1, t2));
                    tFar = Math.Min(tFar, Math.Max(t1, t2));
                    if (tNear > tFar) miss = true;
                }
                if (miss || inside || tNear >= best) continue;
                best = tNear;
                hitInfo.collider = box;
            }
            return hitInfo.collider != null;
        }
    }

    public static class Physics2D
    {
        /// <summary>
        /// Only the zero-direction cast the scripts make: the active box that holds the point.
        /// </summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            RaycastHit2D hit = new RaycastHit2D();
            foreach (GameObject go in Scene.objects)
            {
                BoxCollider2D box = go.GetComponent<BoxCollider2D>();
                if (!box || !go.activeInHierarchy) continue;
                Vector3 p = go.transform.position;
                // Here too the box ignores the object's rotation and scale.
                if (Math.Abs(origin.x - p.x) <= box.size.x / 2 && Math.Abs(origin.y - p.y) <= box.size.y / 2)
                {
                    hit.collider = box;
                    break;
                }
            }
            return hit;
        }
    }
}
