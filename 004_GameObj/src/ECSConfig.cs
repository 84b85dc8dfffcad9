/*
 * Defines loaders that read binary config tables into Thrift-generated config classes, plus helper
 * objects that turn raw ids into direct references once the data is loaded. Each loader exposes a
 * singleton that is created on first access. Load passes a path and the loader itself to
 * BinCfgManager, OnDataLoaded deserializes the bytes into the inherited fields through Read,
 * ToBytes writes them back out, and Prepare builds the derived lookups. For bullets, Prepare wraps
 * the effect library, sub-groups, die policies and per-level stages, links them by reference, and
 * clears each raw collection it has consumed. ChapterCfgHelper.Prepare writes scene names,
 * descriptions and icons into SceneCfgHelper's entries, so those entries must already exist for
 * the writes to take effect.
 */
using Thrift.Collections;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;
using GameData;
using System.Collections.Generic;
using UnityEngine;
namespace GameObj
{
    namespace Configs
    {
        public class BuffEffectCacheCfgHelper : BuffEffectCacheCfg, IBinCfgLoader
        {
            /// <summary>
            /// Created lazily by Instance, so the getter never returns null.
            /// </summary>
            private static BuffEffectCacheCfgHelper instance;
            public static BuffEffectCacheCfgHelper Instance
            {
                get
                {
                    if (instance == null)
                    {
                        instance = new BuffEffectCacheCfgHelper();
                    }
                    return instance;
                }
            }

            /// <summary>
            /// On a miss TryGetValue leaves cache at default(short), so an unknown effect name
            /// returns 0, the same as a stored 0.
            /// </summary>
            public short Get(string effectName)
            {
                short cache = 0;
                cache_data_.TryGetValue(effectName, out cache);
                return cache;
            }
            //数据加载
            public void Load()
            {
                BinCfgManager.Load("DataConfig/BuffEffectCacheCfg.bytes", this);
            }
            public void OnDataLoaded(byte[] bytes)
            {
                Read(BinCfgManager.GetProtocol(bytes));
            }
            public byte[] ToBytes()
            {
                // Serializes the inherited fields with the binary protocol into memory, the
                // reverse of the Read call in OnDataLoaded.
                TMemoryBuffer memoryStream = new TMemoryBuffer();
                TBinaryProtocol protocol = new TBinaryProtocol(memoryStream);
                Write(protocol);
                return memoryStream.GetBuffer();
            }

            //预处理
            public void Prepare()
            {
            }
        }
        //子弹阶段数据
        public class BulletStageDataHelper
        {
            /// <summary>
            /// Raw stage record. After Prepare its conditions and events strings are null, so read
            /// the parsed forms instead.
            /// </summary>
            public BulletStageData data;
            /// <summary>
            /// This field and the two effect fields are filled by BulletCfgDataHelper.Prepare
            /// through id lookups, and they stay null when an id has no entry.
            /// </summary>
            public DiePolicyCfgDataHelper diePolicy;
            public EffectCfgDataHelper hurtEffectData;
            public EffectCfgDataHelper effectData;
            public ExprBase conditions;

            public EventCall events;
            public BulletStageDataHelper(BulletStageData cfg)
            {
                data = cfg;
            }

            public void Prepare()
            {
                // Must run only once per instance: it nulls the source strings, so a second call
                // would pass null to both parsers.
                conditions = ConditionParser.Instance.Parse(data.conditions_str_);
                events = EventParser.Instance.Parse(data.events_str_);
                // Drops the source text once the parsed condition and event forms exist.
                data.conditions_str_ = null;
                data.events_str_ = null;
            }
        }
        //Standby阶段特有的数据
        public class BulletStandByStageDataHelper : BulletStageDataHelper
        {
            /// <summary>
            /// Filled from the level record's standby_period_effect_id_, not from the stage record,
            /// because only the standby stage has a periodic effect.
            /// </summary>
            public EffectCfgDataHelper periodEffectData;

            public BulletStandByStageDataHelper(BulletStageData cfg)
                : base(cfg) { }
        }


        //子弹等级数据
        public class BulletLevelCfgDataHelper
        {
            public BulletLevelCfgData data;
            /// <summary>
            /// The three stage fields are null until BulletCfgDataHelper.Prepare builds them from
            /// the level's flying_, standby_ and bomb_ records.
            /// </summary>
            public BulletStageDataHelper flying;
            public BulletStandByStageDataHelper standby;
            public BulletStageDataHelper bomb;

            public BulletLevelCfgDataHelper(BulletLevelCfgData cfg)
            {
                data = cfg;
            }
        }

        //子弹总配置
        public class BulletCfgDataHelper
        {
            public BulletCfgData data;
            /// <summary>
            /// Keyed by level number as in levels_data_, which is emptied once these wrappers
            /// exist.
            /// </summary>
            public Dictionary<int, BulletLevelCfgDataHelper> levelsData = new Dictionary<int, BulletLevelCfgDataHelper>();
            /// <summary>
            /// Wrapped effect library keyed by effect id. Stages, die events and sub-group items
            /// all point into it, so they share the same instances.
            /// </summary>
            public Dictionary<int, EffectCfgDataHelper> effectsLib = new Dictionary<int, EffectCfgDataHelper>();
            /// <summary>
            /// Keyed by sub-group id; an effect reaches its follow-up group through
            /// next_sub_group_id_.
            /// </summary>
            public Dictionary<int, EffectSubGroupHelper> effectSubGroups = new Dictionary<int, EffectSubGroupHelper>();
            /// <summary>
            /// Keyed by stage number: 1 flying, 2 standby, 3 bomb, as the level Prepare looks them
            /// up.
            /// </summary>
            public Dictionary<int, DiePolicyCfgDataHelper> stageDiePolicies = new Dictionary<int, DiePolicyCfgDataHelper>();

            public BulletCfgDataHelper(BulletCfgData cfg)
            {
                data = cfg;
            }

            /// <summary>
            /// Returns null for a level that has no entry.
            /// </summary>
            public BulletLevelCfgDataHelper GetLevelData(int level)
            {
                BulletLevelCfgDataHelper cfg = null;
                levelsData.TryGetValue(level, out cfg);
                return cfg;
            }

            /// <summary>
            /// Order matters. Effects come first because die events and stages resolve effect ids
            /// through effectsLib, and die policies come before levels because each stage reads
            /// stageDiePolicies. Each raw map is cleared after wrapping, so a second call finds
            /// nothing to build.
            /// </summary>
            public void Prepare()
            {
                PrepareEffects();
                foreach (KeyValuePair<int, DiePolicyCfgData> item in data.stage_die_policies_)
                {
                    DiePolicyCfgDataHelper itemHelper = new DiePolicyCfgDataHelper(item.Value);
                    Prepare(itemHelper);
                    // Keys come straight from the source map, so they are unique within one
                    // Prepare.
                    stageDiePolicies.Add(item.Key, itemHelper);
                }
                data.stage_die_policies_.Clear();

                foreach (KeyValuePair<int, BulletLevelCfgData> level in data.levels_data_)
                {
                    BulletLevelCfgDataHelper helper = new BulletLevelCfgDataHelper(level.Value);
                    Prepare(helper);
                    levelsData.Add(level.Key, helper);
                }
                data.levels_data_.Clear();
            }

            /// <summary>
            /// A missing id gives null, so any effect field set through this method may be null.
            /// </summary>
            private EffectCfgDataHelper GetEffect(int id)
            {
                EffectCfgDataHelper effect = null;
                effectsLib.TryGetValue(id, out effect);
                return effect;
            }

            private EffectSubGroupHelper GetEffectsSubGroup(int groupID)
            {
                EffectSubGroupHelper group = null;
                effectSubGroups.TryGetValue(groupID, out group);
                return group;
            }

            private DiePolicyCfgDataHelper GetDiePolicy(int stageNo)
            {
                DiePolicyCfgDataHelper policy = null;
                stageDiePolicies.TryGetValue(stageNo, out policy);
                return policy;
            }

            /// <summary>
            /// Wraps each rate event, resolves its effect before calling its Prepare, keeps the
            /// original order, then clears the raw list.
            /// </summary>
            private void Prepare(DiePolicyCfgDataHelper cfg)
            {
                for (int i = 0; i < cfg.data.rate_events_.Count; i++)
                {
                    DieEventInfo sourceCfg = cfg.data.rate_events_[i];
                    DieEventInfoHelper targetCfg = new DieEventInfoHelper(sourceCfg);
                    targetCfg.effect = GetEffect(targetCfg.data.effect_id_);
                    targetCfg.Prepare();

                    cfg.rateEvents.Add(targetCfg);
                }
                cfg.data.rate_events_.Clear();
            }

            /// <summary>
            /// Stage numbers are fixed here. For example, if stage_die_policies_ holds only keys 1
            /// and 3, standby.diePolicy ends up null, while flying and bomb each get a policy.
            /// </summary>
            private void Prepare(BulletLevelCfgDataHelper cfg)
            {
                //生成子弹各阶段数据
                cfg.flying = new BulletStageDataHelper(cfg.data.flying_);
                // The stage Prepare only parses conditions and events, so it does not depend on
                // the effect lookups that follow.
                cfg.flying.Prepare();
                cfg.flying.effectData = GetEffect(cfg.flying.data.stage_effect_id_);
                cfg.flying.hurtEffectData = GetEffect(cfg.flying.data.hurt_effect_id_);
                cfg.flying.diePolicy = GetDiePolicy(1);

                cfg.standby = new BulletStandByStageDataHelper(cfg.data.standby_);
                cfg.standby.Prepare();
                cfg.standby.effectData = GetEffect(cfg.standby.data.stage_effect_id_);
                cfg.standby.hurtEffectData = GetEffect(cfg.standby.data.hurt_effect_id_);
                // Reads from the level record, not from standby_, because the stage records carry
                // no period effect id.
                cfg.standby.periodEffectData = GetEffect(cfg.data.standby_period_effect_id_);
                cfg.standby.diePolicy = GetDiePolicy(2);

                cfg.bomb = new BulletStageDataHelper(cfg.data.bomb_);
                cfg.bomb.Prepare();
                cfg.bomb.effectData = GetEffect(cfg.bomb.data.stage_effect_id_);
                cfg.bomb.hurtEffectData = GetEffect(cfg.bomb.data.hurt_effect_id_);
                cfg.bomb.diePolicy = GetDiePolicy(3);
            }

            /// <summary>
            /// Runs in three passes. First it wraps every effect, then it builds sub-groups whose
            /// items point at the wrapped effects, and finally it links each effect to the group
            /// named by its next_sub_group_id_. That last pass needs both maps to be complete.
            /// </summary>
            private void PrepareEffects()
            {
                foreach (KeyValuePair<int, EffectCfgData> item in data.effects_lib_)
                {
                    EffectCfgDataHelper itemHelper = new EffectCfgDataHelper(item.Value);
                    effectsLib.Add(item.Key, itemHelper);
                }
                data.effects_lib_.Clear();

                foreach (KeyValuePair<int, EffectSubGroup> group in data.effect_sub_groups_)
                {
                    EffectSubGroupHelper groupHelper = new EffectSubGroupHelper(group.Value);
                    for (int i = 0; i < group.Value.items_.Count; i++)
                    {
                        EffectSubGroupItem effectInfo = group.Value.items_[i];
                        EffectSubGroupItemHelper effectInfoHelper = new EffectSubGroupItemHelper(effectInfo);
                        // An item whose effect id is not in the library keeps a null effect.
                        effectInfoHelper.effect = GetEffect(effectInfoHelper.data.effect_id_);
                        groupHelper.items.Add(effectInfoHelper);
                    }
                    effectSubGroups.Add(group.Key, groupHelper);
                }
                data.effect_sub_groups_.Clear();

                foreach (KeyValuePair<int, EffectCfgDataHelper> effect in effectsLib)
                {
                    // An id with no group gives null, which leaves the effect without a follow-up
                    // group.
                    effect.Value.subGroups = GetEffectsSubGroup(effect.Value.data.next_sub_group_id_);
                }
            }
        }
        public class BulletCfgHelper : BulletCfg, IBinCfgLoader
        {
            /// <summary>
            /// Keyed by bullet class id and filled by Prepare.
            /// </summary>
            public Dictionary<short, BulletCfgDataHelper> Datas = new Dictionary<short, BulletCfgDataHelper>();
            static BulletCfgHelper instance;
            public static BulletCfgHelper Instance
            {
                get
                {
                    if (instance == null)
                    {
                        instance = new BulletCfgHelper();
                    }
                    return instance;
                }
            }

            /// <summary>
            /// Returns null for an unknown class id.
            /// </summary>
            public BulletCfgDataHelper Get(short classID)
            {
                BulletCfgDataHelper bulletCfgData = null;
                Datas.TryGetValue(classID, out bulletCfgData);
                return bulletCfgData;
            }

            //数据加载
            public void Load()
            {
                BinCfgManager.Load("DataConfig/BulletCfg.bytes", this);
            }
            public void OnDataLoaded(byte[] bytes)
            {
                Read(BinCfgManager.GetProtocol(bytes));
            }
            public byte[] ToBytes()
            {
                TMemoryBuffer memoryStream = new TMemoryBuffer();
                TBinaryProtocol protocol = new TBinaryProtocol(memoryStream);
                Write(protocol);
                return memoryStream.GetBuffer();
            }

            //预处理
            public void Prepare()
            {
                // Unlike the per-bullet maps, bullets_data_ is not cleared. Datas.Add throws on a
                // repeated key, so Prepare must run once per loaded instance.
                foreach (KeyValuePair<short, BulletCfgData> item in bullets_data_)
                {
                    BulletCfgDataHelper cfg = new BulletCfgDataHelper(item.Value);
                    cfg.Prepare();
                    Datas.Add(item.Key, cfg);
                }
            }
        }
        public class BattleCfgDataHelper
        {
            /// <summary>
            /// Level 0 selects normal_level_, 1 selects elite_level_, and any other value returns
            /// null.
            /// </summary>
            public static List<SceneInfoCfgData> GetScenes(BattleCfgData cfg , byte Level)
            {
                if (Level == 0)
                {
                    return cfg.normal_level_;
                }
                if (Level == 1)
                {
                    return cfg.elite_level_;
                }
                return null;
            }
        }
        public class ChapterCfgDataHelper
        {
            /// <summary>
            /// Returns null when the chapter has no battle with this id.
            /// </summary>
            public static BattleCfgData GetMissions(ChapterCfgData cfg , sbyte id)
            {
                BattleCfgData data = null;
                cfg.battles_data_.TryGetValue(id, out data);
                return data;
            }
        }
        /// <summary>
        /// 章节配置帮助类 
        /// </summary>
        public class ChapterCfgHelper : ChapterCfg, IBinCfgLoader
        {
            /// <summary>
            /// Every battle across all chapters, in iteration order. An entry's position equals the
            /// battle_index that Prepare assigns to that battle's missions.
            /// </summary>
            public List<BattleCfgData> battleList = new List<BattleCfgData>();
            /// <summary>
            /// Keyed by scene id across normal, elite and hero missions. Dictionary.Add throws if
            /// one scene id appears in two of those places or twice in one list.
            /// </summary>
            public Dictionary<short, MissionBattleData> missiondataList = new Dictionary<short, MissionBattleData>();
            static ChapterCfgHelper instance;
            public static ChapterCfgHelper Instance
            {
                get
                {
                    if (instance == null)
                    {
                        instance = new ChapterCfgHelper();
                    }
                    return instance;
                }
            }
            /// <summary>
            /// Exposes the raw chapter map that Prepare iterates.
            /// </summary>
            public Map<sbyte, ChapterCfgData> ChaptersData
            {
                get { return chapters_data_; }
            }
            /// <summary>
            /// Returns null for an unknown chapter id.
            /// </summary>
            public ChapterCfgData Get(sbyte classID)
            {
                ChapterCfgData chapter = null;
                chapters_data_.TryGetValue(classID, out chapter);
                return chapter;
            }

            //数据加载
            public void Load()
            {
                BinCfgManager.Load("DataConfig/ChapterCfg.bytes", this);
            }
            public void OnDataLoaded(byte[] bytes)
            {
				Read(BinCfgManager.GetProtocol(bytes));
            }
            public byte[] ToBytes()
            {
                TMemoryBuffer memoryStream = new TMemoryBuffer();
                TBinaryProtocol protocol = new TBinaryProtocol(memoryStream);
                Write(protocol);
                return memoryStream.GetBuffer();
            }
            /// <summary>
            /// Types 1, 2 and 3 map to fixed sprite names; any other type gives an empty string.
            /// </summary>
            public string GetSceneIcon(sbyte type)
            {
                string str = "";
                if (type == 1)
                {
                    str = "UI_Panels_Images_71";
                }
                else if (type == 2)
                {
                    str = "UI_Panels_Images_72";
                }
                else if (type == 3)
                {
                    str = "UI_Panels_Images_73";
                }
                return str;
            }
            //预处理
            public void Prepare()
            {
                SceneCfgDataHelper cfg = null;
                SceneInfoCfgData levelCfg = null;
                short scene_id;
                // Counts battles across all chapters, not per chapter. For example, a first
                // chapter with two battles uses 0 and 1, and the next chapter starts at 2.
                int battle_index = 0;
                foreach (KeyValuePair<sbyte, ChapterCfgData> item in ChaptersData)
                {
                    ChapterCfgData data = item.Value;
                    scene_id = data.chapter_scene_id_;
                    // The chapter's own scene gets its name and description here, but its icon is
                    // left unchanged.
                    cfg = SceneCfgHelper.Instance.Get(scene_id);
                    if (cfg != null)
                    {
                        cfg.data.name_ = data.chapter_scene_name_;
                        cfg.data.desc_ = data.chapter_scene_desc_;
                    }

                    // battleList.Add and battle_index++ both run once per battle, which keeps
                    // indices and list positions aligned.
                    foreach (KeyValuePair<sbyte, BattleCfgData> battleData in data.battles_data_)
                    {
                        battleList.Add(battleData.Value);
                        for (int i = 0; i < battleData.Value.normal_level_.Count; i++)
                        {
                            levelCfg = battleData.Value.normal_level_[i];
                            scene_id = levelCfg.scene_id_;
                            cfg = SceneCfgHelper.Instance.Get(scene_id);
                            if (cfg != null)
                            {
                                cfg.data.name_ = levelCfg.scene_name_;
                                cfg.data.desc_ = levelCfg.scene_desc_;
                                cfg.data.icon_name_ = GetSceneIcon(levelCfg.scene_type_);
                            }
                            MissionBattleData normalGuankaData = new MissionBattleData();
                            // battle_no_ is the battle's key within its chapter, while
                            // battle_index is its global position.
                            normalGuankaData.battle_no_ = battleData.Key;
                            normalGuankaData.battle_index = battle_index;
                            normalGuankaData.types_ = BattleLevelTypes.Normal;
                            // A mission entry is added even when the scene has no SceneCfgHelper
                            // entry.
                            missiondataList.Add(scene_id, normalGuankaData);
                        }
                        for (int i = 0; i < battleData.Value.elite_level_.Count; i++)
                        {
                            levelCfg = battleData.Value.elite_level_[i];
                            scene_id = levelCfg.scene_id_;
                            cfg = SceneCfgHelper.Instance.Get(scene_id);
                            if (cfg != null)
                            {
                                cfg.data.name_ = levelCfg.scene_name_;
                                cfg.data.desc_ = levelCfg.scene_desc_;
                                cfg.data.icon_name_ = GetSceneIcon(levelCfg.scene_type_);
                            }
                            MissionBattleData eliteGuankaData = new MissionBattleData();
                            eliteGuankaData.battle_no_ = battleData.Key;
                            eliteGuankaData.battle_index = battle_index;
                            eliteGuankaData.types_ = BattleLevelTypes.Elite;
                            missiondataList.Add(scene_id, eliteGuankaData);
                        }
                        // Incremented outside both level loops, so a battle's normal and elite
                        // missions share one index.
                        battle_index++;
                    }
                }
                // Hero missions belong to no battle, so battle_no_ and battle_index are -1, and
                // the scene icon is cleared rather than derived from a type.
                foreach (KeyValuePair<short, HeroMissionInfo> item in hero_missions_)
                {
                    scene_id = item.Key;
                    cfg = SceneCfgHelper.Instance.Get(scene_id);
                    if (cfg != null)
                    {
                        cfg.data.name_ = item.Value.name_;
                        cfg.data.desc_ = item.Value.description_;
                        cfg.data.icon_name_ = string.Empty;
                    }
                    MissionBattleData heroGuanKaData = new MissionBattleData();
                    heroGuanKaData.battle_no_ = -1;
                    heroGuanKaData.battle_index = -1;
                    heroGuanKaData.types_ = BattleLevelTypes.Hero;
                    missiondataList.Add(item.Key, heroGuanKaData);
                }
            }
        }

        public class ColorCfgHelper : ColorCfg, IBinCfgLoader
        {
            static ColorCfgHelper instance;
            public static ColorCfgHelper Instance
            {
                get
                {
                    if (instance == null)
                    {
                        instance = new ColorCfgHelper();
                    }
                    return instance;
                }
            }
            /// <summary>
            /// Hex color strings keyed by the hash code of their names, not by the names. Any other
            /// string with the same hash code would return the same value.
            /// </summary>
            Map<int, string> Colorsdata = new Map<int, string>(0);

            //rgb 颜色索引
            public Color GetColor(string name)
            {
                // Missing names return new Color(), which is all zero including alpha. Found names
                // use Unity's three-argument constructor, which sets alpha to 1.
                ColorDataCfg cfg = null;
                if (rgbcolors_.TryGetValue(name, out cfg))
                {
                    Color cc = new Color((float)cfg.r_, (float)cfg.g_, (float)cfg.b_);
                    return cc;
                }
                return new Color();
            }

            //16进制颜色索引
            public string Get(string name)
            {
                // Hashes the name the same way Prepare hashed the keys. An unknown name falls back
                // to the white tag "[FFFFFF]".
                int HashFirst = name.GetHashCode();
                if (Colorsdata.ContainsKey(HashFirst))
                {
                    return Colorsdata[HashFirst];
                }
                return "[FFFFFF]";
            }
            public string GetQualityColor(short num)
            {
                // The key is the fixed prefix followed by the number, so num 3 looks up the prefix
                // plus "3". An unmatched key falls back to white.
                string name = "品质颜色" + num.ToString();
                int HashFirst = name.GetHashCode();
                if (Colorsdata.ContainsKey(HashFirst))
                {
                    return Colorsdata[HashFirst];
                }
                return "[FFFFFF]";
            }

            public string GetAvailabilityColor()
            {
                // A single fixed key with the same white fallback as Get.
                string name = "可用状态";
                int HashFirst = name.GetHashCode();
                if (Colorsdata.ContainsKey(HashFirst))
                {
                    return Colorsdata[HashFirst];
                }
                return "[FFFFFF]";
            }
            //数据加载
            public void Load()
            {
                BinCfgManager.Load("DataConfig/ColorCfg.bytes", this);
            }
            public void OnDataLoaded(byte[] bytes)
            {
				Read(BinCfgManager.GetProtocol(bytes));
            }
            public byte[] ToBytes()
            {
                TMemoryBuffer memoryStream = new TMemoryBuffer();
                TBinaryProtocol protocol = new TBinaryProtocol(memoryStream);
                Write(protocol);
                return memoryStream.GetBuffer();
            }
            //预处理
            public void Prepare()
            {
                // Walks colors_data_ with its Begin/Next cursor and stores each value under its
                // key's hash code, the form that the lookups above expect.
                colors_data_.Begin();
                while (colors_data_.Next())
                {
                    int HashFirst = colors_data_.Key.GetHashCode();
                    Colorsdata.Add(HashFirst, colors_data_.Value);
                }
            }
        }
        public class CommdoityPoolAttrCfgHelper : CommodityPoolAttrCfg, IBinCfgLoader
        {
            static CommdoityPoolAttrCfgHelper instance;
            public static CommdoityPoolAttrCfgHelper Instance
            {
                get
                {
                    if (instance == null)
                    {
                        instance = new CommdoityPoolAttrCfgHelper();
                    }
                    return instance;
                }
            }


            //数据加载
            public void Load()
            {
                BinCfgManager.Load("DataConfig/CommdityPoolAttr.bytes", this);
            }
            public void OnDataLoaded(byte[] bytes)
            {
                Read(BinCfgManager.GetProtocol(bytes));
            }
            public byte[] ToBytes()
            {
                TMemoryBuffer memoryStream = new TMemoryBuffer();
                TBinaryProtocol protocol = new TBinaryProtocol(memoryStream);
                Write(protocol);
                return memoryStream.GetBuffer();
            }

            //预处理
            public void Prepare()
            {

            }
        }
        public class CommodityCfgHelper : CommodityCfg, IBinCfgLoader
        {

            static CommodityCfgHelper instance;
            public static CommodityCfgHelper Instance
            {
                get
                {
                    if (instance == null)
                    {
                        instance = new CommodityCfgHelper();
                    }
                    return instance;
                }
            }

            /// <summary>
            /// Any exception from the lookup, including a missing key, is turned into null.
            /// </summary>
            public ShelfData Get(sbyte key_)
            {
                try
                {
                    return all_commodity_[key_];
                }
                catch
                {
                    return null;
                }
            }

            /// <summary>
            /// Linear scan of the shelf: the first commodity with a matching class_id_ wins, and a
            /// missing shelf or class gives null.
            /// </summary>
            public CommodityCfgData Get(sbyte shelfId, int classId)
            {
                var shelfData = Get(shelfId);
                if (shelfData == null)
                {
                    return null;
                }
                for (int i = 0; i < shelfData.commodity_list_.Count; i++)
                {
                    if (shelfData.commodity_list_[i].class_id_ == classId)
                    {
                        return shelfData.commodity_list_[i];
                    }
                }
                return null;
            }

            //数据加载
            public void Load()
            {
                BinCfgManager.Load("DataConfig/CommodityCfg.bytes", this);
            }
            public void OnDataLoaded(byte[] bytes)
            {
                Read(BinCfgManager.GetProtocol(bytes));
            }
            public byte[] ToBytes()
            {
                TMemoryBuffer memoryStream = new TMemoryBuffer();
                TBinaryProtocol protocol = new TBinaryProtocol(memoryStream);
                Write(protocol);
                return memoryStream.GetBuffer();
            }

            //预处理
            public void Prepare()
            {

            }
        }


        #region 表达式语句 Expr

        /// <summary>
        /// 表达式基类
        /// </summary>
        public class ExprBase
        {
            /// <summary>
            /// 组合指令计算返回结果
            /// </summary>
            public ConnectHandler connector = null;
            /// <summary>
            /// Next node in a chain. It is only consulted when connector is also set; if either is
            /// null, Execute returns this node's own result.
            /// </summary>
            public ExprBase next = null;

            public ExprBase() { }

            /// <summary>
            /// Subclasses supply the node's own value; the base node yields 0.0.
            /// </summary>
            protected virtual double CalcResult(EventParams runParams)
            {
                return 0.0;
            }

            /// <summary>
            /// 执行指令
            /// </summary>
            /// <param name="runParams">环境变量</param >
            public double Execute(EventParams runParams)
            {
                // The node's own value is computed first. When a connector and a next node are
                // both present, the connector receives that value, the next node and the same
                // params, and its return becomes the result. That leaves the connector to decide
                // whether, and how, the rest of the chain is evaluated.
                double result = CalcResult(runParams);
                if (next != null && connector != null)
                {
                    result = connector(result, next, runParams);
                }
                return result;
            }
        }
        #endregion
    }

}
