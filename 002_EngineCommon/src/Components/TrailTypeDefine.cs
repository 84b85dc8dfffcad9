/*
 * Serializable per-trail settings (width, life factor, threshold, fade-in and fade-out times,
 * start and end colours) and a left and right pair of them.
 */
using System;
using UnityEngine;

namespace EngineCommon.Components
{
    /// <summary>
    /// 武器轨迹信息
    /// </summary>
    [Serializable]
    public sealed class WeaponTrailInfo
    {
        public float length = 1.0f;
        public float lifeFactor = 1.0f;
        public float threshold = 0.1f;

        public float fadeinTime = 0.2f;
        public float fadeoutTime = 0.2f;

        public Color startColor = Color.white;
        public Color endColor = new Color(1, 1, 1, 0);
    }

    /// <summary>
    /// 武器轨迹，双手刀剑都会用到
    /// </summary>
    [Serializable]
    public sealed class WeaponsTrailInfo
    {
        /// <summary>
        /// Each hand gets its own instance, so editing one side leaves the other unchanged.
        /// </summary>
        public WeaponTrailInfo left = new WeaponTrailInfo();
        public WeaponTrailInfo right = new WeaponTrailInfo();
    }
}
