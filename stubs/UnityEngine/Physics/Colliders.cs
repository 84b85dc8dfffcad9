// Stand-in for Unity's colliders: they keep their shape values and give their world bounds, which Physics.Raycast tests.
namespace UnityEngine
{
    public abstract partial class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }

        /// <summary>
        /// The box around the shape in world space.
        /// </summary>
        public Bounds bounds
        {
            get
            {
                Vector3 scale = transform.lossyScale;
                // The local extents are scaled but never rotated, so a rotated collider gets a box
                // around its unrotated shape. Unity's bounds enclose the rotated shape in world
                // axes.
                Vector3 half = Vector3.Scale(LocalExtents(), new Vector3(Mathf.Abs(scale.x), Mathf.Abs(scale.y), Mathf.Abs(scale.z)));
                return new Bounds(transform.TransformPoint(LocalCenter()), half * 2f);
            }
        }

        protected abstract Vector3 LocalCenter();
        protected abstract Vector3 LocalExtents();
    }

    public partial class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;

        protected override Vector3 LocalCenter() { return center; }
        protected override Vector3 LocalExtents() { return size * 0.5f; }
    }

    public partial class SphereCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;

        protected override Vector3 LocalCenter() { return center; }
        protected override Vector3 LocalExtents() { return new Vector3(radius, radius, radius); }
    }

    public partial class CapsuleCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;
        /// <summary>
        /// The axis of the capsule: 0 X, 1 Y, 2 Z.
        /// </summary>
        public int direction { get; set; } = 1;

        protected override Vector3 LocalCenter() { return center; }

        protected override Vector3 LocalExtents()
        {
            Vector3 extents = new Vector3(radius, radius, radius);
            float half = Mathf.Max(height * 0.5f, radius);
            if (direction == 0) extents.x = half;
            else if (direction == 1) extents.y = half;
            else extents.z = half;
            return extents;
        }
    }
}

namespace UnityEngine
{
    public partial class Component
    {
        public Collider collider { get { return GetComponent<Collider>(); } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
    }

    public partial class GameObject
    {
        public Collider collider { get { return GetComponent<Collider>(); } }
    }
}
