/*
 * Client-side runtime state for one buff, built on BuffData: timer handles, config, effect ids to
 * stop, and records of the changes the buff made so that they can be undone. StoreValChange sums
 * an amount for each callback, and UndoValChange passes all of those amounts, or a percentage of
 * them, back through their callbacks. StoreEventChange records calls with their parameters, and
 * UndoEventChange replays them in order. Reset deletes the timers, stops the buff's animation and
 * restores hurtEnable and hitRate.
 */
using CoreSystem.Assistant;
using CoreSystem.Basis;
using GameCommon.Timer;
using GameObj;
using GameObj.Assistant;
using GameObj.Configs;
using GameObj.Interfaces;
using System.Collections.Generic;

namespace GameObj.Components
{
    /// <summary>
    /// 客户端Buff数据
    /// </summary>
    public class ClientBuffData : BuffData, IEventUndoHandler
    {
        /// <summary>
        /// A value of 0 means no timer; Reset deletes any nonzero handle and sets both fields back
        /// to 0.
        /// </summary>
        public ulong durationTimer = 0;  // 持续时间定时器
        public ulong periodTimer = 0;    // 间隔检测定时器
                
        /// <summary>
        /// 当前状态下Buff关键数据，例如 offset_z_
        /// </summary>
        public BuffCfgDataHelper cfgData;

        /// <summary>
        /// 当前状态下Buff关键数据，例如 offset_z_
        /// </summary>
        public BuffLevelCfgDataHelper levelData;

        /// <summary>
        /// 需要移除的特效
        /// </summary>
        public List<uint> effectNeedRemove = new List<uint>();        

        /// <summary>
        /// 属性变化记录
        /// </summary>
        private Map<EventCallType, int> intValChanges = new Map<EventCallType, int>();
        /// <summary>
        /// Amounts are summed per callback, so each key holds the total stored for that callback.
        /// </summary>
        private Map<EventCallType, double> dblValChanges = new Map<EventCallType, double>();

        /// <summary>
        /// 事件参数记录
        /// </summary>
        public List<EventRestoreInfo> eventChanges = new List<EventRestoreInfo>();

        /// <summary>
        /// Static scratch maps shared by all instances. A partial undo exchanges them with the
        /// instance maps instead of allocating new ones.
        /// </summary>
        private static Map<EventCallType, int> intSwapChanges = new Map<EventCallType, int>();
        private static Map<EventCallType, double> dblSwapChanges = new Map<EventCallType, double>();

        /// <summary>
        /// 上一次触发天赋的时间
        /// </summary>
        public ulong last_passive_time;

        /// <summary>
        /// 无敌
        /// </summary>
        public bool hurtEnable = true;

        /// <summary>
        /// 控制自身承受的伤害
        /// </summary>
        public double hitRate = 1;
        
        /// <summary>
        /// 重置
        /// </summary>
        public void Reset(Creature creature)
        {
            // 有时间限制的话，停止定时器
            if (durationTimer != 0)
                TimerManager.Instance.DeleteTimer(durationTimer);

            // 周期Buff定时器
            if (periodTimer != 0)
                TimerManager.Instance.DeleteTimer(periodTimer);

            //移除动画
            if (cfgData.data.ani_id_ != 0)
                creature.StopAlongAnimation(cfgData.data.ani_id_);

            durationTimer = 0;
            periodTimer = 0;

            // After a reset the buff allows hurt again, and the hit rate goes back to 1.
            hurtEnable = true;
            hitRate = 1;
        }

        /// <summary>
        /// 保存附带属性变化量
        /// </summary>
        public void StoreValChange(EventCallType valEventFunc, int val)
        {
            // A zero amount is ignored so that it creates no entry; the double overload has no
            // such check.
            if (val == 0)
            {
                return;
            }

            int dblVal = 0;
            if (intValChanges.TryGetValue(valEventFunc, out dblVal))
            {
                intValChanges[valEventFunc] = dblVal + val;
            }
            else
            {
                intValChanges[valEventFunc] = val;
            }            
        }

        /// <summary>
        /// 保存附带属性变化量
        /// </summary>
        public void StoreValChange(EventCallType valEventFunc, double val)
        {            
            double dblVal = 0;
            if (dblValChanges.TryGetValue(valEventFunc, out dblVal))
            {
                dblValChanges[valEventFunc] = dblVal + val;
            }
            else
            {
                dblValChanges[valEventFunc] = val;
            }
        }

        /// <summary>
        /// 保存事参数的更改原始值
        /// </summary>
        public void StoreEventChange(EventCallType func, params object[] parameters)
        {
            // Parameters are kept as they were passed, and entries are replayed in the order they
            // were stored.
            EventRestoreInfo restoreInfo = new EventRestoreInfo();

            restoreInfo.func = func;
            restoreInfo.parameters = parameters;

            eventChanges.Add(restoreInfo);
        }


        /// <summary>
        /// 还原值
        /// </summary>        
        public void UndoValChange(EventParams runParams, int percent)
        {
            // At 100 percent, every stored amount is passed to its callback and all records are
            // dropped.
            if (percent == 100)
            {
                foreach (var changeKV in intValChanges)
                {
                    changeKV.Key(runParams, changeKV.Value);
                }
                intValChanges.Clear();

                foreach (var changeKV in dblValChanges)
                {
                    changeKV.Key(runParams, changeKV.Value);
                }
                dblValChanges.Clear();
            }
            else
            {
                intSwapChanges.Clear();
                foreach (var changeKV in intValChanges)
                {
                    // A partial undo passes the given percentage of each amount to the callback
                    // and keeps the rest. Example: 50 at 30 percent passes 15 and keeps 35.
                    // Integer division truncates, so 7 at 30 percent passes 2 and keeps 5.
                    int valCache = changeKV.Value * percent / 100;

                    intSwapChanges[changeKV.Key] = changeKV.Value - valCache;
                    changeKV.Key(runParams, valCache);
                }

                Map<EventCallType, int>  intChange = intValChanges;
                // The scratch map that now holds the remainders becomes this buff's map, and the
                // old map becomes the static scratch for the next partial undo on any buff.
                intValChanges = intSwapChanges;
                intSwapChanges = intChange;

                dblSwapChanges.Clear();
                foreach (var changeKV in dblValChanges)
                {
                    double valCache = changeKV.Value * percent / 100.0;

                    dblSwapChanges[changeKV.Key] = changeKV.Value - valCache;
                    changeKV.Key(runParams, valCache);
                }

                Map<EventCallType, double> dblChange = dblValChanges;
                dblValChanges = dblSwapChanges;
                dblSwapChanges = dblChange;                
            }            
        }

        /// <summary>
        /// 还原事件参数值
        /// </summary>        
        public void UndoEventChange(EventParams runParams)
        {
            // 还原原始值
            for (int i = 0; i < eventChanges.Count; ++i)
            {
                EventRestoreInfo changeInfo = eventChanges[i];
                // Each stored callback gets its saved parameters back. The list is then emptied,
                // so a second undo does nothing.
                changeInfo.func(runParams, changeInfo.parameters);
            }

            eventChanges.Clear();
        }        

        public void PlayEffect(Creature creature, EffectCfgDataHelper effectCfgData)
        {
            if (effectCfgData == null)
            {
                return;
            }

            // EffectHandler is passed as the callback, so the id of each played effect that is not
            // on the ground is recorded for ClearEffect.
            effectCfgData.Play(EffectHandler, creature);
        }

        /// <summary>
        /// 特效回调
        /// </summary>
        public void EffectHandler(EffectCfgDataHelper cfg, uint effectID)
        {
            // 标记是否需要移除特效
            if (!cfg.data.is_ground_)
            {
                effectNeedRemove.Add(effectID); 
            }
        }        

        /// <summary>
        /// 清除特效
        /// </summary>
        public void ClearEffect(Creature creature)
        {
            // 清除显示的特效
            for (int i = 0; i < effectNeedRemove.Count; ++i)
            {
                // Ground effects were never recorded, so they are not stopped here.
                creature.Effection.Stop(effectNeedRemove[i]);
            }

            effectNeedRemove.Clear();
        }
    }
}
