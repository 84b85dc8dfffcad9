/*
 * Immutable value for one animation event dispatch: animation and layer ids, a time, a length, one
 * parameter and a map of collected parameters.
 */
using CoreSystem.Basis;

namespace EngineCommon.Animatronics
{
    public struct DispatcherEventArgs
    {
        public readonly int anim, layer;
        public readonly float unitTime, length;
        public readonly ParamValue value;
        public readonly Map<int, ParamValue> collectParams;

        public DispatcherEventArgs(int anim, int layer, float time, float length, ParamValue param, Map<int, ParamValue> collectParams)
        {
            this.anim = anim;
            this.layer = layer;
            // The time argument is stored as unitTime, and param is stored as value.
            unitTime = time;
            this.length = length;
            value = param;
            this.collectParams = collectParams;
        }
    }
}
