using System;
using UnityEngine;

namespace EngineCommon.Components
{
    /// <summary>
    /// One bone of a ragdoll: the collider it gets (shape, direction, size) and whether it gets a
    /// rigidbody jointed to its parent part. Its local pose is kept when the ragdoll is built and
    /// restored by ResetPosition and ResetRotation.
    /// </summary>
    [Serializable]
    public class RagdollPart
    {
        public Transform bone = null;
        public RagdollPart parentPart = null;

        public bool isCollider = true;
        public ShapeType shapeType = ShapeType.Capsule;
        public CapsuleDirection direction = CapsuleDirection.Y;
        public Vector3 center = Vector3.zero;
        public Vector3 size = Vector3.one;
        public float radius = 0.1f;
        public float height = 0.5f;

        public bool isRigidbody = true;
        public float mass = 1.0f;

        [NonSerialized] public Collider collider = null;
        [NonSerialized] public Rigidbody rigidbody = null;
        [NonSerialized] public Joint joint = null;

        [NonSerialized] private bool m_PoseSaved = false;
        [NonSerialized] private Vector3 m_LocalPosition;
        [NonSerialized] private Quaternion m_LocalRotation;

        public void AddCollider()
        {
            SavePose();
            switch (shapeType)
            {
                case ShapeType.Box:
                    BoxCollider box = bone.gameObject.AddComponent<BoxCollider>();
                    box.center = center;
                    box.size = size;
                    collider = box;
                    break;
                case ShapeType.Capsule:
                    CapsuleCollider capsule = bone.gameObject.AddComponent<CapsuleCollider>();
                    capsule.center = center;
                    capsule.radius = radius;
                    capsule.height = height;
                    capsule.direction = (int)direction;
                    collider = capsule;
                    break;
                case ShapeType.Sphere:
                    SphereCollider sphere = bone.gameObject.AddComponent<SphereCollider>();
                    sphere.center = center;
                    sphere.radius = radius;
                    collider = sphere;
                    break;
            }
        }

        /// <summary>
        /// Gives the bone a rigidbody slowed by resistence and, below the root, a joint to the
        /// parent part's rigidbody that breaks under more than maxForce.
        /// </summary>
        public void ConnectToParent(float resistence, float maxForce)
        {
            SavePose();
            rigidbody = bone.gameObject.AddComponent<Rigidbody>();
            rigidbody.mass = mass;
            rigidbody.drag = resistence;

            if (parentPart == null || parentPart.rigidbody == null)
                return;

            joint = bone.gameObject.AddComponent<CharacterJoint>();
            joint.connectedBody = parentPart.rigidbody;
            joint.breakForce = maxForce;
        }

        public void ResetPosition()
        {
            if (m_PoseSaved)
                bone.localPosition = m_LocalPosition;
        }

        public void ResetRotation()
        {
            if (m_PoseSaved)
                bone.localRotation = m_LocalRotation;
        }

        private void SavePose()
        {
            if (m_PoseSaved)
                return;
            m_PoseSaved = true;
            m_LocalPosition = bone.localPosition;
            m_LocalRotation = bone.localRotation;
        }
    }
}
