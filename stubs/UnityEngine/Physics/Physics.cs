// Stand-in for Unity's Physics queries, rays and contacts: Raycast tests the world bounds of the active colliders, and each fixed step sends trigger contacts between overlapping ones.
using System.Collections.Generic;

namespace UnityEngine
{
    public partial struct Ray
    {
        private Vector3 m_Direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            m_Direction = direction.normalized;
        }

        public Vector3 origin { get; set; }
        public Vector3 direction { get { return m_Direction; } set { m_Direction = value.normalized; } }

        public Vector3 GetPoint(float distance)
        {
            return origin + m_Direction * distance;
        }
    }

    public partial struct RaycastHit
    {
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
        public float distance { get; set; }
        public Collider collider { get; set; }
        public Transform transform { get { return collider != null ? collider.transform : null; } }
    }

    public partial struct ContactPoint
    {
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
    }

    public partial class Collision
    {
        public GameObject gameObject { get; set; }
        public ContactPoint[] contacts { get; set; } = new ContactPoint[0];
        public Vector3 relativeVelocity { get; set; }
    }

    public partial struct Bounds
    {
        /// <summary>
        /// Slab test: whether the ray enters the box, and at what distance (0 from inside).
        /// </summary>
        public bool IntersectRay(Ray ray, out float distance)
        {
            float near = 0f, far = float.PositiveInfinity;
            Vector3 lo = min, hi = max, o = ray.origin, d = ray.direction;
            distance = 0f;
            for (int i = 0; i < 3; ++i)
            {
                if (Mathf.Abs(d[i]) < 1e-8f)
                {
                    if (o[i] < lo[i] || o[i] > hi[i])
                        return false;
                    continue;
                }
                float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
                near = Mathf.Max(near, Mathf.Min(t1, t2));
                far = Mathf.Min(far, Mathf.Max(t1, t2));
                if (near > far)
                    return false;
            }
            distance = near;
            return true;
        }
    }

    public static partial class Physics
    {
        public static Vector3 gravity { get; set; } = new Vector3(0f, -9.81f, 0f);

        private static readonly Dictionary<long, KeyValuePair<Collider, Collider>> ms_Touching = new Dictionary<long, KeyValuePair<Collider, Collider>>();

        /// <summary>
        /// After each fixed step, as Unity does: two enabled colliders whose world bounds overlap,
        /// one a trigger and one of them on a rigidbody that detects collisions, are in contact.
        /// A new contact sends OnTriggerEnter(the other collider) to the scripts of both objects,
        /// a lasting one OnTriggerStay, and one that ended (moved apart, disabled or gone)
        /// OnTriggerExit.
        /// </summary>
        internal static void StepTriggers()
        {
            Collider[] colliders = Object.FindObjectsOfType<Collider>();
            Dictionary<long, KeyValuePair<Collider, Collider>> now = new Dictionary<long, KeyValuePair<Collider, Collider>>();
            for (int i = 0; i < colliders.Length; ++i)
            {
                for (int j = i + 1; j < colliders.Length; ++j)
                {
                    Collider a = colliders[i], b = colliders[j];
                    if (Touch(a, b))
                        now[Key(a, b)] = new KeyValuePair<Collider, Collider>(a, b);
                }
            }
            foreach (KeyValuePair<long, KeyValuePair<Collider, Collider>> pair in ms_Touching)
            {
                if (!now.ContainsKey(pair.Key))
                    Send("OnTriggerExit", pair.Value.Key, pair.Value.Value);
            }
            foreach (KeyValuePair<long, KeyValuePair<Collider, Collider>> pair in now)
                Send(ms_Touching.ContainsKey(pair.Key) ? "OnTriggerStay" : "OnTriggerEnter", pair.Value.Key, pair.Value.Value);
            ms_Touching.Clear();
            foreach (KeyValuePair<long, KeyValuePair<Collider, Collider>> pair in now)
                ms_Touching.Add(pair.Key, pair.Value);
        }

        private static bool Touch(Collider a, Collider b)
        {
            if (!a.enabled || !b.enabled || (!a.isTrigger && !b.isTrigger) || a.gameObject == b.gameObject)
                return false;
            Rigidbody ra = Body(a), rb = Body(b);
            if ((ra == null && rb == null) || ra == rb || (ra != null && !ra.detectCollisions) || (rb != null && !rb.detectCollisions))
                return false;
            Bounds x = a.bounds, y = b.bounds;
            Vector3 lo = Vector3.Max(x.min, y.min), hi = Vector3.Min(x.max, y.max);
            return lo.x <= hi.x && lo.y <= hi.y && lo.z <= hi.z;
        }

        /// <summary>
        /// The rigidbody a collider moves with: on its object or an object above.
        /// </summary>
        private static Rigidbody Body(Collider c)
        {
            for (Transform t = c.transform; t != null; t = t.parent)
            {
                Rigidbody body = t.GetComponent<Rigidbody>();
                if (body != null)
                    return body;
            }
            return null;
        }

        private static long Key(Collider a, Collider b)
        {
            int x = a.GetInstanceID(), y = b.GetInstanceID();
            return x < y ? ((long)x << 32) | (uint)y : ((long)y << 32) | (uint)x;
        }

        private static void Send(string message, Collider a, Collider b)
        {
            if (a != null && a.gameObject != null)
                a.gameObject.SendMessage(message, b, SendMessageOptions.DontRequireReceiver);
            if (b != null && b.gameObject != null)
                b.gameObject.SendMessage(message, a, SendMessageOptions.DontRequireReceiver);
        }

        /// <summary>
        /// The nearest collider of a layer in layerMask whose world bounds the ray enters within
        /// distance.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
        {
            hitInfo = new RaycastHit();
            bool found = false;
            foreach (Collider collider in Object.FindObjectsOfType<Collider>())
            {
                if (!collider.enabled || (layerMask & (1 << collider.gameObject.layer)) == 0)
                    continue;
                float enter;
                if (!collider.bounds.IntersectRay(ray, out enter) || enter > distance)
                    continue;
                if (found && enter >= hitInfo.distance)
                    continue;
                found = true;
                hitInfo.distance = enter;
                hitInfo.point = ray.GetPoint(enter);
                hitInfo.normal = -ray.direction;
                hitInfo.collider = collider;
            }
            return found;
        }
    }
}
