/*
 * Names the X, Y and Z axes, valued 0 to 2, as capsule directions.
 */
namespace EngineCommon.Components 
{
    public enum CapsuleDirection
    {
        X = 0,
        Y = 1,
        Z = 2,
    }
}
