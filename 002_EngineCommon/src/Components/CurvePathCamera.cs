/*
 * Adds nothing beyond the camera reporting inherited from CameraBase.
 */
using UnityEngine;
using CoreSystem.Assistant;
using CoreSystem.Basis;
using CoreSystem.App;
namespace EngineCommon.Components
{
    [AddComponentMenu("SylaNo/Camera/CurvePathCamera")]
    public sealed class CurvePathCamera : CameraBase
    {
    }
}
