/*
 * Converts raw buff config into runtime helpers. BuffCfgHelper wraps every buff record after load,
 * and each BuffCfgDataHelper builds its effect library and effect sub-groups, resolves the hurt
 * effect, then builds five stage helpers per level. Each stage parses its condition and event
 * strings and maps layers to effects from the same buff's library through a GetEffectHandler. Ids
 * that match nothing resolve to null rather than failing.
 */
using GameData;
using CoreSystem;
using CoreSystem.Basis;
using CoreSystem.Assistant;
using System.Collections.Concurrent;
using System;
using UnityEngine;
using Thrift.Protocol;

namespace GameObj.Configs
{
    public class BuffStageDataHelper
    {
        public BuffStageData data;
        public ExprBase conditions;
        public EventCall events;
        public Map<int, EffectCfgDataHelper> effectsData = new Map<int, EffectCfgDataHelper>();

        public BuffStageDataHelper(BuffStageData cfg)
        {
            data = cfg;
        }

        /// <summary>
        /// The parsed condition and event objects replace the strings, which are set to null. Each
        /// layer in effect_ids_ is mapped to whatever the handler returns, which can be null for an
        /// unknown effect id.
        /// </summary>
        public void Prepare(GetEffectHandler getEffectHandler)
        {
            conditions   = ConditionParser.Instance.Parse(data.conditions_str_);
            events       = EventParser.Instance.Parse(data.events_str_);
            data.conditions_str_ = null;
            data.events_str_     = null;

            var ie = data.effect_ids_.GetEnumerator();
            while( ie.MoveNext() )
            {
                effectsData.Add(ie.Current.Key, getEffectHandler(ie.Current.Value));
            }
        }

        /// <summary>
        /// Returns null when no effect is set for that layer.
        /// </summary>
        public EffectCfgDataHelper GetEffect(int layer)
        {
            EffectCfgDataHelper ret = null;
            effectsData.TryGetValue(layer, out ret);
            return ret;
        }
    }

    public class BuffLevelCfgDataHelper
    {
        public BuffLevelCfgData data;
        public BuffStageDataHelper attachStage;
        public BuffStageDataHelper periodStage;
        public BuffStageDataHelper passiveStage;
        public BuffStageDataHelper interruptStage;
        public BuffStageDataHelper detachStage;

        public BuffLevelCfgDataHelper(BuffLevelCfgData cfg)
        {
            data = cfg;
        }
    }

    public class BuffCfgDataHelper
    {
        public BuffCfgData data;
        public DiePolicyCfgDataHelper diePolicy;
       
        //等级数据
        public Map<int, BuffLevelCfgDataHelper> levelsData = new Map<int, BuffLevelCfgDataHelper>();

        //效果栈数据
        public Map<int, EffectCfgDataHelper> effectsLib = new Map<int, EffectCfgDataHelper>();
        //效果组
        public Map<int, EffectSubGroupHelper> effectSubGroups = new Map<int, EffectSubGroupHelper>();
        /// <summary>
        /// Resolved from hurt_effect_id_ in Prepare; null when that id is not in effectsLib.
        /// </summary>
        public EffectCfgDataHelper hurtEffect = null;
        //是否已经加载配置。
        private bool isPrepared = false;

        public BuffCfgDataHelper(BuffCfgData cfg)
        {
            data = cfg;
        }

        //得到某等级Buff配置信息，等级不存在，返回NULL
        public BuffLevelCfgDataHelper GetLevelData(int level)
        {
            BuffLevelCfgDataHelper ret = null;
            levelsData.TryGetValue(level, out ret);

            return ret;
        }

        /// <summary>
        /// Runs once per buff. PrepareEffects has to come first because the hurt effect and every
        /// stage look up their effects in effectsLib.
        /// </summary>
        public void Prepare()
        {
            if (isPrepared)
            {
                return;
            }
            isPrepared = true;

            PrepareEffects();
            hurtEffect = GetEffect(data.hurt_effect_id_);

            var ie = data.levels_data_;
            ie.Begin();
            while (ie.Next())
            {
                var cur = new BuffLevelCfgDataHelper(ie.Value);
                Prepare(cur);
                levelsData.Add(ie.Key, cur);
            }
            ie.Clear();
        }

        /// <summary>
        /// Builds the attach, period, passive, interrupt and detach stages in turn, each given
        /// GetEffect so its layers resolve against this buff's own effects.
        /// </summary>
        public void Prepare(BuffLevelCfgDataHelper cfg)
        {
            BuffStageDataHelper BSD = new BuffStageDataHelper(cfg.data.attach_stage_);
            BSD.Prepare(GetEffect);
            cfg.attachStage = BSD;

            BSD = new BuffStageDataHelper(cfg.data.period_stage_);
            BSD.Prepare(GetEffect);
            cfg.periodStage = BSD;

            BSD = new BuffStageDataHelper(cfg.data.passive_stage_);
            BSD.Prepare(GetEffect);
            cfg.passiveStage = BSD;

            BSD = new BuffStageDataHelper(cfg.data.interrupt_stage_);
            BSD.Prepare(GetEffect);
            cfg.interruptStage = BSD;

            BSD = new BuffStageDataHelper(cfg.data.detach_stage_);
            BSD.Prepare(GetEffect);
            cfg.detachStage = BSD;
        }

        /// <summary>
        /// Works in three passes in a fixed order: all effects first, then sub-groups whose items
        /// point at effects, then each effect's link to the sub-group named by next_sub_group_id_.
        /// The order is needed because effects and sub-groups refer to each other. The raw tables
        /// are cleared once copied.
        /// </summary>
        private void PrepareEffects()
        {
            var ie = data.effects_lib_.GetEnumerator();
            while (ie.MoveNext())
            {
                EffectCfgDataHelper cfg = new EffectCfgDataHelper(ie.Current.Value);
                effectsLib.Add(ie.Current.Key, cfg);
            }
            data.effects_lib_.Clear();

            var ie1 = data.effect_sub_groups_.GetEnumerator();
            while (ie1.MoveNext())
            {
                EffectSubGroupHelper esubhelper = new EffectSubGroupHelper(ie1.Current.Value);
                // Items keep the order of items_, and an item whose effect_id_ is unknown keeps a
                // null effect.
                for (int i = 0; i < ie1.Current.Value.items_.Count; i++)
                {
                    EffectSubGroupItem item = ie1.Current.Value.items_[i];
                    EffectSubGroupItemHelper esubitemhelper = new EffectSubGroupItemHelper(item);
                    esubitemhelper.effect = GetEffect(esubitemhelper.data.effect_id_);
                    esubhelper.items.Add(esubitemhelper);
                }
                effectSubGroups.Add(ie1.Current.Key, esubhelper);
            }
            data.effect_sub_groups_.Clear();

            var ie2 = effectsLib.GetEnumerator();
            while (ie2.MoveNext())
            {
                // An effect whose next_sub_group_id_ matches no sub-group gets null.
                ie2.Current.Value.subGroups = GetEffectsSubGroup(ie2.Current.Value.data.next_sub_group_id_);
            }
        }

        //得到Effects
        private EffectCfgDataHelper GetEffect(int id)
        {
            EffectCfgDataHelper value = null;
            effectsLib.TryGetValue(id, out value);

            return value;
        }

        //得到效果组
        private EffectSubGroupHelper GetEffectsSubGroup(int groupID)
        {
            EffectSubGroupHelper value = null;
            effectSubGroups.TryGetValue(groupID, out value);

            return value;
        }
    }

    public class BuffCfgHelper : BuffCfg, IBinCfgLoader
    {
        static BuffCfgHelper instance;

        /// <summary>
        /// Filled by Prepare after load; Get returns null for any id not in buffs_data_.
        /// </summary>
        private Map<Int16, BuffCfgDataHelper> Datas = new Map<Int16, BuffCfgDataHelper>();

        public BuffCfgHelper()
        {
            
        }

        public static BuffCfgHelper Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new BuffCfgHelper();
                }

                return instance;
            }
        }

        public BuffCfgDataHelper Get(Int16 buffID)
        {
            BuffCfgDataHelper ret = null;
            Datas.TryGetValue(buffID, out ret);
            return ret;
        }

        public void Load()
        {
            BinCfgManager.Load("DataConfig/BuffCfg.bytes", this);
        }

        public void OnDataLoaded(byte[] bytes)
        {
            Read(BinCfgManager.GetProtocol(bytes));
        }

        public byte[] ToBytes()
        {
            var buffer = new Thrift.Transport.TMemoryBuffer();
            var binaryProtocol = new Thrift.Protocol.TBinaryProtocol(buffer);
            Write(binaryProtocol);
            return buffer.GetBuffer();
        }

        /// <summary>
        /// Called by BinCfgManager right after OnDataLoaded; every buff is prepared here at once
        /// rather than on first use.
        /// </summary>
        public void Prepare()
        {
            var ie = buffs_data_;
            ie.Begin();
            while (ie.Next())
            {
                var cur = new BuffCfgDataHelper(ie.Value);
                cur.Prepare();
                Datas.Add(ie.Key, cur);
            }
        }

        /// <summary>
        /// Only the keys are used. Ids with no buff are skipped, and a buff that is already
        /// prepared returns at once from its own Prepare.
        /// </summary>
        public void Prepare(Map<Int16, int> buffIDs)
        {
            var ie = buffIDs.GetEnumerator();

            while (ie.MoveNext())
            {
                var kv = ie.Current;
                var buff = Get(kv.Key);
                if (buff == null)
                {
                    continue;
                }
                buff.Prepare();
            }
        }
    }
}
