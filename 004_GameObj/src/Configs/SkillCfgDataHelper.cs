/*
 * Runtime wrappers for one skill config: an effect library, effect sub-groups, delayed effects,
 * per-stage die policies, and per-level stage data with parsed conditions and events.
 * SkillCfgDataHelper.Prepare turns each raw collection into helper objects linked by id, then
 * clears or nulls the raw parts, so the helpers hold the only copy. Effects are built first
 * because delayed effects, sub-group items, die-policy events and stages all resolve effect ids
 * through effectsLib. Die policies come before levels because each stage looks up its policy by
 * stage id. An id that matches nothing resolves to null.
 */
using CoreSystem;
using CoreSystem.Basis;
using GameData;
using System.Collections.Generic;

namespace GameObj.Configs
{
    public class SkillStageDataHelper
    {
        public SkillStageData data;
        public EffectCfgDataHelper hurtEffect;
        public DiePolicyCfgDataHelper diePolicy;
        public EffectCfgDataHelper effect;

        /// <summary>
        /// Parsed from the stage's condition and event strings during SkillCfgDataHelper.Prepare.
        /// The static pair is parsed from separate strings.
        /// </summary>
        public ExprBase conditions;
        public EventCall events;

        public ExprBase staticConditions;
        public EventCall staticEvents;

        public SkillStageDataHelper(SkillStageData cfg)
        {
            data = cfg;
        }
        
        /// <summary>
        /// Copies only the raw record into this helper's data. The parsed conditions and events and
        /// the linked effects and die policy on this helper are left as they were.
        /// </summary>
        public void Clone(SkillStageDataHelper src)
        {
            data.Clone(src.data);
        }

    }

    public class SkillLevelDataHelper
    {
        public SkillLevelData data;
        public Map<int, SkillStageDataHelper> stagesData = new Map<int, SkillStageDataHelper>();

        public SkillLevelDataHelper(SkillLevelData cfg)
        {
            data = cfg;
        }

        public SkillStageDataHelper GetStage(int stageID)
        {
            SkillStageDataHelper item = null;
            stagesData.TryGetValue(stageID, out item);
            return item;
        }

        /// <summary>
        /// Sets every stage key of src in this level to a new helper that copies the stage at the
        /// same key of src.
        /// </summary>
        public void Clone(SkillLevelDataHelper src)
        {
            data.Clone(src.data);
            // Existing keys that are not in src are kept. Each new stage helper carries only
            // copied raw data, with no parsed conditions, events or linked effects.
            var it = src.stagesData.GetEnumerator();
            while (it.MoveNext())
            {
                var childData = new SkillStageDataHelper(new SkillStageData());
                childData.Clone(it.Current.Value);
                stagesData[it.Current.Key] = childData;
            }
        }
    }

    public class DelayEffectHelper
    {
        public DelayEffect data;
        public EffectCfgDataHelper effect;

        public DelayEffectHelper(DelayEffect cfg)
        {
            data = cfg;
        }
    }

    public class SkillCfgDataHelper
    {
        public SkillCfgData data;
        public EffectCfgDataHelper effectData;
        public int callReferenceCount = 0;

        public Map<int, SkillLevelDataHelper> levelsData = new Map<int, SkillLevelDataHelper>();

        public Map<int, EffectCfgDataHelper> effectsLib = new Map<int, EffectCfgDataHelper>();

        public Map<int, EffectSubGroupHelper> effectSubGroups = new Map<int, EffectSubGroupHelper>();

        public List<DelayEffectHelper> delayEffects = new List<DelayEffectHelper>();

        public Map<int, DiePolicyCfgDataHelper> stageDiePolicies = new Map<int, DiePolicyCfgDataHelper>();

        public SkillCfgDataHelper(SkillCfgData cfg)
        {
            data = cfg;
        }

        private EffectCfgDataHelper GetEffect(int id)
        {
            EffectCfgDataHelper item = null;
            effectsLib.TryGetValue(id, out item);
            return item;
        }

        private EffectSubGroupHelper GetEffectsSubGroup(int groupID)
        {
            EffectSubGroupHelper item = null;
            effectSubGroups.TryGetValue(groupID, out item);
            return item;
        }

        private DiePolicyCfgDataHelper GetDiePolicy(int stage)
        {
            DiePolicyCfgDataHelper item = null;
            stageDiePolicies.TryGetValue(stage, out item);
            return item;
        }

        /// <summary>
        /// Four passes, in an order the later passes depend on. First the effect library is
        /// wrapped. Then delayed effects and sub-group items link to effects by id. Finally each
        /// effect links to its next sub-group.
        /// </summary>
        private void PrepareEffects()
        {
            {
                var it = data.effects_lib_.GetEnumerator();
                while (it.MoveNext())
                {
                    var effectHelper = new EffectCfgDataHelper(it.Current.Value);
                    effectsLib.Add(it.Current.Key, effectHelper);
                }
                // The raw map is cleared after wrapping. The helpers keep the value objects it
                // held.
                data.effects_lib_.Clear();
            }
            {
                for (var i = 0; i < data.delay_effects_.Count; ++i)
                {
                    DelayEffect src = data.delay_effects_[i];
                    DelayEffectHelper dest = new DelayEffectHelper(src);
                    dest.effect = GetEffect(src.effect_id_);
                    delayEffects.Add(dest);
                }
                data.delay_effects_.Clear();
            }
            {
                var it = data.effect_sub_groups_.GetEnumerator();
                while (it.MoveNext())
                {
                    var group = new EffectSubGroupHelper(it.Current.Value);
                    for (var infoIdx = 0; infoIdx < it.Current.Value.items_.Count; ++infoIdx)
                    {
                        EffectSubGroupItem srcItem = it.Current.Value.items_[infoIdx];
                        EffectSubGroupItemHelper destItem = new EffectSubGroupItemHelper(srcItem);
                        destItem.effect = GetEffect(destItem.data.effect_id_);
                        group.items.Add(destItem);
                    } // items
                    effectSubGroups.Add(it.Current.Key, group);
                } // groups
                data.effect_sub_groups_.Clear();
            }
            {
                // Runs only after every sub-group exists, because an effect's next_sub_group_id_
                // can name any group. An unknown id leaves subGroups null.
                var it = effectsLib.GetEnumerator();
                while (it.MoveNext())
                {
                    it.Current.Value.subGroups = GetEffectsSubGroup(it.Current.Value.data.next_sub_group_id_);
                }
            }
        }

        private void Prepare(SkillLevelDataHelper cfg)
        {
            var it = cfg.data.stages_data_.GetEnumerator();
            while(it.MoveNext())
            {
                var stageData = new SkillStageDataHelper(it.Current.Value);
                Prepare(stageData);
                cfg.stagesData.Add(it.Current.Key, stageData);
            }
        }

        /// <summary>
        /// Parses the stage's strings and nulls them, then links effects and the die policy by id.
        /// This depends on effectsLib and stageDiePolicies already being filled.
        /// </summary>
        private void Prepare(SkillStageDataHelper cfg)
        {
            cfg.conditions = ConditionParser.Instance.Parse(cfg.data.conditions_str_);
            cfg.staticConditions = ConditionParser.Instance.Parse(cfg.data.static_conditions_str_);
            cfg.data.conditions_str_ = null;
            cfg.data.static_conditions_str_ = null;

            cfg.events = EventParser.Instance.Parse(cfg.data.events_str_);
            cfg.staticEvents = EventParser.Instance.Parse(cfg.data.static_events_str_);
            cfg.data.events_str_ = null;
            cfg.data.static_events_str_ = null;

            cfg.effect = GetEffect(cfg.data.effect_id_);
            cfg.hurtEffect = GetEffect(cfg.data.hurt_effect_id_);
            // The die policy is found by the record's stage_id_, not by the key the stage is
            // stored under in its level.
            cfg.diePolicy = GetDiePolicy(cfg.data.stage_id_);
        }

        /// <summary>
        /// Wraps each rate event, links its effect, and runs the event's own Prepare before
        /// clearing the raw list.
        /// </summary>
        private void Prepare(DiePolicyCfgDataHelper cfg)
        {
            for(var i = 0; i < cfg.data.rate_events_.Count; ++i)
            {
                var src = cfg.data.rate_events_[i];
                var dest = new DieEventInfoHelper(src);
                dest.effect = GetEffect(dest.data.effect_id_);
                dest.Prepare();
                cfg.rateEvents.Add(dest);
            }
            cfg.data.rate_events_.Clear();
        }

        /// <summary>
        /// A missing level falls back to level 1, and the lookup logs only when level 1 is missing
        /// too. With levels {1,2}, GetLevelData(5) returns the level-1 helper silently.
        /// </summary>
        public SkillLevelDataHelper GetLevelData(int level)
        {
            SkillLevelDataHelper item = null;
            if (!levelsData.TryGetValue(level, out item)
                && !levelsData.TryGetValue(1, out item))
            {
                CoreSystem.Assistant.DebugHelper.Log("level id = " + level + "not found.");
            }
            return item;
        }

        /// <summary>
        /// Always returns true. A second call finds the raw collections empty and adds no new
        /// helpers.
        /// </summary>
        public bool Prepare()
        {
            
            PrepareEffects();
            {
                var it = data.stage_die_policies_.GetEnumerator();
                while (it.MoveNext())
                {
                    var cfg = new DiePolicyCfgDataHelper(it.Current.Value);
                    Prepare(cfg);
                    stageDiePolicies.Add(it.Current.Key, cfg);
                }
                data.stage_die_policies_.Clear();
            }
            {
                var it = data.levels_data_.GetEnumerator();
                while(it.MoveNext())
                {
                    var cfg = new SkillLevelDataHelper(it.Current.Value);
                    Prepare(cfg);
                    levelsData.Add(it.Current.Key, cfg);
                }
                data.levels_data_.Clear();
            }
            return true;
        }
    }
}
