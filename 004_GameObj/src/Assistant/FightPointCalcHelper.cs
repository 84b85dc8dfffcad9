/*
 * Computes servant attribute values, equipment values, upgrade costs, skill figures and fight
 * points from configuration tables. FightPointCalcData accumulates, per attribute type, a base
 * value, a flat change and a rate change in ten-thousandths, and yields (base + flat) * (10000 +
 * rate) / 10000. CalcFunctionHelper owns one such accumulator, calcData. DoGetServantTotalAttr
 * overwrites it for one servant from panel stats, equipment, talents, fate relations and grade,
 * and GetServantFightPoint turns it into a weighted score. CalcTotalAssistData reads calcData
 * right after each servant's score to build a caller-owned assist total, which GetPlayerFightPoint
 * passes back in so fielded servants gain a share of it.
 */
using System;
using System.Collections.Generic;
using CoreSystem.Assistant;
using CoreSystem.Basis;
using GameObj.Configs;

namespace GameObj.Assistant
{
    /// <summary>
    /// Accumulator keyed by attribute type; every mutator ignores types outside 0..25 and creates
    /// an empty entry the first time a type is touched.
    /// </summary>
    public class FightPointCalcData
    {
        /// <summary>
        /// One AttrChangeInfo per attribute type; entries are created on demand and are never
        /// removed by Reset, only zeroed.
        /// </summary>
        private Map<AttrTypes, AttrChangeInfo> attr_changes_ = new Map<AttrTypes, AttrChangeInfo>();

        public FightPointCalcData()
        {
        }

        /// <summary>
        /// Overwrites, rather than adds to, the base value, so a second call for the same type
        /// replaces the first.
        /// </summary>
        internal void SetBaseVal(AttrTypes attr_type, int val)
        {
            if ((int)attr_type < 0 || (int)attr_type > 25)
            {
                return;
            }
            AttrChangeInfo info = null;
            if (!attr_changes_.TryGetValue(attr_type, out info))
            {
                info = new AttrChangeInfo();
                attr_changes_[attr_type] = info;
            }
            info.base_val_ = val;
        }        
        
        /// <summary>
        /// Flat changes are summed, so duplicate sources stack: adding 50 twice gives val_change_
        /// 100.
        /// </summary>
        internal void AddValChange(AttrTypes attr_type, int val)
        {
            if ((int)attr_type < 0 || (int)attr_type > 25)
            {
                return;
            }
            AttrChangeInfo info = null;
            if (!attr_changes_.TryGetValue(attr_type, out info))
            {
                info = new AttrChangeInfo();
                attr_changes_[attr_type] = info;
            }
            info.val_change_ = (info.val_change_ + val);
        }

        /// <summary>
        /// Rate is in ten-thousandths (1500 means +15%) and stacks additively with earlier rates,
        /// not multiplicatively.
        /// </summary>
        internal void AddRateChange(AttrTypes attr_type, int rate)
        {
            if ((int)attr_type < 0 || (int)attr_type > 25)
            {
                return;
            }
            AttrChangeInfo info = null;
            if (!attr_changes_.TryGetValue(attr_type, out info))
            {
                info = new AttrChangeInfo();
                attr_changes_[attr_type] = info;
            }
            info.rate_change_ = (info.rate_change_ + rate);
        }

        /// <summary>
        /// Returns 0 for out-of-range types; for an unseen type it inserts an empty entry and so
        /// returns 0 as well.
        /// </summary>
        internal int GetResult(AttrTypes attr_type)
        {
            if ((int)attr_type < 0 || (int)attr_type > 25)
            {
                return 0;
            }
            AttrChangeInfo info = null;
            if (!attr_changes_.TryGetValue(attr_type, out info))
            {
                info = new AttrChangeInfo();
                attr_changes_[attr_type] = info;
            }
            // Worked example: base 1000, flat 200, rate 1500 gives 1200 * 11500 / 10000 = 1380.
            // The sum is widened to long before the multiply so the product does not overflow int,
            // and integer division truncates toward zero.
            int val = (int)((long)(info.base_val_ + info.val_change_) * (10000 + info.rate_change_) / 10000);
            return val;
        }

        /// <summary>
        /// Same formula as the typed overload but on a given entry, so it reads no state of this
        /// instance; AddToBaseVal uses it on another accumulator's entries.
        /// </summary>
        internal int GetResult(AttrChangeInfo info)
        {
            int val = (int)((long)(info.base_val_ + info.val_change_) * (10000 + info.rate_change_) / 10000);
            return val;
        }

        /// <summary>
        /// Replaces this accumulator's contents with per-entry copies of src, so later changes to
        /// either side do not affect the other through shared entries.
        /// </summary>
        internal void Clone(FightPointCalcData src)
        {
            attr_changes_.Clear();
            src.attr_changes_.Begin();
            while(src.attr_changes_.Next())
            {
                AttrChangeInfo info = new AttrChangeInfo();
                info.Clone(src.attr_changes_.Value);
                attr_changes_.Add(src.attr_changes_.Key, info);
            }
        }

        /// <summary>
        /// Zeros every field of every existing entry while keeping the keys, so types seen in
        /// earlier calculations stay present and yield 0.
        /// </summary>
        internal void Reset()
        {
            attr_changes_.Begin();
            while (attr_changes_.Next()) 
            {
                attr_changes_.Value.base_val_ = 0;
                attr_changes_.Value.val_change_ = 0;
                attr_changes_.Value.rate_change_ = 0;
            }
        }

        /// <summary>
        /// Folds each of calcData's final results into this accumulator's base value, leaving flat
        /// and rate untouched. Calling it once per servant sums their results, e.g. ATK results
        /// 1380 and 900 give base 2280.
        /// </summary>
        internal void AddToBaseVal(FightPointCalcData calcData)
        {
            var iter = calcData.attr_changes_.GetEnumerator();
            while (iter.MoveNext())
            {
                AttrChangeInfo info = null;
                int val = this.GetResult(iter.Current.Value);
                if (!attr_changes_.TryGetValue(iter.Current.Key, out info))
                {
                    info = new AttrChangeInfo();
                    attr_changes_[iter.Current.Key] = info;
                }
                info.base_val_ += val;
            }
        }
    }

    /// <summary>
    /// Formula helper with a lazily created shared instance; the public constructor also allows
    /// separate instances, each with its own calcData.
    /// </summary>
    public class CalcFunctionHelper
    {
        public enum EquipAttrType { DevelopLevel = ExtraAttr.EQUIP_STAR, QualityColor = ExtraAttr.QUALITY_COLOR }
        public enum EquipExAttr { EEA_IntensifyLevel = ExtraAttr.EQUIP_STRENGTHEN, EEA_Quality = ExtraAttr.QUALITY_COLOR }
        /// <summary>
        /// Created on the first read of Instance; not set anywhere else.
        /// </summary>
        static private CalcFunctionHelper instance;
        public CalcFunctionHelper()
        {
        }

        static public CalcFunctionHelper Instance 
        {
            get
            {
                if (instance == null)
                {
                    instance = new CalcFunctionHelper();
                }
                return instance;
            }
        }
        /// <summary>
        /// Highest single-servant fight point seen by the most recent GetPlayerFightPoint call;
        /// reset to 0 at the start of that call.
        /// </summary>
        public int MaxFightPoint = 0;

        /// <summary>
        /// Working accumulator overwritten by every DoGetServantTotalAttr call; GetAttrCalcResult
        /// and CalcTotalAssistData read whatever the latest servant left here.
        /// </summary>
        private FightPointCalcData calcData = new FightPointCalcData();

        // 融合消耗 -- 等价金钱
        public static long InheritanceCost(int CoreFabric, long TargetFabric)
        {
            // Quality factor is ((CoreFabric - 1000) / 200 + 1) squared, truncated to int:
            // CoreFabric 1400 gives 3 squared = 9, and 1000 gives 1.
            int quality1 = (int)Math.Pow((CoreFabric - 1000) / 200.0f + 1, 2);

            // Adding 0.5 before the long cast rounds non-negative products to the nearest whole
            // amount.
            return (long)(GlobalConstCfgHelper.Instance.fabric_value_rate_ * GlobalConstCfgHelper.Instance.money_value_rate_ * quality1 + 0.5);
        }

        // 融合面板值增幅
        public static int InheritanceFabric(double GualityDiscountRate, int CoreFabric,long TargetFabric)
        {
            // Example: rate 1.0, TargetFabric 50000, CoreFabric 1000 gives 1 * 50 / 25 / 1 * 1000
            // = 2000; CoreFabric 1200 makes the divisor (0.2 / 0.2 + 1) = 2, so the result halves
            // to 1000. The +0.5 rounds before truncation.
            int Fabric = (int)(GualityDiscountRate*(TargetFabric/1000.0f)/25/((CoreFabric/1000.0f-1)/0.2f + 1)*1000 + 0.5);
            return Fabric;

        }
        // 获取质资
        public static double TurnQuality(sbyte quality)
        {
            double mult = 0;
            // Maps a quality constant to its configured multiplier; any value not listed falls
            // back to the white multiplier instead of failing.
            switch (quality)
            {
                case GlobalDefine.QUALITY_WHITE:
                    mult = GlobalConstCfgHelper.Instance.white_quality;
                    break;
                case GlobalDefine.QUALITY_GREEN:
                    mult = GlobalConstCfgHelper.Instance.green_quality;
                    break;
                case GlobalDefine.QUALITY_BLUE:
                    mult = GlobalConstCfgHelper.Instance.blue_quality;
                    break;
                case GlobalDefine.QUALITY_PURPLE:
                    mult = GlobalConstCfgHelper.Instance.purple_quality;
                    break;
                case GlobalDefine.QUALITY_ORANGE:
                    mult = GlobalConstCfgHelper.Instance.orange_quality;
                    break;
                default:
                    mult = GlobalConstCfgHelper.Instance.white_quality;
                    break;
            }
            return mult;
        }

        // 副将培养消耗，训练值类型，副将培养增长，副将培养总等级
        public long TrainCostFun(AttrTypes type, short trainned_point, double train_growing_)
        {
            // Cost = growing * ratio * discount * money rate * (trained points + 1) squared,
            // rounded; ratio and discount come from the attribute-mark row of the chosen type.
            double money_value_rate_ = GlobalConstCfgHelper.Instance.money_value_rate_;
            double attr_value_ratio = 0; //转换比例
            double attr_value_discount = 0; //消耗折扣
            switch (type)
            {
                case AttrTypes.ATK:
                    attr_value_ratio = AttrMarkCfgHelper.Instance.attribute_mark_map[GlobalDefine.ATK].attr_value_ratio;
                    attr_value_discount = AttrMarkCfgHelper.Instance.attribute_mark_map[GlobalDefine.ATK].attr_value_discount;
                    break;
                case AttrTypes.DEF:
                    attr_value_ratio = AttrMarkCfgHelper.Instance.attribute_mark_map[GlobalDefine.DEF].attr_value_ratio;
                    attr_value_discount = AttrMarkCfgHelper.Instance.attribute_mark_map[GlobalDefine.DEF].attr_value_discount;
                    break;
                case AttrTypes.HP:
                    attr_value_ratio = AttrMarkCfgHelper.Instance.attribute_mark_map[GlobalDefine.HP].attr_value_ratio;
                    attr_value_discount = AttrMarkCfgHelper.Instance.attribute_mark_map[GlobalDefine.HP].attr_value_discount;
                    break;
                default:
                    // Only ATK, DEF and HP have a cost; any other type yields -1, which callers
                    // must treat as "no cost".
                    return -1;
            }
            // The squared term makes cost grow quadratically: trained point 2 multiplies the
            // per-point product by 9, point 3 by 16.
            long train_cost = (long)(train_growing_ * attr_value_ratio * attr_value_discount *
                money_value_rate_ * Math.Pow(trainned_point + 1, 2) + 0.5);

            return train_cost;
        }

        public int EquipAttrValue(int quality, int star, int strengthen, int class_id)
        {//装备基础属性
            int mult = 0;
            // Value = (quality multiplier + item add_quality_) * (attribute + star * star rate +
            // strengthen * strengthen rate), truncated. Example: 1.0 + 0.2, attribute 100, 2 stars
            // at 10, strengthen 3 at 5 gives 1.2 * 135 = 162.
            EquipCfgData data = EquipCfgHelper.Instance.Get(class_id);
            double quality1 = CalcFunctionHelper.TurnQuality((sbyte)quality);
            double quality2 = data.add_quality_;
            List<int> attrs = data.attrs_;
            List<double> rate = data.rate_attrs_strengthen_;
            List<double> star_rate = data.rate_attrs_starup_;
            // Uses the first positive entry among attrs_[0] and attrs_[1], else index 2, and reads
            // the star and strengthen rates at that same index, so all three lists need at least
            // that many entries.
            if (attrs[0] > 0)
            {
                mult = (int)((quality1 + quality2) * (attrs[0] + star * star_rate[0] + strengthen * rate[0]));
            }
            else if (attrs[1] > 0)
            {
                mult = (int)((quality1 + quality2) * (attrs[1] + star * star_rate[1] + strengthen * rate[1]));
            }
            else
            {
                mult = (int)((quality1 + quality2) * (attrs[2] + star * star_rate[2] + strengthen * rate[2]));
            }
            return mult;
        }

        public int EquipBaseAttr(short quality, int class_id, sbyte type)
        {
            int mult = 0;
            EquipCfgData data = EquipCfgHelper.Instance.Get(class_id);
            double quality1 = CalcFunctionHelper.TurnQuality((sbyte)quality);
            double quality2 = data.add_quality_;
            List<int> attrs = data.attrs_;
            // type is used directly as an index into attrs_, so it must be a valid position in
            // that list.
            mult = (int)((quality1 + quality2) * (attrs[type]));
            return mult;
        }

        public double EquipLevelUpAttr(short quality, int class_id, sbyte type)
        {
            double mult = 0;
            EquipCfgData data = EquipCfgHelper.Instance.Get(class_id);
            double quality1 = CalcFunctionHelper.TurnQuality((sbyte)quality);
            double quality2 = data.add_quality_;
            // Returns only the combined quality multiplier (TurnQuality plus the item's
            // add_quality_).
            mult = quality1 + quality2;
            return mult;
        }

        public double EquipStrengthenUpAttr(short quality, int class_id, sbyte type)
        {
            double mult = 0;
            EquipCfgData data = EquipCfgHelper.Instance.Get(class_id);
            double quality1 = CalcFunctionHelper.TurnQuality((sbyte)quality);
            double quality2 = data.add_quality_;
            List<double> rate = data.rate_attrs_strengthen_;
            // Per-strengthen-level gain: combined quality multiplier times the strengthen rate at
            // index type.
            mult = (quality1 + quality2) * (rate[type]);
            return mult;
        }
        /// <summary>
        /// 获取指定装备特定属性值
        /// </summary>
        /// <param name="attr_type"></param>
        /// <param name="item"></param>
        /// <returns></returns>
        public int GetEquipAttr(sbyte attr_type, ItemDataBase item)
        {
            if (item == null)
            {
                return 0;
            }
            // Returns the first entry with the matching type; later duplicates are not added, and
            // a null item or no match gives 0.
            for (int i = 0; i < item.attrs_.Count; i++)
            {
                ItemAttrChangeInfo changeInfo = item.attrs_[i];
                if (changeInfo.attr_type_ == attr_type)
                {
                    return changeInfo.val_;
                }
            }
            return 0;
        }

        /// <summary>
        /// 获取指定装备特定扩展属性值
        /// </summary>
        /// <param name="attr_type"></param>
        /// <param name="item"></param>
        /// <returns></returns>
        public short GetEquipExAttr(sbyte attr_type, ItemDataBase item)
        {
            if (item == null)
            {
                return 0;
            }
            // Same first-match lookup as GetEquipAttr but over extra_attrs_, returning their short
            // values.
            for (int i = 0; i < item.extra_attrs_.Count; i++)
            {
                ItemExtraAttrChangeInfo changeInfo = item.extra_attrs_[i];
                if (changeInfo.attr_type_ == attr_type)
                {
                    return changeInfo.val_;
                }
            }
            return 0;
        }
        /// <summary>
        /// 计算装备战力
        /// </summary>
        /// <param name="equip"></param>
        /// <returns></returns>
        public int GetEquipFightPoint(ItemDataBase equip)
        {
            int fightPoint = 0;
            if (equip.attrs_ != null)
            {
                // Only the first attribute with a non-zero value counts; its value times that
                // type's attribute-mark ratio, truncated, is the whole fight point, and later
                // attributes are ignored.
                for (int i = 0; i < equip.attrs_.Count; i++)
                {  //找到第一个属性
                    if (equip.attrs_[i].val_ != 0)
                    {
                        AttributeMarkData atrsMarkData = AttrMarkCfgHelper.instance.Get(equip.attrs_[i].attr_type_);
                        fightPoint = (int)(equip.attrs_[i].val_ * atrsMarkData.attr_value_ratio);
                        break;
                    }
                }
            }
            return fightPoint;
        }


     
        /// <summary>
        /// 获取星数最大上限
        /// </summary>
        /// <param name="quality"></param>
        /// <returns></returns>
        public int GetMaxStar(short quality)
        {
            int maxStar = 0;
            // Only blue and purple equipment qualities have a star cap; any other quality yields
            // 0.
            if (quality == (int)GlobalDefine.EQUIP_QUALITY_BLUE)
            { 
                maxStar = GlobalConstCfgHelper.Instance.upstar_limit_blue;
            }
            else if (quality == (int)GlobalDefine.EQUIP_QUALITY_PURPLE)
            {
                maxStar = GlobalConstCfgHelper.Instance.upstar_limit_purple;
            }
            return maxStar;
        }

        /// <summary>
        /// 计算成长系数
        /// </summary>
        private double CalcGrowingRate(double role_growing_base_ratio, double player_growing_coefficient, double growing_ratio_uplimit)
        {
            // Rate = (1 / b) * (b + (c / u) * (1 - b)). It is 1 when c is 0 and 1 / b when c
            // reaches u; e.g. b 0.5, c 50, u 100 gives 2 * 0.75 = 1.5.
            double growing_rate = (1d / role_growing_base_ratio) * (role_growing_base_ratio +
                (player_growing_coefficient / growing_ratio_uplimit) * (1 - role_growing_base_ratio));
            return growing_rate;
        }

        /// <summary>
        /// 副将属性计算
        /// 攻击力，HP【HP有可能超32767】
        /// </summary>
        private int CalcPlayerAttrVal32(double growing_rate, double base_val, short train_count,
            double job_growing, short level)
        {
            // Training adds train_count * job_growing without the growing rate, while level growth
            // is scaled by it: base 100, rate 1.5, job 10, level 3, train 2 gives 150 + 30 + 20 =
            // 200.
            double train_growing = train_count * job_growing;
            double servant_val = base_val * growing_rate + job_growing * growing_rate * (level - 1) + train_growing;
            return (int)(servant_val);
        }

        /// <summary>
        /// 副将属性计算
        /// 防御力   short
        /// </summary>
        private short CalcPlayerAttrVal16(double growing_rate, double base_val, short train_count,
            double job_growing, short level)
        {
            // Narrows the 32-bit result to short, so it suits only values that fit in 16 bits.
            return (short)CalcPlayerAttrVal32(growing_rate, base_val, train_count, job_growing, level);
        }


        /// <summary>
        /// 副将属性属性计算... 计算所有装备属性
        /// </summary>
        private void CalcEquipAttr(Map<sbyte, ItemDataBase> equips, sbyte type, ref int change, ref int rate)
        {
            // Sums the flat values of every matching attribute across all equipment into change,
            // so two items with ATK +30 add 60; rate is passed through unchanged.
            equips.Begin();
            while (equips.Next())
            {
                for (int i = 0; i < equips.Value.attrs_.Count; i++)
                {
                    ItemAttrChangeInfo changeInfo = equips.Value.attrs_[i];
                    if (changeInfo.attr_type_ == type)
                    {
                        change = change + changeInfo.val_;
                    }
                }
            }
        }



        /// <summary>
        /// 副将属性属性计算... 计算天赋影响的属性值rate
        /// </summary>
        private void CalcTalentAttr(LearnedTalentData talents, sbyte type, ref int change, ref int rate)
        {
            // Adds talent rates only; change is left untouched.
            Map<sbyte, ItemDataBase> map = talents.learned_talents_;
            map.Begin();
            while (map.Next())
            {
                TalentCfgData talentData = TalentCfgHelper.Instance.Get(map.Value.class_id_);
                if (talentData.attr_type_ == type)
                {
                    // Talent level plus the extra level stored under the same key in
                    // learned_talents_pos_ selects the rate row; a level with no row adds 0.
                    short level = TalentCfgHelper.Instance.GetLevel(map.Value);
                    short abs_rate = 0;
                    level += talents.learned_talents_pos_[map.Key].extra_level_; //额外提升继承时的天赋等级
                    talentData.attr_rate_.TryGetValue((sbyte)level, out abs_rate);
                    rate = rate + abs_rate;
                }
            }
        }


        /// <summary>
        ///  获取某类型的培养等级
        /// </summary>
        /// <param name="servant"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public short GetTrainPoint(ServantItemData servant, sbyte type)
        {
            short point = 0;
            // Returns 0 when the servant has no training recorded for the type.
            servant.training_point_.TryGetValue(type, out point);
            return point;
        }

        /// <summary>
        ///  计算副将攻击属性
        /// </summary>
        public int CalcAtkAttr(ServantItemData data, int extra_value, int extra_rate)
        {
            ServantAttrCfg atk_service_cfg = ServantCfgHelper.Instance.GetAttrCfg(data.class_id_);
            // Fabric is stored in thousandths, so 1200 gives a 1.2 multiplier, which is added to
            // grade times the configured grade rate.
            double fate_num = (data.fabric_ / 1000.0F);
            double quality_num = data.grade_ * ServantCfgHelper.Instance.servant_misc_cfg_.servant_grade_rate_;
            // 1） 基本值 = 基础值 * ( 1 + 德性系数 + 星级系数 ) + 成长值 * ( 1 + 德性系数 + 星级系数 ) * ( 等级 - 1 ) + 培养成长值 * 培养等级 + 进阶附加值
            int base_value = (int)(atk_service_cfg.base_atk_ * (fate_num + quality_num) +
                                   atk_service_cfg.growing_atk_ * (fate_num + quality_num) * (data.level_ - 1) +
                                   atk_service_cfg.train_growing_atk_ * GetTrainPoint(data, GlobalDefine.ATK) +
                                   atk_service_cfg.gradation_atk_ * data.gradation_);
            // Caller-supplied flat and rate bonuses seed the sums before equipment and talent
            // contributions are added to them.
            int value_sum = 0 + extra_value;
            int rate_sum = 0 + extra_rate;
            //复数装备加成攻击属性。  装备配置表，
            CalcEquipAttr(data.equips_, GlobalDefine.ATK, ref value_sum, ref rate_sum);

            // 2) 附加值 = 装备加成 + 天赋加成
            CalcTalentAttr(data.talents_, GlobalDefine.ATK, ref value_sum, ref rate_sum);

            // 3) 最终值 = ( 基本值 + 附加值 ) * ( 1 + 装备加成系数 + Buff加成系数 )。
            int final_value = (int)(((long)base_value + value_sum) * (10000 + rate_sum) / 10000);
            // Final = (base + flat) * (10000 + rate) / 10000 in long: base 1000, flat 200 and rate
            // 500 give 1260.
            return final_value;
        }

        /// <summary>
        ///  计算副将HP属性
        /// </summary>
        public int CalcHpAttr(ServantItemData data, int extra_value, int extra_rate)
        {//基础属性
            ServantAttrCfg hp_service_cfg = ServantCfgHelper.Instance.GetAttrCfg(data.class_id_);
            double fate_num = (data.fabric_ / 1000.0F);
            double mojia_quality_num = data.grade_ * ServantCfgHelper.Instance.servant_misc_cfg_.servant_grade_rate_;
            // The HP-only grade bonus is converted to ten-thousandths and truncated to short:
            // grade 3 with rate 0.05 gives 0.15 * 10000 = 1500, i.e. +15%.
            short quality_num = (short)((data.grade_ * ServantCfgHelper.Instance.servant_misc_cfg_.servant_grade_hp_rate_) * 10000);//转化为万分比

            // 1）基本值 = 基础值 * (1 + 德性系数 + 装备加成系数 ) + 成长值 * ( 1 + 德性系数 + 装备加成系数 ) * ( 等级 - 1 ) + 培养成长值 * 培养等级 + 进阶附加值  
            int base_value =
                (int)(hp_service_cfg.base_hp_ * (fate_num + mojia_quality_num) + hp_service_cfg.growing_hp_ * (fate_num + mojia_quality_num) * (data.level_ - 1) +
                                         hp_service_cfg.train_growing_hp_ * GetTrainPoint(data, GlobalDefine.HP) + hp_service_cfg.gradation_hp_ * data.gradation_);
            int value_sum = 0 + extra_value;
            int rate_sum = 0 + extra_rate; // 最后计算时还需要加1

            //所有装备加成HP属性
            CalcEquipAttr(data.equips_, GlobalDefine.HP, ref value_sum, ref rate_sum);

            // 2) 附加值 = 装备加成 + 天赋加成
            // 装备的HP【1、装备增加量2、装备增加比率】
            CalcTalentAttr(data.talents_, GlobalDefine.HP, ref value_sum, ref rate_sum);

            //附加值EX是以万分比的形式存储的，（1234代表12.34％）
            rate_sum = rate_sum + ((int)quality_num);

            //最终值
            int final_value = (int)(((long)base_value + value_sum) * (10000 + rate_sum) / 10000);
            // Same final formula as CalcAtkAttr, with the grade HP rate included in the rate.
            return final_value;
        }

        /// <summary>
        ///  计算副将DEF属性
        /// </summary>
        public int CalcDefAttr(ServantItemData data, int extra_value, int extra_rate)
        {
            // 1）基本值 = 基础值 * ( 1 + 德性系数 + 装备加成系数 ) + 成长值 * ( 1 + 德性系数 + 装备加成系数 ) * ( 等级 - 1 ) + 培养成长值 * 培养等级 + 进阶附加值  
            // 2）附加值 = 装备加成 + 天赋加成 
            // 3）最终值 = ( 基本值 + 附加值 ) * ( 1 + 装备加成系数 + 额外加成系数 )。
            ServantAttrCfg def_service_cfg = ServantCfgHelper.Instance.GetAttrCfg(data.class_id_);
            double fate_num = (data.fabric_ / 1000.0F);
            double quality_num = data.grade_ * ServantCfgHelper.Instance.servant_misc_cfg_.servant_grade_rate_;
            // 1）基本值 = 基础值 * ( 1 + 德性系数 + 星级系数 ) + 成长值 * ( 1 + 德性系数 + 星级系数 ) * ( 等级 - 1 ) + 培养成长值 * 培养等级 + 进阶附加值
            int base_value = (int)(def_service_cfg.base_def_ * (fate_num + quality_num) +
                                   def_service_cfg.growing_def_ * (fate_num + quality_num) * (data.level_ - 1) +
                                   def_service_cfg.train_growing_def_ * GetTrainPoint(data, GlobalDefine.DEF) +
                                   def_service_cfg.gradation_def_ * data.gradation_);
            // Same seeding and accumulation order as the ATK and HP versions, using DEF entries.
            int value_sum = 0 + extra_value;
            int rate_sum = 0 + extra_rate;
            //所有装备
            CalcEquipAttr(data.equips_, GlobalDefine.DEF, ref value_sum, ref rate_sum);
            // 2) 附加值 = 装备加成 + 天赋加成
            CalcTalentAttr(data.talents_, GlobalDefine.DEF, ref value_sum, ref rate_sum);
            // 3) 最终值 = ( 基本值 + 附加值 ) * ( 1 + 装备加成系数 + Buff加成系数 )。
            int final_value = (int)(((long)base_value + value_sum) * (10000 + rate_sum) / 10000);
            return final_value;
        }

        /// <summary>
        ///  计算副将攻击属性【融合】
        /// </summary>
        public int CalcAtkAttrInherit(ServantItemData data, int extra_value, int extra_rate)
        {
            ServantAttrCfg atk_service_cfg = ServantCfgHelper.Instance.GetAttrCfg(data.class_id_);
            double fate_num = (data.fabric_ / 1000.0F);
            double quality_num = data.grade_ * ServantCfgHelper.Instance.servant_misc_cfg_.servant_grade_rate_;
            // 1）基本值 = 基础值 * ( 1 + 德性系数 + 星级系数 ) + 成长值 * ( 1 + 德性系数 + 星级系数 ) * ( 等级 - 1 ) + 培养成长值 * 培养等级 + 进阶附加值
            int base_value = (int)(atk_service_cfg.base_atk_ * (fate_num + quality_num) +
                                   atk_service_cfg.growing_atk_ * (fate_num + quality_num) * (data.level_ - 1) +
                                   atk_service_cfg.train_growing_atk_ * GetTrainPoint(data, GlobalDefine.ATK) +
                                   atk_service_cfg.gradation_atk_ * data.gradation_);
            // The inheritance variant uses the same base formula as CalcAtkAttr but applies only
            // the caller's extras, with no equipment or talent contributions.
            int value_sum = 0 + extra_value;
            int rate_sum = 0 + extra_rate;
            // 3) 最终值 = ( 基本值 + 附加值 ) * ( 1 + 装备加成系数 + Buff加成系数 )。
            int final_value = (int)(((long)base_value + value_sum) * (10000 + rate_sum) / 10000);
            return final_value;
        }

        /// <summary>
        ///  计算副将HP属性【融合】
        /// </summary>
        public int CalcHpAttrInherit(ServantItemData data, int extra_value, int extra_rate)
        {
            ServantAttrCfg hp_service_cfg = ServantCfgHelper.Instance.GetAttrCfg(data.class_id_);
            double fate_num = (data.fabric_ / 1000.0F);
            double mojia_quality_num = data.grade_ * ServantCfgHelper.Instance.servant_misc_cfg_.servant_grade_rate_;
            int base_value =
                (int)(hp_service_cfg.base_hp_ * (fate_num + mojia_quality_num) + hp_service_cfg.growing_hp_ * (fate_num + mojia_quality_num) * (data.level_ - 1) +
                                         hp_service_cfg.train_growing_hp_ * GetTrainPoint(data, GlobalDefine.HP) + hp_service_cfg.gradation_hp_ * data.gradation_);
            int value_sum = 0 + extra_value;
            int rate_sum = 0 + extra_rate; // 最后计算时还需要加1

            // Unlike CalcHpAttr, no equipment, talent or grade HP rate is applied here; only the
            // caller's extras adjust the base.
            int final_value = (int)(((long)base_value + value_sum) * (10000 + rate_sum) / 10000);
            return final_value;
        }

        /// <summary>
        ///  计算副将DEF属性【融合】
        /// </summary>
        public int CalcDefAttrInherit(ServantItemData data, int extra_value, int extra_rate)
        {
            // 1）基本值 = 基础值 * ( 1 + 德性系数 + 装备加成系数 ) + 成长值 * ( 1 + 德性系数 + 装备加成系数 ) * ( 等级 - 1 ) + 培养成长值 * 培养等级 + 进阶附加值  
            // 2）附加值 = 装备加成 + 天赋加成 
            // 3）最终值 = ( 基本值 + 附加值 ) * ( 1 + 装备加成系数 + 额外加成系数 )。
            ServantAttrCfg def_service_cfg = ServantCfgHelper.Instance.GetAttrCfg(data.class_id_);
            double fate_num = (data.fabric_ / 1000.0F);
            double quality_num = data.grade_ * ServantCfgHelper.Instance.servant_misc_cfg_.servant_grade_rate_;
            // 1）基本值 = 基础值 * ( 1 + 德性系数 + 星级系数 ) + 成长值 * ( 1 + 德性系数 + 星级系数 ) * ( 等级 - 1 ) + 培养成长值 * 培养等级 + 进阶附加值
            int base_value = (int)(def_service_cfg.base_def_ * (fate_num + quality_num) +
                                   def_service_cfg.growing_def_ * (fate_num + quality_num) * (data.level_ - 1) +
                                   def_service_cfg.train_growing_def_ * GetTrainPoint(data, GlobalDefine.DEF) +
                                   def_service_cfg.gradation_def_ * data.gradation_);
            int value_sum = 0 + extra_value;
            int rate_sum = 0 + extra_rate;
            // 3) 最终值 = ( 基本值 + 附加值 ) * ( 1 + 装备加成系数 + Buff加成系数 )。
            int final_value = (int)(((long)base_value + value_sum) * (10000 + rate_sum) / 10000);
            return final_value;
        }

        /// <summary>
        /// 计算副将总属性
        /// </summary>
        public void CalcTotalAssistData(List<ServantItemData> servantItems, FightPointCalcData calcTotalAssistData)
        {
            // The total is zeroed first, so it reflects only the servants in this list.
            calcTotalAssistData.Reset();
            for (int i = 0; i < servantItems.Count; i++)
            {
                ServantItemData servantItem = servantItems[i];
                // Only non-null servants in assist status contribute to the total.
                if (servantItem == null || servantItem.status_ != (sbyte)ServantStatus.SERVANT_STATUS_ASSIST) //不是 处于助阵状态的 跳过
                {
                    continue;
                }
                // Passes null for the assist total; DoGetServantTotalAttr reads that argument only
                // for servants in rune status. The call is made for its effect of refilling
                // calcData, which the next line reads.
                GetServantFightPoint(servantItem, null);
                // Must directly follow the previous call, because calcData holds only the most
                // recent servant's totals.
                calcTotalAssistData.AddToBaseVal(calcData);
            }
        }

        /// <summary>
        /// 玩家总战力
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public int GetPlayerFightPoint(FullPlayerInfo info, FightPointCalcData calcTotalAssistData)
        {
            // Expects calcTotalAssistData already filled by CalcTotalAssistData so that fielded
            // servants receive the assist share.
            int fightPoint = 0;
            ServantBagData servantBag = info.servant_bag_data_;
            Map<sbyte, ServantRune> servantRunes = servantBag.fight_servant_guid_;
            MaxFightPoint = 0;
            servantRunes.Begin();
            while (servantRunes.Next()) //计算当前出战副将的战力
            {
                // Fielded entries whose guid is not in the bag are skipped without error.
                ServantItemData servantItem = GetServantItemFromServantBag(servantBag, servantRunes.Value.guid_);
                if (servantItem != null)
                {
                    // Each call overwrites calcData, so after the loop it holds the last fielded
                    // servant's totals.
                    int singleFightPoint = GetServantFightPoint(servantItem, calcTotalAssistData);
                    fightPoint += singleFightPoint;
                    if (singleFightPoint > MaxFightPoint)
                        MaxFightPoint = singleFightPoint;
                }
            }
            return fightPoint;
        }

        /// <summary>
        /// 由副将背包找到拥有guid的副将数据
        /// </summary>
        /// <param name="bag"></param>
        /// <param name="guid"></param>
        /// <returns></returns>
        private ServantItemData GetServantItemFromServantBag(ServantBagData bag, long guid)
        {
            // Linear scan returning the first servant with the guid, or null when none matches.
            for (int i = 0; i < bag.items_.Count; i++)
            {
                ServantItemData item = bag.items_[i];
                if (item.guid_ == guid)
                {
                    return item;
                }
            }
            return null;
        }
        /// <summary>
        /// 获取计算好的副将属性
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public int GetAttrCalcResult(AttrTypes type)
        {
            // Reads the attributes left by the latest DoGetServantTotalAttr; an attribute never
            // set yields 0.
            return calcData.GetResult(type);
        }

        /// <summary>
        /// 重置计算
        /// </summary>
        public void ResetCalcData()
        {
            calcData.Reset();
        }
        /// <summary>
        /// 计算获得副将总属性
        /// </summary>
        /// <param name="item"></param>        
        public void DoGetServantTotalAttr(ServantItemData item, FightPointCalcData calcTotalAssistData)
        {
            // Clearing first keeps the previous servant's values out; attributes seen earlier
            // remain present but zeroed.
            calcData.Reset();
            // Panel stats become the base; everything added afterwards goes into flat or rate
            // changes.
            calcData.SetBaseVal(AttrTypes.ATK, item.atk_);  //设置计算值为副将面板属性
            calcData.SetBaseVal(AttrTypes.DEF, item.def_);
            calcData.SetBaseVal(AttrTypes.HP, item.hp_);

            // Equipment, talents and active fate relations each add flat and/or rate changes;
            // because all are additive, their order does not change the result.
            CountFightPointCalcData(item.equips_);
            CountFightPointCalcDataTalnet(item.talents_);
            CountFightPointCalcData(item.fate_relation_);
            // HP要乘以额外加成
            ServantMiscData servantMiscData = ServantCfgHelper.Instance.servant_misc_cfg_;
            // Same grade-to-ten-thousandths conversion as CalcHpAttr, e.g. grade 2 and rate 0.05
            // give 1000 (+10%).
            short rateChange = (short)(item.grade_ * servantMiscData.servant_grade_hp_rate_ * 10000);
            calcData.AddRateChange(AttrTypes.HP, rateChange);
            if (item.gradation_ > 0)
            {
                // Gradation N reads the inheritance table row N - 1, then the entry for the
                // servant's quality; both lookups must exist for any gradation above 0.
                Map<sbyte, ServantInheritanceData> servantInheritance = ServantCfgHelper.Instance.servant_inheritance_.servant_inheritance_[(sbyte)(item.gradation_ - 1)];
                ServantInheritanceData data = servantInheritance[item.quality_];
                calcData.AddRateChange(AttrTypes.HP, data.hp_rate_);
            }

            // Only fielded (rune-status) servants receive the assist share, so the assist total
            // may be null for any other status.
            if (item.status_ == (sbyte)ServantStatus.SERVANT_STATUS_RUNE) // 上阵副将 需要加成助阵相关
            {
                double assist_attr_rate = servantMiscData.assist_attr_rate_;
                // The share is the assist total's final result times the configured rate,
                // truncated to short: ATK total 5000 at rate 0.1 adds 500 flat.
                calcData.AddValChange(AttrTypes.ATK, (short)(calcTotalAssistData.GetResult(AttrTypes.ATK) * assist_attr_rate));
                calcData.AddValChange(AttrTypes.DEF, (short)(calcTotalAssistData.GetResult(AttrTypes.DEF) * assist_attr_rate));
                calcData.AddValChange(AttrTypes.HP, (short)(calcTotalAssistData.GetResult(AttrTypes.HP) * assist_attr_rate));
            }
        }

        /// <summary>
        /// 得到技能的战力百分比
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        private double GetServantFightPointSkillRate(ServantItemData item)
        {
            // Only skills gained by growth, inheritance mixing or inheritance add to the rate; any
            // other learn type is skipped.
            Map<int, LearnedSkill>.Enumerator iter = item.learned_skills_.GetEnumerator();
            double skilRate = 0;
            while (iter.MoveNext())
            {
                if (iter.Current.Value.op_type_ != LearnSkillOpType.LEARNED_SKILL_OP_TYPE_GROW_UP
                    && iter.Current.Value.op_type_ != LearnSkillOpType.LEARNED_SKILL_OP_TYPE_INHERIT_MIX
                    && iter.Current.Value.op_type_ != LearnSkillOpType.LEARNED_SKILL_OP_TYPE_INHERIT)
                { //不是培养，融合，继承的话就跳过
                    continue;
                }
                SkillLearnCfgData skillLearnCfgData = SkillLearnCfgHelper.Instance.Get(iter.Current.Key);
                // Per skill: (level / limit * (level-up rate - 1) + 1) * (1 + 0.1 * gradation) *
                // weight. The first factor runs from 1 at level 0 to the level-up rate at the
                // limit: level 5 of 10 with rate 2 gives 1.5.
                skilRate += (iter.Current.Value.skill_level_ / (double)skillLearnCfgData.level_up_limit_ * (GlobalConstCfgHelper.Instance.level_up_skill_rate_ - 1) + 1)
                    * (1 + 0.1f * skillLearnCfgData.gradation_) * skillLearnCfgData.skill_weight_;
            }
            double gotSkillRate = 0;
            // Grade 0 adds no grade skill rate; any other grade must exist in the grade level-up
            // table.
            if (item.grade_ > 0)
            {

                ServantGradeLevelUpData gradeLevelUpData = ServantCfgHelper.Instance.servant_grade_level_up_.datas_[item.grade_];
                gotSkillRate = gradeLevelUpData.skill_rate_;
            }
            // Subtracting 1 before scaling by atk_def_rate_ turns the sum into a bonus: a sum of
            // exactly 1 yields 0.
            skilRate = (skilRate + gotSkillRate - 1) * GlobalConstCfgHelper.Instance.atk_def_rate_;
            return skilRate;
        }

        /// <summary>
        /// 计算副将战力
        /// </summary>
        /// <param name="item"></param>        
        public int GetServantFightPoint(ServantItemData item, FightPointCalcData calcTotalAssistData)
        {
            // Refills calcData for this servant first, so everything below reads this servant's
            // totals.
            DoGetServantTotalAttr(item, calcTotalAssistData);
            #region 计算技能战力
            //出战时副将技能增加的战力百分比
            double skilRate = GetServantFightPointSkillRate(item);
            #endregion
            #region 算出战力
            double value = 0;
            //计算显示的战力值
            int atk = calcData.GetResult(AttrTypes.ATK);
            int def = calcData.GetResult(AttrTypes.DEF);
            int hp = calcData.GetResult(AttrTypes.HP);

            //计算属性转换
            AttrMarkCfgHelper attrMark = AttrMarkCfgHelper.Instance;
            AttributeMarkData data = attrMark.Get(GlobalDefine.ATK);
            // An attribute with no mark configuration adds nothing instead of failing.
            if (data != null)
            {
                // The skill rate scales only the ATK term; DEF and HP use their plain ratios.
                value += atk * data.attr_value_ratio * (1 + skilRate);
            }
            data = attrMark.Get(GlobalDefine.DEF);
            if (data != null)
            {
                value += def * data.attr_value_ratio;
            }
            data = attrMark.Get(GlobalDefine.HP);
            if (data != null)
            {
                value += hp * data.attr_value_ratio;
            }
            #endregion
            // The weighted sum is truncated, not rounded, to int.
            return (int)value;
        }


        /// <summary>
        /// 统计数据
        /// </summary>
        /// <param name="items"></param>
        private void CountFightPointCalcData(Map<sbyte, ItemDataBase> items)
        {//计算战力时需要的值
            // Every listed item counts: each attrs_ entry adds flat and each rate_attrs_ entry
            // adds rate, with types outside 0..25 dropped by FightPointCalcData.
            Map<sbyte, ItemDataBase>.Enumerator iter = items.GetEnumerator();
            while (iter.MoveNext())
            {
                ItemDataBase itemDataBase = iter.Current.Value;
                for (int i = 0; i < itemDataBase.attrs_.Count; i++)
                {
                    ItemAttrChangeInfo itemAttrChangeInfo = itemDataBase.attrs_[i];
                    calcData.AddValChange((AttrTypes)itemAttrChangeInfo.attr_type_, itemAttrChangeInfo.val_);
                }
                for (int i = 0; i < itemDataBase.rate_attrs_.Count; i++)
                {
                    ItemExtraAttrChangeInfo extra = itemDataBase.rate_attrs_[i];
                    calcData.AddRateChange((AttrTypes)extra.attr_type_, extra.val_);
                }
            }
        }
        /// <summary>
        /// 统计天赋
        /// </summary>
        /// <param name="talents"></param>
        private void CountFightPointCalcDataTalnet(LearnedTalentData talents)
        {
            // Talents add rates only; ones with no configuration, attribute type -1, or no rate
            // row for the looked-up level are skipped.
            Map<sbyte, ItemDataBase> items = talents.learned_talents_;
            TalentCfgHelper instance = TalentCfgHelper.Instance;
            Map<sbyte, ItemDataBase>.Enumerator iter = items.GetEnumerator();
            while (iter.MoveNext())
            {
                ItemDataBase itemDataBase = iter.Current.Value;
                TalentCfgData data = instance.Get(itemDataBase.class_id_);
                if (data == null)
                {
                    continue;
                }
                if (data.attr_type_ == -1)
                {
                    continue;
                }
                short level = instance.GetLevel(itemDataBase);
                // The rate table is keyed by GetLevel plus 1, so a talent at level 0 reads row 1.
                level += 1;
                short rate = 0;
                if (!data.attr_rate_.TryGetValue((sbyte)level, out rate))
                {
                    continue;
                }
                calcData.AddRateChange((AttrTypes)data.attr_type_, rate);
            }
        }

        /// <summary>
        /// 统计缘分
        /// </summary>
        /// <param name="fates"></param>
        private void CountFightPointCalcData(Map<short, FateRelationData> fates)
        {
            FateRelationCfgDataHelper fateRelationHelper = FateRelationCfgDataHelper.Instance;
            Map<short, FateRelationData>.Enumerator iter = fates.GetEnumerator();
            while (iter.MoveNext())
            {
                FateRelationData fateRelation = iter.Current.Value;
                // Only activating relations count, and each adds both its flat value and its rate
                // to the same attribute type.
                if (!fateRelation.is_activating_)
                {
                    continue;
                }

                FateRelation fateRelationCfg = fateRelationHelper.Get(iter.Current.Key);
                if (fateRelationCfg == null)
                {
                    continue;
                }
                calcData.AddValChange((AttrTypes)fateRelationCfg.accomplish_type_, fateRelationCfg.accomplish_value_);
                calcData.AddRateChange((AttrTypes)fateRelationCfg.accomplish_type_, fateRelationCfg.accomplish_rate_);
            }
        }


        /// <summary>
        /// 计算技能伤害比例 计算公式：技能初期伤害*（1+副将星级/5*20%）
        /// </summary>
        /// <param name="cfg">技能配表</param>
        /// <param name="skillLevel">技能等级</param>
        /// <param name="servantItem">副将数据</param>
        /// <returns></returns>
        public double CalcSkillHurtRate(SkillLearnCfgData cfg, int skillLevel, ServantItemData servantItem)
        {
            // Damage = (initial + (level - 1) * mature) * (1 + grade / influence level * influence
            // rate / 100); at level 1 only the initial value remains, and grade 5 with level 5 and
            // rate 20 gives a 1.2 multiplier.
            double skillQuality = (cfg.hurt_rate_initial_ + (skillLevel - 1) * cfg.hurt_rate_mature_) * (1f +
                                  servantItem.grade_ / GlobalConstCfgHelper.Instance.stars_influence_level_ * GlobalConstCfgHelper.Instance.stars_influence_rate_ / 100f);
            return skillQuality;
        }

        /// <summary>
        /// 技能与时间有关的参数 计算公式：技能初期参数 +（技能等级-1）* 成熟参数（线性）
        /// </summary>
        /// <param name="cfg">技能配表</param>
        /// <param name="skillLevel">技能等级</param>
        /// <param name="servantItem">副将数据</param>
        /// <returns></returns>
        public double CalcSkillTimeRelatedVal(SkillLearnCfgData cfg, int skillLevel, ServantItemData servantItem)
        {
            // Linear in level: level 1 gives the initial value, and each further level adds the
            // mature value.
            double skillTime = (cfg.time_related_val_initial_ + (skillLevel - 1) * cfg.time_related_val_mature_);
            return skillTime;
        }

        /// <summary>
        /// 获取副将当前拥有的所有的exp
        /// </summary>
        /// <param name="servantItem">副将数据</param>
        /// <returns></returns>
        public long GetServantAllExp(ServantItemData servantItem)
        {
            try
            {
                // Total = progress within the current level plus the requirement of every
                // completed level 1..level-1 at the servant's quality; level 3 adds rows 1 and 2.
                long playerLevelExp = servantItem.level_expr_;
                for (int i = 1; i < servantItem.level_; i++)
                {
                    playerLevelExp += LevelExpCfgHelper.Instance.data_[(short)i].servant_exp_[servantItem.quality_];
                }
                return playerLevelExp;
            }
            catch (Exception e)
            {
                DebugHelper.LogError("获取副将所有exp出错" + e.Message);
                return 0;
            }

        }

        /// <summary>
        /// 由某一个经验总值换算副将等级
        /// </summary>
        /// <param name="exp"></param>
        /// <param name="servantItem"></param>
        /// <returns></returns>
        public short GetServantLevelFromAllExp(long exp, ServantItemData servantItem)
        {
            try
            {
                short level = 1;
                // This starts from 0, so only the given total decides the result. The loop
                // climbs until the running sum exceeds the target, and
                // on a missing table row it logs and returns 0.
                long servantSum = 0;
                while (true)
                {
                    // Example: rows 100 and 200 with total 250: 100 is not above 250, giving level
                    // 2, then 300 is above, so 2 is returned; a total of exactly 100 also reaches
                    // level 2.
                    servantSum += LevelExpCfgHelper.Instance.data_[level].servant_exp_[servantItem.quality_];
                    if (servantSum > exp)
                    {
                        break;
                    }
                    level++;
                }
                return level;
            }
            catch (Exception e)
            {
                DebugHelper.LogError("由某一个经验总值换算副将等级出错" + e.Message);
                return 0;
            }

        }

        /// <summary>
        /// 判断此id在副将的Type缘分里面
        /// </summary>
        /// <param name="type">缘分类型</param>
        /// <returns></returns>
        public bool IsFateMember(int classID, sbyte type, ServantItemData servantItem)
        {
            // Checks every fate relation of the servant, active or not, whose configuration has
            // the given type; relations with no configuration are skipped.
            Map<short, FateRelationData>.Enumerator iter = servantItem.fate_relation_.GetEnumerator();
            while (iter.MoveNext())
            {
                FateRelation data = FateRelationCfgDataHelper.Instance.Get(iter.Current.Key);
                if (data != null && data.type_ == type)
                {
                    for (int i = 0; i < data.related_ids_.Count; i++)
                    {
                        if (data.related_ids_[i] == classID)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// 将长整形换成文本描述
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public string ConvertLongToString(long value)
        {
            string text = "";
            // Values of 10000 and up are shown in units of 10000 rounded to whole units, e.g.
            // 123456 becomes "12W"; smaller and negative values print in full.
            if (value >= 10000)
            {
                text = (value / 10000f).ToString("0") + "W";
            }
            else
            {
                text = value.ToString();
            }
            return text;
        }
    }




}
