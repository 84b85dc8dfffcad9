/*
 * Keeps the buffs on one creature, keyed by class id, and runs each through its configured stages:
 * attach, periodic tick, passive trigger, interrupt and detach. AddBuff either stacks layers onto
 * an existing entry or builds a new one. Timers from TimerManager then call back into
 * OnDurationOver and OnPeriod with the creature and the buff as parameters. Each stage handler
 * plays the stage's visual effect. When the creature needs sync, it also fills the shared
 * runParams, checks the stage conditions, runs the events with attribute changers swapped, resets
 * runParams and reports effectList to the listener.
 */
using CoreSystem.Assistant;
using CoreSystem.Basis;
using GameCommon.Timer;
using GameData.DataDefs;
using GameObj.Configs;
using GameObj.Interfaces;
using System;
using System.Collections.Generic;

namespace GameObj.Components
{
    public class BuffComponent
    {
        /// <summary>
        /// Held weakly, so this component does not keep the listener alive; the Listenner getter
        /// yields null once the reference is unset or its target collected.
        /// </summary>
        private WeakReference listenner;
        /// <summary>
        /// Scratch parameters shared by every stage handler; each handler fills them and calls
        /// Reset when done.
        /// </summary>
        private EventParams runParams = new EventParams();
        /// <summary>
        /// Active buffs by class id: at most one entry per id, with stacking tracked in
        /// layer_count_.
        /// </summary>
        Map<short, ClientBuffData> buffs = new Map<short, ClientBuffData>();

        /// <summary>
        /// Scratch list of keys to drop after a bulk pass. It is cleared at the start of each pass,
        /// and removal waits until the map's enumerator is finished.
        /// </summary>
        List<short> removedBuffs = new List<short>();
        /// <summary>
        /// Event results of the current stage. Each handler clears the list when it starts and
        /// hands it to the listener at its end, so a listener must read it before the next stage
        /// call.
        /// </summary>
        private EventDataList effectList = new EventDataList();

        public BuffComponent(IBuffComponentListenner listenner)
        {
            this.Listenner = listenner;
        }

        IBuffComponentListenner Listenner
        {
            get
            {
                return listenner == null ? null : (IBuffComponentListenner)listenner.Target;
            }
            set
            {
                if (value == null)
                {
                    listenner = null;
                    return;
                }
                listenner = new WeakReference(value);
            }
        }

        /// <summary>
        /// Returns null when no buff with that class id is present.
        /// </summary>
        public ClientBuffData GetBuff(short classID)
        {
            ClientBuffData data = null;
            buffs.TryGetValue(classID, out data);
            return data;
        }


        /// <summary>
        /// Every buff is detached with its whole stack and reset before the map is cleared.
        /// </summary>
        public void RemoveAll(Creature creature)
        {
            var it = buffs.GetEnumerator();
            while (it.MoveNext())
            {
                ClientBuffData buff = it.Current.Value;
                OnDetach(creature, buff, buff.layer_count_);
                buff.Reset(creature);
            }
            buffs.Clear();
        }

        /// <summary>
        /// Rebuilds one buff from a CreatureBuffInfo snapshot; a missing config or level makes it
        /// return before touching any existing entry. The remaining duration and period go to
        /// AddTimer as given, whereas AddBuff multiplies seconds by 1000.
        /// </summary>
        void CarryOnBuff(Creature creature, CreatureBuffInfo buffinfo)
        {
            BuffCfgDataHelper cfgData = BuffCfgHelper.Instance.Get(buffinfo.id_);
            if (cfgData == null)
                return;

            BuffLevelCfgDataHelper levelData = cfgData.GetLevelData(buffinfo.level_);
            if (levelData == null)
                return;

            ClientBuffData old = GetBuff(buffinfo.id_);
            if (old != null)
            {
                OnDetach(creature, old, old.layer_count_);
                old.Reset(creature);
            }
            ClientBuffData buff = new ClientBuffData();
            // Replaces any existing entry with the same id after detaching it and stopping its timers.
            buffs[buffinfo.id_] = buff;
            buff.class_id_ = buffinfo.id_;
            buff.adder_ = buffinfo.adder_info_;
            buff.cfgData = cfgData;
            buff.levelData = levelData;
            buff.layer_count_ = buffinfo.layer_count_;
            // A remaining time of zero or less starts no timer, so such a buff has no expiry, or
            // no tick for the period case.
            if (buffinfo.duration_left_time_ > 0)
            {
                buff.durationTimer = TimerManager.Instance.AddTimer(buffinfo.duration_left_time_, OnDurationOver, creature, buff);
            }
            if (buffinfo.period_left_time_ > 0)
            {
                buff.periodTimer = TimerManager.Instance.AddTimer(buffinfo.period_left_time_, OnPeriod, creature, buff);
            }
            // The attach effect is chosen by the restored layer count, and OnAttach runs the
            // attach events once per layer of the whole stack.
            buff.PlayEffect(creature, levelData.attachStage.GetEffect(buff.layer_count_));
            OnAttach(creature, buff, buffinfo.layer_count_);
        }

        // layerCount == -1   清空所有层数
        public void RemoveBuff(Creature creature, short classID, int layerCount)
        {
            // Passing -1 takes every layer. OnDetach runs before the count is lowered, so it sees
            // the old stack: with 5 layers and layerCount 2 it undoes 40% of value changes and 3
            // layers remain. The entry is reset and removed only when the count reaches zero or
            // below.
            ClientBuffData buff = GetBuff(classID);
            if (buff == null)
            {
                return;
            }
            if (layerCount == -1)
            {
                layerCount = buff.layer_count_;
            }
            OnDetach(creature, buff, layerCount);
            buff.layer_count_ -= layerCount;
            if (buff.layer_count_ <= 0)
            {
                buff.Reset(creature);
                buffs.Remove(classID);
            }
        }

        /// <summary>
        /// Removes each buff whose config type_ shares any bit with the buffType mask; e.g. type_
        /// 0b0101 against mask 0b0100 is removed.
        /// </summary>
        public void RemoveBuffByType(Creature creature, sbyte buffType)
        {
            removedBuffs.Clear();
            var it = buffs.GetEnumerator();
            while (it.MoveNext())
            {
                ClientBuffData buff = it.Current.Value;
                if ((buff.cfgData.data.type_ & buffType) == 0)
                {
                    continue;
                }
                OnDetach(creature, buff, buff.layer_count_);
                buff.Reset(creature);
                removedBuffs.Add(it.Current.Key);
            }
            for (int i = 0; i < removedBuffs.Count; ++i)
            {
                buffs.Remove(removedBuffs[i]);
            }
        }

        /// <summary>
        /// The complement of RemoveBuffByType: only buffs whose type_ shares no bit with buffType
        /// are removed, and matching ones stay.
        /// </summary>
        public void RemoveBuffExceptType(Creature creature, sbyte buffType)
        {
            removedBuffs.Clear();
            var it = buffs.GetEnumerator();
            while (it.MoveNext())
            {
                ClientBuffData buff = it.Current.Value;
                if ((buff.cfgData.data.type_ & buffType) != 0)
                {
                    continue;
                }
                OnDetach(creature, buff, buff.layer_count_);
                buff.Reset(creature);
                removedBuffs.Add(it.Current.Key);
            }
            for (int i = 0; i < removedBuffs.Count; ++i)
            {
                buffs.Remove(removedBuffs[i]);
            }
        }

        /// <summary>
        /// Same steps as RemoveAll: each buff is detached with its full stack and reset, then the
        /// map is cleared.
        /// </summary>
        public void RemoveAllBuff(Creature creature)
        {
            var it = buffs.GetEnumerator();
            while (it.MoveNext())
            {
                ClientBuffData buff = it.Current.Value;
                OnDetach(creature, buff, buff.layer_count_);
                buff.Reset(creature);
            }
            buffs.Clear();
        }
        
        /// <summary>
        /// Pools shared by all instances. BeginCausePassiveStage takes one set from them, or
        /// allocates when a pool is empty, and EndCausePassiveStage clears the set and returns it.
        /// A nested CausePassiveStage call therefore gets its own set.
        /// </summary>
        static Queue<SortedDictionary<short, ClientBuffData>> guestList = new Queue<SortedDictionary<short, ClientBuffData>>();
        static Queue<Map<int , ClientBuffData>> roundList = new Queue<Map<int , ClientBuffData>>();
        static Queue<List<ClientBuffData>> mustBuffList = new Queue<List<ClientBuffData>>();
        
        private void BeginCausePassiveStage(ref SortedDictionary<short, ClientBuffData> guest, ref Map<int, ClientBuffData> round, ref List<ClientBuffData> mustBuff)
        {
            if (guestList.Count > 0)
                guest = guestList.Dequeue();
            else
                guest = new SortedDictionary<short, ClientBuffData>();

            if (roundList.Count > 0)
                round = roundList.Dequeue();
            else
                round = new Map<int, ClientBuffData>();

            if (mustBuffList.Count > 0)
                mustBuff = mustBuffList.Dequeue();
            else
                mustBuff = new List<ClientBuffData>();
        }

        /// <summary>
        /// Containers are cleared before going back, so the next taker starts empty; each return
        /// path of CausePassiveStage ends here.
        /// </summary>
        private void EndCausePassiveStage(SortedDictionary<short, ClientBuffData> guest, Map<int, ClientBuffData> round, List<ClientBuffData> mustBuff)
        {
            round.Clear();
            guest.Clear();
            mustBuff.Clear();
            guestList.Enqueue(guest);
            roundList.Enqueue(round);
            mustBuffList.Enqueue(mustBuff);
        }

        /// <summary>
        /// Buffs still in cooldown, where ticks since last_passive_time are below cool_down_time_,
        /// are skipped. Two paths follow. Buffs without bit 1 in passive_type_ each roll their own
        /// chance, and all that pass fire. Buffs whose passive_type_ shares a bit with passiveType
        /// enter one weighted draw, from which at most one fires.
        /// </summary>
        public void CausePassiveStage(Creature creature, Creature other, int passiveType, int passiveGroup)
        {
            SortedDictionary<short, ClientBuffData> guest = null;
            Map<int, ClientBuffData> round = null;
            List<ClientBuffData> mustBuff = null;
            BeginCausePassiveStage(ref guest, ref round, ref mustBuff);

            var it = buffs.GetEnumerator();
            int totalPercent = 0;
            while (it.MoveNext())
            {
                ClientBuffData buff = it.Current.Value;
                ulong tick = TimerManager.Instance.GetTick();
                if (tick - buff.last_passive_time < (ulong)buff.cfgData.data.cool_down_time_)
                {
                    continue;
                }
                // Independent roll: the buff fires when GetRandom returns less than its percent_,
                // whatever the other buffs do.
                if ((buff.cfgData.data.passive_type_ & 1) == 0 && buff.levelData.data.percent_ != 0)
                {
                    int percent = creature.GetRandom();
                    if (percent < buff.levelData.data.percent_)
                    {
                        mustBuff.Add(buff);
                    }
                }
                // guest is sorted by class id, which fixes the order of the cumulative weights
                // below. A buff can enter both this list and mustBuff.
                if ((buff.cfgData.data.passive_type_ & passiveType) != 0 && buff.levelData.data.percent_ != 0)
                {
                    guest.Add(buff.class_id_, buff);
                }
            }

            var it2 = mustBuff.GetEnumerator();
            while (it2.MoveNext())
            {
                OnPassive(creature, other, it2.Current);
            }
            // Builds cumulative keys in ascending order: percents 30 (id 3) and 50 (id 7) give
            // round {30: id 3, 80: id 7}.
            var it3 = guest.GetEnumerator();
            while (it3.MoveNext())
            {
                totalPercent += it3.Current.Value.levelData.data.percent_;
                round.Add(totalPercent, it3.Current.Value);
            }

            if (totalPercent == 0)
            {
                EndCausePassiveStage(guest, round, mustBuff); return;
            }
            // With the weights above, r = 45 picks id 7, and r = 90 exceeds 80, so nothing fires.
            int r = creature.GetRandom();
            if (r > totalPercent)
            {
                EndCausePassiveStage(guest, round, mustBuff); return;
            }
            // The first entry whose cumulative key reaches r is chosen. If its group_type_ shares
            // a bit with passiveGroup it does not fire, and the loop still stops, so no other
            // candidate fires in its place.
            var it4 = round.GetEnumerator();
            while (it4.MoveNext())
            {
                if (it4.Current.Key >= r)
                {
                    if ((it4.Current.Value.cfgData.data.group_type_ & passiveGroup) == 0)
                        OnPassive(creature, other, it4.Current.Value);
                    break;
                }
            }
            EndCausePassiveStage(guest, round, mustBuff);
        }
        
        /// <summary>
        /// Ends each buff whose interrupt_type_ shares a bit with interruptType. The interrupt
        /// stage runs first, then the full-stack detach and Reset, and keys are removed after the
        /// pass.
        /// </summary>
        public void CauseInterrupt(Creature creature, int interruptType)
        {
            removedBuffs.Clear();
            var it1 = buffs.GetEnumerator();
            while (it1.MoveNext())
            {
                ClientBuffData buff = it1.Current.Value;
                if ((buff.cfgData.data.interrupt_type_ & interruptType) == 0)
                {
                    continue;
                }
                OnInterrupt(creature, buff);
                OnDetach(creature, buff, buff.layer_count_);
                buff.Reset(creature);
                removedBuffs.Add(it1.Current.Key);
                
            }
            for (int i = 0; i < removedBuffs.Count; ++i)
            {
                buffs.Remove(removedBuffs[i]);
            }
            
        }

        /// <summary>
        /// Passes -1 as duration, which the overload replaces with the level's configured duration.
        /// </summary>
        public bool AddBuff(Creature creature, short classID, int level, int layerCount, bool hurtEnable, double hitRate)
        {
            return AddBuff(creature, classID, level, layerCount, hurtEnable, hitRate, -1);
        }
        // duration 单位是秒
        public bool AddBuff(Creature creature, short classID, int level, int layerCount, bool hurtEnable, double hitRate, double duration)
        {
            // For an existing buff, layers are capped at max_layer_count_ and the duration timer
            // restarts; hurtEnable and adder stay as they were, and the period timer keeps
            // running.
            ClientBuffData buff = GetBuff(classID);
            if (buff == null)
            {
                return FirstAddBuff(creature, classID, level, layerCount, hurtEnable, hitRate, duration);
            }
            // A level change swaps the level data in place. If the new level does not exist,
            // the old level data is kept and the buff stays in the map.
            if (buff.levelData.data.level_ != level)
            {
                BuffLevelCfgDataHelper newLevelData = buff.cfgData.GetLevelData(level);
                if (newLevelData == null)
                {
                    return false;
                }
                buff.levelData = newLevelData;
            }
            // Example with max 5: at 4 layers, adding 3 gives 5 layers and actLayerCount 1; at 5
            // layers, adding 2 gives actLayerCount 0.
            int actLayerCount = 0;
            int afterLayerCount = buff.layer_count_ + layerCount;
            if (afterLayerCount <= buff.cfgData.data.max_layer_count_)
            {
                actLayerCount = layerCount;
                buff.layer_count_ = afterLayerCount;
            }
            else
            {
                actLayerCount = buff.cfgData.data.max_layer_count_ - buff.layer_count_;
                buff.layer_count_ = buff.cfgData.data.max_layer_count_;
            }
            if (buff.durationTimer != 0)
            {
                TimerManager.Instance.DeleteTimer(buff.durationTimer);
                buff.durationTimer = 0;
            }
            buff.hitRate = hitRate;
            // A negative duration means the level's configured duration. If that comes out as
            // zero, no timer starts, and because the old timer was deleted above, the buff then
            // has no expiry.
            if (duration < 0)
            {
                duration = buff.levelData.data.duration_;
            }
            if (duration > 0)
            {
                buff.durationTimer = TimerManager.Instance.AddTimer((double)duration * 1000, OnDurationOver, creature, buff);
            }
            // A refresh that added no layers only restarts the timer and updates hitRate,
            // returning true without replaying effects or attach events.
            if (actLayerCount <= 0)
            {
                return true;
            }
            // The effect is replaced by the one for the new stack size, and attach events run only
            // for the layers actually added.
            buff.ClearEffect(creature);
            buff.PlayEffect(creature, buff.levelData.attachStage.GetEffect(buff.layer_count_));
            OnAttach(creature, buff, actLayerCount);
            return true;
        }

        /// <summary>
        /// Builds a new entry from config and returns false, with nothing changed, when the class
        /// id or level is not configured. The adder is the creature's attribute changer at this
        /// moment.
        /// </summary>
        private bool FirstAddBuff(Creature creature, short classID, int level, int layerCount, bool hurtEnable, double hitRate, double duration)
        {
            //增加
            BuffCfgDataHelper cfgData = BuffCfgHelper.Instance.Get(classID);
            if (cfgData == null)
            {
                return false;
            }
            BuffLevelCfgDataHelper levelData = cfgData.GetLevelData(level);
            if (levelData == null)
            {
                return false;
            }

            // The entry is in the map before OnAttach runs, so attach handling can already find it
            // through GetBuff.
            ClientBuffData buff = new ClientBuffData();
            buffs[classID] = buff;
            buff.class_id_ = classID;
            buff.adder_ = creature.GetAttrChanger();
            buff.cfgData = cfgData;
            buff.levelData = levelData;
            buff.layer_count_ = layerCount;
            buff.hurtEnable = hurtEnable;
            buff.hitRate = hitRate;
            if (duration < 0)
            {
                duration = levelData.data.duration_;
            }
            if (duration > 0)
            {
                buff.durationTimer = TimerManager.Instance.AddTimer((double)duration * 1000, OnDurationOver, creature, buff);
            }
            // The period timer starts only for a positive period; OnPeriod then rearms itself on
            // each tick.
            if (levelData.data.period_ > 0)
            {
                buff.periodTimer = TimerManager.Instance.AddTimer((double)levelData.data.period_ * 1000, OnPeriod, creature, buff);
            }
            buff.PlayEffect(creature, levelData.attachStage.GetEffect(layerCount));
            OnAttach(creature, buff, layerCount);
            
            // The buff's animation plays only when one is configured and the creature is not in a
            // skill.
            if (cfgData.data.ani_id_ != 0 && !creature.IsPlayingSkill())
            {
                creature.PlayAlongAnimation(cfgData.data.ani_id_);
            }
            
            return true;
        }

        /// <summary>
        /// Timer callback; parameters hold the creature at index 0 and the buff at index 1, in the
        /// order given to AddTimer. The handle is zeroed because this timer has already fired, then
        /// the buff is reset and dropped from the map.
        /// </summary>
        private void OnDurationOver(object[] parameters)
        {
            Creature creature = (Creature)parameters[0];
            ClientBuffData buff = (ClientBuffData)parameters[1];
            OnDetach(creature, buff, buff.layer_count_);
            buff.durationTimer = 0;
            buff.Reset(creature);
            buffs.Remove(buff.class_id_);
        }

        private void OnPeriod(object[] parameters)
        {
            Creature creature = (Creature)parameters[0];
            ClientBuffData buff = (ClientBuffData)parameters[1];
            OnPeriod(creature, buff);
        }
        
        /// <summary>
        /// Rearms the period timer first, so ticking continues even when sync or conditions stop
        /// the events below.
        /// </summary>
        private void OnPeriod(Creature creature, ClientBuffData buff)
        {
            int level = buff.levelData.data.level_;
            short class_id = buff.class_id_;
            BuffLevelCfgData levelData = buff.levelData.data;
            buff.periodTimer = TimerManager.Instance.AddTimer(levelData.period_ * 1000, OnPeriod, creature, buff);
            
            BuffStageDataHelper periodStage = buff.levelData.periodStage;
            buff.PlayEffect(creature, periodStage.GetEffect(buff.layer_count_));

            // Creatures that do not need sync get only the visual effect.
            if (!creature.NeedSync())
            {
                return;
            }

            if (periodStage.events == null)
            {
                return;
            }

            runParams.self = creature;
            runParams.direction = creature.Direction;
            runParams.other = ((ISceneObjProvider)creature.CurrScene).GetCreature(buff.adder_);
            runParams.hurtEnable = buff.hurtEnable;
            runParams.HitRate = buff.hitRate;
            runParams.hurtEffect = buff.cfgData.hurtEffect;
            runParams.undoHandler = buff;
            effectList.Clear();
            runParams.eventResults = effectList;

            if (periodStage.conditions != null)
            {//检查条件
                if (!Convert.ToBoolean(periodStage.conditions.Execute(runParams)))
                {
                    runParams.Reset();
                    return;
                }
            }

            // One swap covers the whole loop: the creature acts with the adder's data, and the
            // other side with the creature's data. Both are restored in reverse order afterwards.
            // Events run once per current layer.
            BaseObjectInfo attacker = creature.SetAttrChanger(buff.adder_);
            BaseObjectInfo target = runParams.other != null ? runParams.other.SetAttrChanger(creature.CreatureData) : default(BaseObjectInfo);
            for (int i = 0; i < buff.layer_count_; i++)
            {
                periodStage.events.Execute(runParams);
            }
            if (runParams.other != null)
                runParams.other.SetAttrChanger(target);
            creature.SetAttrChanger(attacker);
            runParams.Reset();
            Listenner.OnBuffPeriod(class_id, level, buff.layer_count_, effectList);
        }

        /// <summary>
        /// Runs attach events attachLayerCount times rather than for the whole stack, so stacking 2
        /// layers onto 3 runs them twice. Here the swap wraps each single run, and the other
        /// creature's changer is not swapped.
        /// </summary>
        private void OnAttach(Creature creature, ClientBuffData buff, int attachLayerCount)
        {
            if (!creature.NeedSync())
            {
                return;
            }

            BuffLevelCfgDataHelper levelDataWrap = buff.levelData;
            BuffStageDataHelper attachStage = levelDataWrap.attachStage;
            if (attachStage.events == null)
            {
                return;
            }
            // execute
            runParams.self = creature;
            runParams.direction = creature.Direction;
            runParams.other = ((ISceneObjProvider)creature.CurrScene).GetCreature(buff.adder_);
            runParams.hurtEnable = buff.hurtEnable;
            runParams.HitRate = buff.hitRate;
            runParams.hurtEffect = buff.cfgData.hurtEffect;
            runParams.undoHandler = buff;
            effectList.Clear();
            runParams.eventResults = effectList;
            if (attachStage.conditions != null)
            {//检查条件
                if (!Convert.ToBoolean(attachStage.conditions.Execute(runParams)))
                {
                    runParams.Reset();
                    return;
                }
            }
            for (int i = 0; i < attachLayerCount; i++)
            {
                BaseObjectInfo attacker = creature.SetAttrChanger(buff.adder_);
                attachStage.events.Execute(runParams);
                creature.SetAttrChanger(attacker);
            }
            runParams.Reset();
            Listenner.OnBuffAttach(buff.adder_, buff.class_id_, 
                                   buff.levelData.data.level_, attachLayerCount, effectList);
        }

        /// <summary>
        /// layerCount is the number of layers leaving, while buff.layer_count_ still holds the
        /// stack before removal. The detach effect plays and then all effects are cleared, even for
        /// creatures that skip sync.
        /// </summary>
        private void OnDetach(Creature creature, ClientBuffData buff, int layerCount)
        {
            BuffStageDataHelper detachStage = buff.levelData.detachStage;
            buff.PlayEffect(creature, detachStage.GetEffect(buff.layer_count_));
            buff.ClearEffect(creature);
            
            if (!creature.NeedSync())
            {
                return;
            }
            runParams.self = creature;
            runParams.direction = creature.Direction;
            runParams.other = ((ISceneObjProvider)creature.CurrScene).GetCreature(buff.adder_);
            runParams.undoHandler = null;
            runParams.hurtEnable = buff.hurtEnable;
            runParams.HitRate = buff.hitRate;
            runParams.hurtEffect = buff.cfgData.hurtEffect;
            effectList.Clear();
            runParams.eventResults = effectList;
            
            // Share of value changes to undo, capped at 100: 2 of 5 layers gives 40, and 7 of 5
            // gives 100. Event-based changes are undone only when the whole stack leaves.
            int needPercent = layerCount * 100 / buff.layer_count_;
            if(needPercent > 100)
            {
                needPercent = 100;
            }
            buff.UndoValChange(runParams, needPercent);
            if (layerCount >= buff.layer_count_)
            {
                buff.UndoEventChange(runParams);
            }
            if (detachStage.events != null)
            {
                if (detachStage.conditions == null || Convert.ToBoolean(detachStage.conditions.Execute(runParams)))
                {
                    BaseObjectInfo attacker = creature.SetAttrChanger(buff.adder_);
                    BaseObjectInfo target = runParams.other != null ? runParams.other.SetAttrChanger(creature.CreatureData) : default(BaseObjectInfo);
                    //执行
                    for (int i = 0; i < buff.layer_count_; i++)
                    {
                        // Detach events run once per layer of the stack before removal, not per
                        // removed layer.
                        detachStage.events.Execute(runParams);
                    }
                    if (runParams.other != null)
                        runParams.other.SetAttrChanger(target);
                    creature.SetAttrChanger(attacker);
                }
            }
            runParams.Reset();
            Listenner.OnBuffDetach(buff.class_id_, buff.levelData.data.level_, buff.layer_count_, effectList);
        }

        /// <summary>
        /// Stamps last_passive_time first, so the cooldown starts even when sync, missing events or
        /// failed conditions stop the stage.
        /// </summary>
        private void OnPassive(Creature creature, Creature other, ClientBuffData buff)
        {
            ulong tick = TimerManager.Instance.GetTick();
            buff.last_passive_time = tick;

            BuffStageDataHelper passiveStage = buff.levelData.passiveStage;
            buff.PlayEffect(creature, passiveStage.GetEffect(buff.layer_count_));

            if (!creature.NeedSync())
            {
                return;
            }
            if (passiveStage.events == null)
            {
                return;
            }
            runParams.self = creature;
            runParams.direction = creature.Direction;
            // The other side is the triggering creature passed in, not the adder.
            runParams.other = other;
            runParams.hurtEnable = buff.hurtEnable;
            runParams.HitRate = buff.hitRate;
            runParams.hurtEffect = buff.cfgData.hurtEffect;
            runParams.undoHandler = buff;
            effectList.Clear();
            runParams.eventResults = effectList;
            if (passiveStage.conditions != null)
            {//检查条件
                if (!Convert.ToBoolean(passiveStage.conditions.Execute(runParams)))
                {
                    runParams.Reset();
                    return;
                }
            }
            BaseObjectInfo attacker = creature.SetAttrChanger(buff.adder_);
            BaseObjectInfo target = other.SetAttrChanger(creature.CreatureData);
            passiveStage.events.Execute(runParams);
            other.SetAttrChanger(target);
            creature.SetAttrChanger(attacker);
            runParams.Reset();

            // The listener hears only when events produced results, while the scene show call
            // follows each stage that got this far.
            if (effectList.Count > 0)
                Listenner.OnBuffPassiveStage(buff.class_id_, buff.levelData.data.level_, buff.layer_count_, effectList);
            creature.CurrScene.BuffOnPassiveShowCharacter(creature, other, buff);
        }

        /// <summary>
        /// Plays the interrupt effect. With sync, events run only if conditions pass, and the
        /// listener is notified either way.
        /// </summary>
        private void OnInterrupt(Creature creature, ClientBuffData buff)
        {
            BuffStageDataHelper interruptStage = buff.levelData.interruptStage;
            buff.PlayEffect(creature, interruptStage.GetEffect(buff.layer_count_));
            
            if (!creature.NeedSync())
            {
                return;
            }

            if (interruptStage.events != null)
            {
                runParams.self = creature;
                runParams.direction = creature.Direction;
                runParams.other = ((ISceneObjProvider)creature.CurrScene).GetCreature(buff.adder_);
                runParams.undoHandler = buff;
                runParams.hurtEnable = buff.hurtEnable;
                runParams.HitRate = buff.hitRate;
                runParams.hurtEffect = buff.cfgData.hurtEffect;
                effectList.Clear();
                runParams.eventResults = effectList;
                if (interruptStage.conditions == null || Convert.ToBoolean(interruptStage.conditions.Execute(runParams)))
                {
                    BaseObjectInfo attacker = creature.SetAttrChanger(buff.adder_);
                    BaseObjectInfo target = runParams.other != null ? runParams.other.SetAttrChanger(creature.CreatureData) : default(BaseObjectInfo);
                    interruptStage.events.Execute(runParams);
                    if (runParams.other != null)
                        runParams.other.SetAttrChanger(target);
                    creature.SetAttrChanger(attacker);
                }
                runParams.Reset();
            }
            Listenner.OnBuffInterrupt(buff.class_id_, buff.levelData.data.level_, buff.layer_count_, effectList);
        }

        /// <summary>
        /// Detaches and resets every buff, then drops the listener reference.
        /// </summary>
        internal void OnDestroy(Creature creature)
        {
            RemoveAll(creature);
            listenner = null;
        }
    }
}
