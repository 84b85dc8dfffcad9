/*
 * Holds one die policy record with its candidate die events, picks one event by a weighted random
 * roll, and runs it. When no event is picked, it falls back to the generic corpse animation.
 */
using System;
using System.Collections.Generic;
using GameCommon;
using CoreSystem;
using Thrift.Protocol;
using Thrift.Transport;
using CSSystem = System;

namespace GameObj.Configs
{
    public class DiePolicyCfgDataHelper
    {
        public DiePolicyCfgData data;
        public List<DieEventInfoHelper> rateEvents = new List<DieEventInfoHelper>();

        public DiePolicyCfgDataHelper(DiePolicyCfgData cfg)
        {
            data = cfg;
        }

        /// <summary>
        /// Rolls an integer from 0 to 99 and walks the events in list order, subtracting each rate
        /// until one rate exceeds what is left. With rates 30 and 50, a roll of 45 fails the first
        /// (30 &gt; 45 is false), leaves 15, and picks the second. If the rates add up to less than
        /// 100, high rolls match nothing: with 30 and 50, a roll of 85 returns null.
        /// </summary>
        public DieEventInfoHelper RandDieEvent()
        {
            int rand = UnityEngine.Random.Range(0, 100);

            foreach (var p in rateEvents)
            {
                if (p.data.rate_ > rand)
                {
                    return p;
                }
                else
                {
                    rand -= p.data.rate_;
                }
            }

            return null;
        }

        /// <summary>
        /// eventInfo may be null, as RandDieEvent can return; the object then gets the same generic
        /// animation, under the same state checks, as an event with no parsed events.
        /// </summary>
        public void Execute(EventParams runParams, DieEventInfoHelper eventInfo)
        {
            if (null != eventInfo)
            {
                eventInfo.Execute(runParams);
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
    }
}
