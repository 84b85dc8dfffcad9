/*
 * Wraps one DieEventInfo record together with an optional effect and an event call parsed from the
 * record's text. Prepare builds events and must run before Execute if the events are to take part.
 * Execute plays the effect on the dying object, then either runs the events or plays the generic
 * corpse animation.
 */
using GameCommon;
using CoreSystem;
using Thrift.Protocol;
using Thrift.Transport;
using CSSystem = System;

namespace GameObj.Configs
{
    public class DieEventInfoHelper
    {
        public DieEventInfo data;
        public EffectCfgDataHelper effect = null;
        public EventCall events = null;

        public DieEventInfoHelper(DieEventInfo cfg)
        {
            data = cfg;
        }

        public void Execute(EventParams runParams)
        {
            // 播放特效
            if (null != effect)
            {
                // The effect is played with no handler, so it falls back to the effect helper's
                // default one; runParams.other must be set here.
                effect.Play(null, runParams.other);
            }

            if (null != events)
            {
                events.Execute(runParams);
            }
            else
            {
                // 加载通用尸体死亡动作
                if (!runParams.other.HasYingZhi(2) &&
                    !runParams.other.HasYingZhi(3) &&
                    !runParams.other.HasYingZhi(1))
                {
                    runParams.other.PlayAlongAnimation(1);
                }
            }
        }

        public void Prepare()
        {
            events = EventParser.Instance.Parse(data.events_str_);
            // The source text is cleared after parsing, so a second Prepare call would pass null
            // to the parser.
            data.events_str_ = null;
        }
    }
}
