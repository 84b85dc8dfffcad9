/*
 * Value types that CollisionEmitter fills from a physics Collision: one ContactPointInfo per
 * contact with its point and normal, and a CollisionInfo with the relative velocity and the list
 * of points.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

namespace EngineCommon.Components
{
    /// <summary>
    /// 碰撞接触点信息
    /// </summary>
    [Serializable]
    public struct ContactPointInfo
    {
        /// <summary>
        /// 法线
        /// </summary>
        public readonly Vector3 normal;
        /// <summary>
        /// 位置
        /// </summary>
        public readonly Vector3 point;
        public ContactPointInfo(Vector3 point, Vector3 normal)
        {
            this.point = point;
            this.normal = normal;
        }
    }

    /// <summary>
    /// 碰撞信息
    /// </summary>
    [Serializable]
    public struct CollisionInfo
    {
        /// <summary>
        /// 速度
        /// </summary>
        public readonly Vector3 velocity;
        /// <summary>
        /// 碰撞点集
        /// </summary>
        public readonly List<ContactPointInfo> points;
        public CollisionInfo(List<ContactPointInfo> points, Vector3 velocity)
        {
            this.velocity = velocity;
            // The list is stored by reference, so later changes to it show through.
            this.points = points;
        }
    }
}
