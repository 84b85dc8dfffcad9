// Stand-in for Unity's Rigidbody and joints: they keep their values; forces add to the velocity, and no simulation moves the body.
namespace UnityEngine
{
    public partial class Rigidbody : Component
    {
        public float mass { get; set; } = 1f;
        public float drag { get; set; }
        public Vector3 velocity { get; set; }
        public Vector3 angularVelocity { get; set; }
        public bool isKinematic { get; set; }
        public bool detectCollisions { get; set; } = true;

        /// <summary>
        /// A force applied over one fixed step changes the velocity by force / mass * step.
        /// </summary>
        public void AddForce(Vector3 force)
        {
            if (!isKinematic)
                velocity += force * (Time.fixedDeltaTime / mass);
        }

        /// <summary>
        /// A body at rest sleeps.
        /// </summary>
        public bool IsSleeping()
        {
            return isKinematic || (velocity == Vector3.zero && angularVelocity == Vector3.zero);
        }
    }

    public partial class Joint : Component
    {
        public Rigidbody connectedBody { get; set; }
        public float breakForce { get; set; } = float.PositiveInfinity;
    }

    public partial class CharacterJoint : Joint
    {
    }
}
