/*
 * Plays legacy Animation clips on a target object when the trigger reports enter, stay or exit.
 * Awake caches the Animation found in the target's hierarchy, and each touch callback returns
 * early when none was found. Enter and exit stop whatever is playing before starting their own
 * clip.
 */
namespace EngineCommon.Components
{
    using UnityEngine;

    [AddComponentMenu("SylaNo/Components/AnimationTrigger")]
    public class AnimationTrigger : TriggerBehaviour
    {
        public GameObject target = null;
        public string enterAnimation = string.Empty;
        public string stayAnimation = string.Empty;
        public string exitAnimation = string.Empty;

        private Animation m_TargetAnimation = null;

        protected override void Awake()
        {
            base.Awake();

            this.OnTargetReady(target);
        }
        public override void TouchEnter(GameObject collider)
        {
            if (this.m_TargetAnimation == null)
                return;

            this.m_TargetAnimation.Stop();
            this.m_TargetAnimation.Play(enterAnimation);
        }
        public override void TouchStay(GameObject collider)
        {
            if (this.m_TargetAnimation == null)
                return;

            // Stay only starts its clip when nothing is playing, so an enter clip runs to its end
            // and repeated stay reports don't restart the stay clip.
            if(!this.m_TargetAnimation.isPlaying)
                this.m_TargetAnimation.Play(stayAnimation);
        }
        public override void TouchExit(GameObject collider)
        {
            if (this.m_TargetAnimation == null)
                return;

            this.m_TargetAnimation.Stop();
            this.m_TargetAnimation.Play(exitAnimation);
        }

        /// <summary>
        /// Keeps the first Animation found in a non-null target's hierarchy; with the single target
        /// passed from Awake, the field stays null if that target is null or has no Animation.
        /// </summary>
        void OnTargetReady(params GameObject[] targets)
        {
            for (int i = 0; i < targets.Length; ++i)
            {
                GameObject go = targets[i];
                if (go == null) continue;
                this.m_TargetAnimation = go.GetComponentInChildren<Animation>();

                if (this.m_TargetAnimation != null) break;
            }

        }
    }
}
