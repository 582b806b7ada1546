// Stand-in for the Unity engine (not Unity's code): box colliders, rigidbodies, collisions and ray casts.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);

        /// <summary>
        /// The box is centred on the object's position with no offset or scale. Unity's BoxCollider
        /// also applies its center and the transform's scale and rotation.
        /// </summary>
        internal Vector3 Min { get { return transform.position - size * 0.5f; } }
        internal Vector3 Max { get { return transform.position + size * 0.5f; } }
    }

    /// <summary>
    /// This Rigidbody has no mass, velocity or gravity and moves nothing. Unity's falls under
    /// gravity and is pushed out of other colliders.
    /// </summary>
    public class Rigidbody : Component { }

    public class Collision
    {
        public GameObject gameObject { get; internal set; }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
    }

    public static class Physics
    {
        internal static readonly HashSet<(BoxCollider, BoxCollider)> contacts = new HashSet<(BoxCollider, BoxCollider)>();

        static List<BoxCollider> Colliders()
        {
            return Engine.objects.Where(o => o.activeInHierarchy)
                .SelectMany(o => o.components.OfType<BoxCollider>()).Where(c => c.enabled && !c.destroyed).ToList();
        }

        // Two colliders that begin to overlap, one of them with a Rigidbody, both get OnCollisionEnter.
        internal static void Step()
        {
            List<BoxCollider> all = Colliders();
            var touching = new HashSet<(BoxCollider, BoxCollider)>();
            var entering = new List<(BoxCollider, BoxCollider)>();
            foreach (BoxCollider a in all.Where(c => c.GetComponent<Rigidbody>() != null))
                foreach (BoxCollider b in all)
                {
                    if (a.gameObject == b.gameObject || !Overlap(a, b))
                        continue;
                    var pair = a.GetHashCode() < b.GetHashCode() ? (a, b) : (b, a);
                    if (touching.Add(pair) && !contacts.Contains(pair))
                        entering.Add(pair);
                }
            contacts.Clear();
            contacts.UnionWith(touching);
            foreach (var (a, b) in entering)
            {
                Hit(a.gameObject, b.gameObject);
                Hit(b.gameObject, a.gameObject);
            }
        }

        static void Hit(GameObject target, GameObject other)
        {
            foreach (MonoBehaviour b in target.components.OfType<MonoBehaviour>().ToList())
                if (b.enabled && !b.destroyed && target.activeInHierarchy)
                    Engine.Send(b, "OnCollisionEnter", new Collision { gameObject = other });
        }

        static bool Overlap(BoxCollider a, BoxCollider b)
        {
            Vector3 amin = a.Min, amax = a.Max, bmin = b.Min, bmax = b.Max;
            return amin.x < bmax.x && bmin.x < amax.x && amin.y < bmax.y && bmin.y < amax.y && amin.z < bmax.z && bmin.z < amax.z;
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
        {
            return Raycast(origin, direction, out hitInfo, float.PositiveInfinity);
        }

        // The nearest enabled collider that the ray enters within maxDistance; one that holds the origin is passed over.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit { distance = float.PositiveInfinity };
            float length = (float)System.Math.Sqrt(direction.x * direction.x + direction.y * direction.y + direction.z * direction.z);
            float[] o = { origin.x, origin.y, origin.z };
            float[] d = { direction.x / length, direction.y / length, direction.z / length };
            foreach (BoxCollider c in Colliders())
            {
                Vector3 min = c.Min, max = c.Max;
                float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
                float near = 0, far = maxDistance;
                for (int i = 0; i < 3 && near <= far; i++)
                {
                    if (d[i] == 0)
                    {
                        if (o[i] < lo[i] || o[i] > hi[i]) near = far + 1;
                        continue;
                    }
                    float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
                    near = System.Math.Max(near, System.Math.Min(t1, t2));
                    far = System.Math.Min(far, System.Math.Max(t1, t2));
                }
                bool holdsOrigin = o[0] > lo[0] && o[0] < hi[0] && o[1] > lo[1] && o[1] < hi[1] && o[2] > lo[2] && o[2] < hi[2];
                if (near <= far && !holdsOrigin && near < hitInfo.distance)
                    hitInfo = new RaycastHit { collider = c, distance = near };
            }
            return hitInfo.collider != null;
        }
    }
}
