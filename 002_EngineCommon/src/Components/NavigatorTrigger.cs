/*
 * Changes the NavMesh area mask of an agent that touches the trigger, with a separate operation
 * and mask for enter, stay and exit. Each callback forwards its pair to ProcessWalkableMask, which
 * ignores None and objects without a NavMeshAgent. With applyToScene set, the new mask is computed
 * from the agent's current mask and handed to BlockManager; otherwise the agent's walkableMask is
 * modified in place.
 */
namespace EngineCommon.Components
{
    using UnityEngine;

    [AddComponentMenu("SylaNo/Components/NavigatorTrigger")]
    public class NavigatorTrigger : TriggerBehaviour
    {
        /// <summary>
        /// None leaves the mask alone, Set replaces it, Add ORs the given bits in, and Remove
        /// clears them.
        /// </summary>
        public enum OperateMode
        {
            None,
            Set,
            Add,
            Remove,
        }
        public OperateMode enterOperate = OperateMode.None;
        public int enterWalkMask = 0;

        public OperateMode stayOperate = OperateMode.None;
        public int stayWalkMask = 0;

        public OperateMode exitOperate = OperateMode.None;
        public int exitWalkMask = 0;

        /// <summary>
        /// Chooses between routing the result through BlockManager and writing walkableMask
        /// directly on the agent.
        /// </summary>
        public bool applyToScene = true;

        /// <summary>
        /// 进入
        /// </summary>
        public override void TouchEnter(GameObject target)
        {
            this.ProcessWalkableMask(target, this.enterOperate, this.enterWalkMask);
        }
        /// <summary>
        /// 逗留
        /// </summary>
        public override void TouchStay(GameObject target)
        {
            this.ProcessWalkableMask(target, this.stayOperate, this.stayWalkMask);
        }
        /// <summary>
        /// 退出
        /// </summary>
        public override void TouchExit(GameObject target)
        {
            this.ProcessWalkableMask(target, this.exitOperate, this.exitWalkMask);
        }
        /// <summary>
        /// 导航Tag处理
        /// </summary>
        protected virtual void ProcessWalkableMask(GameObject go, OperateMode mode, int walkableMask)
        {
            if (mode == OperateMode.None)
                return;

            // The touching object must not be null, since GetComponent is called on it before any
            // check.
            NavMeshAgent navMeshAgent = go.GetComponent<NavMeshAgent>();
            if (navMeshAgent == null)
                return;

            if (this.applyToScene)
            {
                // Example with agent mask 0b0111 and trigger mask 0b0010: Add gives 0b0111, Remove
                // gives 0b0101, Set gives 0b0010.
                int finalMask = walkableMask;
                switch (mode)
                {
                    case OperateMode.Add:
                        finalMask = navMeshAgent.walkableMask | walkableMask;
                        break;
                    case OperateMode.Remove:
                        finalMask = navMeshAgent.walkableMask & (~walkableMask);
                        break;
                    case OperateMode.Set:
                        finalMask = walkableMask;
                        break;
                }

                //保存
                {
                    // This branch never assigns walkableMask itself; the computed mask reaches the
                    // agent only through the BlockManager.Get and BlockManager.Set calls.
                    BlockManager.Set(go, BlockManager.Get(finalMask), true);
                }

            }
            else
            {
                switch (mode)
                {
                    case OperateMode.Add:
                        navMeshAgent.walkableMask |= walkableMask;
                        break;
                    case OperateMode.Remove:
                        navMeshAgent.walkableMask &= (~walkableMask);
                        break;
                    case OperateMode.Set:
                        navMeshAgent.walkableMask = walkableMask;
                        break;
                }
            }
        }
    }
}
