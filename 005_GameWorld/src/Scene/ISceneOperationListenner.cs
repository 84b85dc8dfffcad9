using GameObj.Interfaces;

namespace GameWorld.Scene
{
    /// <summary>
    /// The scene that a local operation manager reports the operations it runs to.
    /// </summary>
    public interface ISceneOperationListenner : ISkillListenner
    {
    }
}
