/*
 * Requests animation data by resource ID for a creature; the handler receives an animation path.
 */
namespace GameObj.Interfaces
{
    /// <summary>
    /// 资源控制接口
    /// </summary>
    public interface IObjectResController
    {
        int RequestAnimation(Creature creature, int resID, RequestAnimationHandler handler);
    }
}
