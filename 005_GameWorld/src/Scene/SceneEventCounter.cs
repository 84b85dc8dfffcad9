/*
 * Counts monster kills per ushort ID in a Map and holds a public respawn count. KillMonster adds
 * to each ID's tally, and GetKilledCount reads it back, with ID 0 summing every tally via
 * GetTotalKilledCount.
 */
using UnityEngine;
using CoreSystem.Basis;

namespace GameWorld.Scene
{
    /// <summary>
    /// 场景事件计数器
    /// 用于记录场景中发生的各种事件，如怪物击杀数量等
    /// </summary>
    public class SceneEventCounter
    {
        /// <summary>
        /// 已击杀的怪物数量记录
        /// 键：怪物ID，值：击杀数量
        /// </summary>
        private Map<ushort, int> killedMonsters = new Map<ushort, int>();

        /// <summary>
        /// 玩家重生次数
        /// </summary>
        public int RespawnTimes = 0;

        public SceneEventCounter()
        {
        }

        /// <summary>
        /// 重置计数器
        /// </summary>
        public void Reset()
        {
            // RespawnTimes is not touched here, so it survives a reset.
            killedMonsters.Clear();
        }

        /// <summary>
        /// 击杀怪物
        /// </summary>
        /// <param name="monsterID">怪物ID</param>
        public void KillMonster(ushort monsterID)
        {
            // The first kill of an ID creates its entry at 1 and later kills increment it, so two
            // calls for ID 7 leave 2.
            if (!killedMonsters.ContainsKey(monsterID))
            {
                killedMonsters[monsterID] = 1;
            }
            else
            {
                killedMonsters[monsterID]++;
            }
        }

        /// <summary>
        /// 获取已击杀的怪物数量
        /// </summary>
        /// <param name="monsterID">怪物ID, 0则表示总击杀数量</param>
        /// <returns>击杀数量</returns>
        public int GetKilledCount(ushort monsterID)
        {
            // The ID is unsigned, so this matches only 0.
            if (monsterID <= 0)
            {
                return GetTotalKilledCount();
            }

            return killedMonsters[monsterID];
        }

        /// <summary>
        /// 获取总击杀数量
        /// </summary>
        /// <returns>总击杀数量</returns>
        public int GetTotalKilledCount()
        {
            int total = 0;
            // Begin rewinds the map's own cursor before Next walks it. With tallies 3 and 2, the
            // total is 5.
            killedMonsters.Begin();
            while (killedMonsters.Next())
            {
                total += killedMonsters.Value;
            }
            return total;
        }
    }
}
