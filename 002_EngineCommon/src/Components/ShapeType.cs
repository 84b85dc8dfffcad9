namespace EngineCommon.Components 
{
    /// <summary>
    /// The values are persisted numbers. None means no collider is used.
    /// </summary>
    public enum ShapeType
    {
        /// <summary>
        /// 无有效碰撞体.
        /// </summary>
        None = 0,

        /// <summary>
        /// 包围盒.
        /// </summary>
        Box = 1,
        
        /// <summary>
        /// 捕获体.
        /// </summary>
        Capsule = 2,

        /// <summary>
        /// 球体.
        /// </summary>
        Sphere = 3,
    }
}
