/*
 * Carries the context of one event between handlers: the two creatures, the positions and
 * direction, the effect and AI state, the hit modifiers and an optional result list. SaveEffect
 * records an outcome only when a result list is attached. Clone copies every field by reference,
 * so a clone shares that list.
 */
using GameData.DataDefs;
using GameObj.Interfaces;
using UnityEngine;

namespace GameObj.Configs
{
    
    public class EventParams
    {
        // 事件产生者
        public Creature self;
        // 事件接受者
        public Creature other;
        // 事件产生位置
        public Vector3 occurPos;
        // 事件目标位置
        public Vector3 targetPos;
        // 事件发生方向
        public Vector3 direction;
        // 回退接口
        public IEventUndoHandler undoHandler;
        // 攻击的特效
        public EffectCfgDataHelper hurtEffect;
        // 攻击特效的数量
        public int hurtEffectCount;
        public AiActionStatus aiActionStatus;
        // 事件结果
        public EventDataList eventResults;
        // 攻击概率修正
        public double HitRate = 1;
        // 攻击值修正
        public int HitValue;

        public bool hurtEnable = true;

        /// <summary>
        /// Clears only the reference fields. Positions, hurtEffectCount, HitRate, HitValue and
        /// hurtEnable keep their previous values, so a reused instance carries them over.
        /// </summary>
        public void Reset()
        {
            this.self = null;
            this.other = null;
            this.undoHandler = null;
            this.hurtEffect = null;
            this.aiActionStatus = null;
            this.eventResults = null;
        }

        /// <summary>
        /// Returns without recording anything when eventResults is null. Otherwise it appends an
        /// EventData holding a copy of the target's creature data, the event name and the raw
        /// parameter array.
        /// </summary>
        public void SaveEffect(Creature eventTarget, string eventName, params System.Object[] parameters)
        {
            if (eventResults == null) {
                return;
            }
            EventData eventData = new EventData();
            eventData.eventTarget.Clone(eventTarget.CreatureData);
            eventData.eventName = eventName;
            eventData.eventParams = parameters;
            eventResults.Add(eventData);
        }

        /// <summary>
        /// Shallow copy: for example, SaveEffect on either object appends to the same eventResults
        /// list.
        /// </summary>
        public void Clone(EventParams rval)
        {
            this.self = rval.self;
            this.other = rval.other;
            this.occurPos = rval.occurPos;
            this.targetPos = rval.targetPos;
            this.direction = rval.direction;
            this.undoHandler = rval.undoHandler;
            this.hurtEffect = rval.hurtEffect;
            this.hurtEffectCount = rval.hurtEffectCount;
            this.aiActionStatus = rval.aiActionStatus;
            this.eventResults = rval.eventResults;
            this.HitRate = rval.HitRate;
            this.HitValue = rval.HitValue;
            this.hurtEnable = rval.hurtEnable;
        }
    }
}
