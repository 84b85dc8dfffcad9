/*
 * Sets the active state of a separate target for enter, stay and exit, always to the triggerEnable
 * value. Awake passes each non-null target to EffectPoolManager.BroadcasBuildByDisabled. When
 * resetEffect is set, each real state change also broadcasts a pool message down the target's
 * hierarchy.
 */
namespace EngineCommon.Components
{
    using UnityEngine;
    using CoreSystem.Assistant;

    [AddComponentMenu("SylaNo/Components/SwitcherTrigger")]
    public class SwitcherTrigger : TriggerBehaviour
    {
        public GameObject enterTarget = null;
        public GameObject stayTarget = null;
        public GameObject exitTarget = null;
        public bool triggerEnable = true;
        public bool resetEffect = false;

        protected override void Awake()
        {
            base.Awake();

            this.OnTargetReady(enterTarget, stayTarget, exitTarget);
        }
        public override void TouchEnter(GameObject collider)
        {
            this.ActiveTarget(enterTarget, this.triggerEnable);
        }
        public override void TouchStay(GameObject collider)
        {
            this.ActiveTarget(stayTarget, this.triggerEnable);
        }
        public override void TouchExit(GameObject collider)
        {
            this.ActiveTarget(exitTarget, this.triggerEnable);
        }

        void ActiveTarget(GameObject target, bool isActive)
        {
            // Returns when the target already has the requested state, so pool messages go out
            // only on a real change, and repeated stay reports do nothing after the first.
            if (target == null || target.activeSelf == isActive)
                return;

            CoreUtility.SetActive(target, triggerEnable);

            // With resetEffect set, activation broadcasts OnPoolGenerate with argument -1 and
            // deactivation broadcasts OnPoolCollect. DontRequireReceiver lets objects without
            // these handlers be skipped without errors.
            if (!this.resetEffect)
                return;

            //特效处理
            if (isActive)
                target.BroadcastMessage("OnPoolGenerate", -1, SendMessageOptions.DontRequireReceiver);
            else
                target.BroadcastMessage("OnPoolCollect", SendMessageOptions.DontRequireReceiver);

        }

        void OnTargetReady(params GameObject[] targets)
        {
            for (int i = 0; i < targets.Length; ++i)
            {
                GameObject go = targets[i];
                if (go == null) continue;
                EffectPoolManager.BroadcasBuildByDisabled(go);
            }
        }
    }
}
