/*
 * Tracks per-scene mission attempt limits and reset limits in the MissionTrack given to Init,
 * which must be called before use. ApplyChanges merges a server update: a new scene's limit is
 * added, a limit with both attempt counts at 0 is dropped, and any other is copied into the
 * existing object. Reset limits are overwritten by key.
 */
using System;
using System.Collections.Generic;
using CoreSystem.Basis;

using GameObj.Configs;
using UnityEngine;
using CoreSystem.Assistant;


namespace GameObj.Components
{
	public class MissionComponent
	{
		private MissionTrack scores;

        public MissionComponent()
        {
        }

        public void Init(MissionTrack scores)
        {
            this.scores = scores;
        }

        public ErrorNoDefs CheckEnterMission(UInt16 scene_no)
        {
            return ErrorNoDefs.OK;
        }

        /// <summary>
        /// A missing scene, or any exception from the lookup, yields null instead of propagating.
        /// </summary>
        public MissionLimit GetMissionLimit(Int16 scene_no)
        {
            try
            {
                return scores.mission_limit_[scene_no];
            }
            catch
            {
                return null;
            }
        }

        public void ApplyChanges(MiscAutoMissionChange changes)
        {
            Map<Int16, MissionLimit> modified_limit = changes.mission_limit_changes_;
            Map<Int16,Int16> modified_reset = changes.mission_reset_limit_changes_;
            Map<Int16, MissionLimit>.Enumerator it_limit = modified_limit.GetEnumerator();
            while (it_limit.MoveNext())
            {
                KeyValuePair<Int16, MissionLimit> current = it_limit.Current;
                // The null check comes first, so an unknown scene is added even when both of its
                // counts are 0.
                MissionLimit limit = GetMissionLimit( current.Key );
                if( limit == null )
                {
                    scores.mission_limit_.Add(current.Key, current.Value);
                    continue;
                }

                if( current.Value.auto_try_times_ == 0 &&
                    current.Value.try_times_ == 0 )
                {
                    //0表示次数已经被消耗完，服务器不会再发上来。
                    scores.mission_limit_.Remove(current.Key);
                    continue;
                }
                // Updated in place through Clone, so the stored MissionLimit object is kept.
                limit.Clone(current.Value);
            }

            Map<Int16, Int16>.Enumerator it_reset = modified_reset.GetEnumerator();
            while (it_reset.MoveNext())
            {
                KeyValuePair<Int16, Int16> current = it_reset.Current;
                scores.reset_limit_[current.Key] = current.Value;
            }
        }

        public void RenewScore(MissionScoreInfo score)
        {
        }

        public MissionScoreInfo GetScore(ushort scene_no)
        {
            return null;
        }
    }

}
