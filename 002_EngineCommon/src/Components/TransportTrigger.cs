/*
 * Moves the touching object to a configured pose on enter, stay or exit, and each phase has its
 * own enable flag. A phase with a reference Transform copies that Transform's world position and
 * rotation. Without one, it uses the stored position and Euler angles. A disabled phase returns
 * without touching the object.
 */
using UnityEngine;

namespace EngineCommon.Components
{
    [AddComponentMenu("SylaNo/Components/TransportTrigger")]
    public class TransportTrigger : TriggerBehaviour
    {
        public bool enterEnable = false;
        public Transform enterTransform = null;
        public Vector3 enterPosition = Vector3.zero;
        public Vector3 enterRotation = Vector3.zero;

        public bool stayEnable = false;
        public Transform stayTransform = null;
        public Vector3 stayPosition = Vector3.zero;
        public Vector3 stayRotation = Vector3.zero;

        public bool exitEnable = false;
        public Transform exitTransform = null;
        public Vector3 exitPosition = Vector3.zero;
        public Vector3 exitRotation = Vector3.zero;

        public override void TouchEnter(GameObject collider)
        {
            if (!enterEnable)
                return;

            // The reference Transform takes precedence, and the stored position and rotation are
            // ignored whenever it is assigned.
            if (enterTransform != null)
            {
                collider.transform.position = enterTransform.position;
                collider.transform.rotation = enterTransform.rotation;
            }
            else
            {
                collider.transform.position = enterPosition;
                // Quaternion.Euler reads the vector as degrees, so (0, 90, 0) turns the object's
                // forward axis from +Z to +X.
                collider.transform.rotation = Quaternion.Euler(enterRotation);
            }

        }
        /// <summary>
        /// Runs on every stay report, so an enabled stay phase keeps snapping the object back to
        /// the pose for as long as the trigger reports it.
        /// </summary>
        public override void TouchStay(GameObject collider)
        {
            if (!stayEnable)
                return;

            if (stayTransform != null)
            {
                collider.transform.position = stayTransform.position;
                collider.transform.rotation = stayTransform.rotation;
            }
            else
            {
                collider.transform.position = stayPosition;
                collider.transform.rotation = Quaternion.Euler(stayRotation);
            }
        }
        public override void TouchExit(GameObject collider)
        {
            if (!exitEnable)
                return;

            if (exitTransform != null)
            {
                collider.transform.position = exitTransform.position;
                collider.transform.rotation = exitTransform.rotation;
            }
            else
            {
                collider.transform.position = exitPosition;
                collider.transform.rotation = Quaternion.Euler(exitRotation);
            }


        }
    }
}
