/*
 * Callbacks an AI receives when its target dies, is removed or changes position.
 */
namespace GameObj.Interfaces
{
    /// <summary>
    /// Ai事件监听器
    /// </summary>
    public interface IAiEventListenner
    {
        void OnTargetDie(Creature self, Creature target);

        void OnTargetRemove(Creature self, Creature target);

        void OnTargetPosChange();
    }
}
