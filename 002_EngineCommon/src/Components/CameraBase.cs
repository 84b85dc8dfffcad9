/*
 * Reports the Camera on this object to AppStarter when it wakes, clears it with null when
 * destroyed, and switches off GUI layout when enabled.
 */
using UnityEngine;
using CoreSystem.Basis;
using CoreSystem.App;
namespace EngineCommon.Components
{
    public abstract class CameraBase : MonoBehaviour
    {
        protected virtual void Awake()
        {
            if (camera != null)
            {
                AppStarter.CameraChanged(camera);
            }
        }

        protected virtual void OnDestroy()
        {
            if (camera != null)
            {
                AppStarter.CameraChanged(null);
            }
        }

        protected virtual void OnEnable()
        {
            useGUILayout = false;
        }
    }
}
