/*
 * Lists two blend modes, Override and Additive, with fixed values 0 and 1.
 */
namespace EngineCommon.Animatronics.Simanim
{
    public enum BlendMode
    {
        Override = 0,
        Additive = 1,
    }
}
