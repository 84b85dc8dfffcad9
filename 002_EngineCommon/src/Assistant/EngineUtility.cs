namespace EngineCommon.Assistant 
{
    /// <summary>
    /// Prefixes for Unity's AddComponentMenu paths. Changing them moves the menu entries.
    /// </summary>
    public static class EngineUtility
    {
        /// <summary>
        /// 引擎通用组件的路径.
        /// </summary>
        public const string ComponentPath = "SylaNo/Components/";

        /// <summary>
        /// 引擎通用摄像机的路径.
        /// </summary>
        public const string CameraPath    = "SylaNo/Camera/";

        /// <summary>
        /// 引擎通用帮助组件的路径.
        /// </summary>
        public const string HelperPath    = "SylaNo/Helper/";
    }
}
