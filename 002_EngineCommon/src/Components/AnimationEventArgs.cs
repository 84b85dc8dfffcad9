/*
 * Copies one animation dispatcher event into a read-only value: layer, time and length come
 * straight from the args, and the state value is taken only for stage events.
 */
using EngineCommon.Assistant;
using EngineCommon.Animatronics;
namespace EngineCommon.Components
{
    public struct AnimationEventArgs
    {
        public readonly int state;
        public readonly float time;
        public readonly AnimationLayer type;

        public readonly float length;

        public readonly int animId;

        public readonly int blendId;

        public AnimationEventArgs(DispatcherEventArgs args, int animIdKey, int blendIdKey, bool stage)
        {
            // -1 means no state and stays unless stage is true.
            state = -1;
            type = (AnimationLayer)args.layer;
            time = args.unitTime;
            length = args.length;
            if (stage)
            {
                state = args.value.intValue;
            }

            animId = 0;
            blendId = 0;
            // Both ids stay 0 when there are no collected parameters or when their key is absent.
            if (args.collectParams.Count == 0)
            {
                return;
            }
            ParamValue val;
            if (args.collectParams.TryGetValue(animIdKey, out val))
            {
                animId = val.intValue;
            }
            if (args.collectParams.TryGetValue(blendIdKey, out val))
            {
                blendId = val.intValue;
            }
        }
    }
}
