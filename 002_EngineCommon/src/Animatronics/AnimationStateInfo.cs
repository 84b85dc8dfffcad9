using System;

namespace EngineCommon.Animatronics 
{
    /// <summary>
    /// Serializable, so it can be saved with Unity objects and edited in the inspector.
    /// </summary>
    [Serializable]
    public struct AnimationStateInfo
    {
        /// <summary>
        /// 状态的类型.
        /// </summary>
        public int         stateId;

        /// <summary>
        /// 状态时间长度.
        /// </summary>
        public float       length;

        /// <summary>
        /// 一个循环时间.
        /// </summary>
        public float       unitTime;

        /// <summary>
        /// 是否循环.
        /// </summary>
        public bool        loop;
    }
}
