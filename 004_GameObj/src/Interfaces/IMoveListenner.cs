using UnityEngine;

namespace GameObj.Interfaces
{
    /// <summary>
    /// 行动监听器
    /// </summary>
    public interface IMoveListenner
    {
        /// <summary>
        /// 请求移动
        /// </summary>
        void OnRequestMove(Creature creature, float speed, Vector3 targetPos, float stopDistance);

        /// <summary>
        /// Differs from OnRequestMove by moving straight toward the target.
        /// </summary>
        void OnRequestMoveForward(Creature creature, float speed, Vector3 targetPos, float stopDistance);

        void OnPosChange(Creature creature);

        /// <summary>
        /// 移动完成
        /// </summary>
        void OnMoveComplete();

        /// <summary>
        /// 停止移动
        /// </summary>
        void OnMoveCancel(Creature creature, Vector3 nowPos);

        /// <summary>
        /// 无法到达目的地
        /// </summary>
        void OnMoveCannotArrive();
    }
}
