/*
 * Holds one snapshot of animation playback: progress, transition amount, current and next states,
 * and the active transition.
 */
using UnityEngine;

namespace EngineCommon.Animatronics.Simanim
{
    public class SimanimStateInfo
    {
        public float percentage = 0f;
        public float transiting = 0f;
        public StateData currentState = null;
        public StateData nextState = null;
        public TransitionData transition = null;
    }
}
