namespace EngineCommon.Components 
{
    /// <summary>
    /// Powers of two so the values can be combined as flags.
    /// </summary>
    public enum TriggerType
    {
        /// <summary>
        /// Enter
        /// </summary>
        Enter = 1,

        /// <summary>
        /// Stay
        /// </summary>
        Stay = 2,
        
        /// <summary>
        /// Exit
        /// </summary>
        Exit = 4,
    }
}
