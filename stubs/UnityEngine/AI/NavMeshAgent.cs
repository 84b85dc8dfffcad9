// Stand-in for Unity's NavMeshAgent: no navmesh is baked, so all ground is walkable; the path to a destination is the straight line, found one frame after it is asked for, and the agent walks it at its speed each frame.
namespace UnityEngine
{
    public enum NavMeshPathStatus
    {
        PathComplete = 0,
        PathPartial = 1,
        PathInvalid = 2,
    }

    public partial struct NavMeshHit
    {
        public Vector3 position { get; set; }
        public Vector3 normal { get; set; }
        public float distance { get; set; }
        public bool hit { get; set; }
    }

    public partial class NavMeshPath
    {
        public Vector3[] corners { get; internal set; } = new Vector3[0];
        public NavMeshPathStatus status { get; internal set; }
    }

    public partial class NavMeshAgent : Behaviour
    {
        private Vector3 m_Destination;
        private bool m_HasPath = false;
        private bool m_PathPending = false;
        private bool m_Stopped = false;
        private NavMeshPath m_Path = new NavMeshPath();

        public Vector3 velocity { get; set; }
        public float speed { get; set; } = 3.5f;
        public float acceleration { get; set; } = 8f;
        public float angularSpeed { get; set; } = 120f;
        public float stoppingDistance { get; set; }
        public float radius { get; set; } = 0.5f;
        public bool autoRepath { get; set; } = true;
        public bool updatePosition { get; set; } = true;
        public bool updateRotation { get; set; } = true;
        public int walkableMask { get; set; } = -1;

        public bool hasPath { get { return m_HasPath && !m_PathPending; } }
        public bool pathPending { get { return m_PathPending; } }
        public NavMeshPath path { get { return m_Path; } }
        public NavMeshPathStatus pathStatus { get { return m_Path.status; } }

        public float remainingDistance
        {
            get { return hasPath ? Vector3.Distance(transform.position, m_Destination) : 0f; }
        }

        /// <summary>
        /// The corner the agent heads for: its destination while it has a path.
        /// </summary>
        public Vector3 steeringTarget
        {
            get { return hasPath ? m_Destination : transform.position; }
        }

        /// <summary>
        /// Unlike Unity, which can return false when it cannot request a path, this stub always
        /// returns true and plans the straight line on the next Update.
        /// </summary>
        public bool SetDestination(Vector3 target)
        {
            m_Destination = target;
            m_HasPath = true;
            m_PathPending = true;
            m_Stopped = false;
            return true;
        }

        /// <summary>
        /// The stopUpdates argument is ignored in this stub.
        /// </summary>
        public void Stop(bool stopUpdates)
        {
            m_Stopped = true;
            velocity = Vector3.zero;
        }

        public void ResetPath()
        {
            m_HasPath = false;
            m_PathPending = false;
            m_Path.corners = new Vector3[0];
            velocity = Vector3.zero;
        }

        /// <summary>
        /// Nothing blocks the straight line on the stand-in's navmesh.
        /// </summary>
        public bool Raycast(Vector3 targetPosition, out NavMeshHit hit)
        {
            hit = new NavMeshHit();
            hit.position = targetPosition;
            hit.distance = Vector3.Distance(transform.position, targetPosition);
            return false;
        }

        void Update()
        {
            if (m_PathPending)
            {
                m_PathPending = false;
                m_Path.corners = new Vector3[] { transform.position, m_Destination };
                m_Path.status = NavMeshPathStatus.PathComplete;
                return;
            }
            if (!m_HasPath || m_Stopped)
                return;

            Vector3 offset = m_Destination - transform.position;
            float left = offset.magnitude - stoppingDistance;
            if (left <= 0f)
            {
                velocity = Vector3.zero;
                return;
            }

            Vector3 direction = offset.normalized;
            // Velocity and rotation change at once here, because acceleration and angularSpeed are
            // never read, unlike Unity's agent, which eases into both.
            velocity = direction * speed;
            if (updatePosition)
                transform.position += direction * Mathf.Min(speed * Time.deltaTime, left);

            Vector3 heading = new Vector3(direction.x, 0f, direction.z);
            if (updateRotation && heading != Vector3.zero)
                transform.rotation = Quaternion.LookRotation(heading);
        }
    }
}
