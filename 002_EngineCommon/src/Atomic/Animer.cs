/*
 * Declares Rotater, derived from Animer, and SmoothRotater, derived from Rotater; SmoothRotater's
 * constructor chains to Rotater's parameterless one.
 */
using UnityEngine;
using CoreSystem;
using CoreSystem.Basis;

namespace EngineCommon.Atomic
{
    /// <summary>
    /// 旋转器
    /// </summary>
    public class Rotater : Animer
    {
        public Rotater() { }

        public Rotater(Vector3 axis, float angle, float speed) { }
    }

    /// <summary>
    /// 光滑旋转器
    /// </summary>
    public class SmoothRotater : Rotater
    {
        public SmoothRotater() : base() { }

    }
}
