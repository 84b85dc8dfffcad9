/*
 * Only inherits CameraBase reporting and defines no behaviour.
 */
using UnityEngine;
using CoreSystem.Basis;
using CoreSystem.App;
namespace EngineCommon.Components
{
    [AddComponentMenu("SylaNo/Camera/FirstPersonCamera")]
    public sealed class FirstPersonCamera : CameraBase
    {
    }
}
