// Stand-in for the Unity navigation and physics members only part 004 calls: agent avoidance settings, TerrainCollider, Physics.OverlapSphere over collider bounds.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ObstacleAvoidanceType
    {
        NoObstacleAvoidance = 0,
        LowQualityObstacleAvoidance = 1,
        MedQualityObstacleAvoidance = 2,
        GoodQualityObstacleAvoidance = 3,
        HighQualityObstacleAvoidance = 4,
    }

    public partial class NavMeshAgent
    {
        public ObstacleAvoidanceType obstacleAvoidanceType { get; set; } = ObstacleAvoidanceType.HighQualityObstacleAvoidance;
        public int avoidancePriority { get; set; } = 50;
    }

    public partial class TerrainCollider : Collider
    {
        public Vector3 size { get; set; }

        protected override Vector3 LocalCenter() { return size * 0.5f; }
        protected override Vector3 LocalExtents() { return size * 0.5f; }
    }

    public static partial class Physics
    {
        /// <summary>
        /// The enabled colliders whose world bounds come within radius of position.
        /// </summary>
        public static Collider[] OverlapSphere(Vector3 position, float radius)
        {
            List<Collider> result = new List<Collider>();
            foreach (Collider collider in Object.FindObjectsOfType<Collider>())
            {
                if (!collider.enabled)
                    continue;
                Bounds b = collider.bounds;
                Vector3 closest = Vector3.Max(b.min, Vector3.Min(b.max, position));
                if ((closest - position).sqrMagnitude <= radius * radius)
                    result.Add(collider);
            }
            return result.ToArray();
        }
    }
}
