/*
 * Tracks a creature's combat attributes and MP. Each attribute type keeps a base value plus flat
 * and rate modifiers, and every change recomputes the result and writes it into the CreatureInfo
 * or the anger fields. Any change sets FightAttrDirty, which Update clears at its start. Init
 * needs the constructor that takes a CreatureInfo, because it reads base stats from it. Update
 * regenerates MP in fixed steps on an interval.
 */
using CoreSystem.Assistant;
using CoreSystem.Basis;
using GameObj.Configs;
using System.Collections.Generic;
using UnityEngine;

namespace GameObj.Components
{
    /// <summary>
    /// 存储创建是使用的数据
    /// </summary>
    public class CreatureDataComponent
    {
        protected int totalAngerVal = 0;
        protected short hurtAngerVal = 0;//受击时的怒气总增益点数
        protected short damageAngerVal = 0;//攻击时的怒气总增益点数

        //攻击方忽视防御点数
        int atkNeglect = 0;
        //攻击方忽视防御比率, 万分比
        short atkNeglectRate = 0;
        //受击方忽视攻击点数
        int defNeglect = 0;
        //受击方忽视攻击比率，万分比
        short defNeglectRate = 0;

        //受击相关属性
        short hurtPositiveRate = 0;//加成增益比率     万分比
        short hurtAbsorbRate = 0;//吸收暴击伤害比率   万分比
        int hurtAdditionalValue = 0;//额外增益固定点数
        int hurtAbsorbValue = 0;//吸收暴击伤害固定点数

        //技能相关属性
        int fixedVampireValue;//固定吸血数值
        short vampireRate;//吸血比     万分比
        int fixedAntiInjuryValue;//固定伤害减免数值
        short antiInjuryRate;//伤害减免比       万分比
        
        CreatureInfo creatureData;

        /// <summary>
        /// Modifiers per attribute type; GetChange creates them on first use, and Init clears them.
        /// </summary>
        protected Dictionary<sbyte, AttrChangeInfo> attrChanges = new Dictionary<sbyte, AttrChangeInfo>();
        protected short mpVal = 0;
        protected short MpRestoreVal = 0;
        /// <summary>
        /// Seconds between MP restore steps, compared with Unity's Time.time; ResetMpData
        /// overwrites it.
        /// </summary>
        protected float MpRestoreInterval = 100000.0f;

        public bool isShowCrit = false;

        /// <summary>
        /// Time of the last restore step, or -1 while MP is full and regeneration is paused.
        /// </summary>
        protected float mpRestoreTime = Time.time;
        public CreatureDataComponent()
        {
        }

        public CreatureDataComponent(CreatureInfo info)
        {
            creatureData = info;
        }

        public int AtkNeglect
        {
            get { return atkNeglect; }
            set { atkNeglect = value; }
        }

        public short AtkNeglectRate
        {
            get { return atkNeglectRate; }
            set { atkNeglectRate = value; }
        }

        public int DefNeglect
        {
            get { return defNeglect; }
            set { defNeglect = value; }
        }

        public short DefNeglectRate
        {
            get { return defNeglectRate; }
            set { defNeglectRate = value; }
        }

        public short HurtPositiveRate
        {
            get { return hurtPositiveRate; }
            set { hurtPositiveRate = value; }
        }

        public short HurtAbsorbRate
        {
            get { return hurtAbsorbRate; }
            set { hurtAbsorbRate = value; }
        }

        public int HurtAdditionalValue
        {
            get { return hurtAdditionalValue; }
            set { hurtAdditionalValue = value; }
        }

        public int HurtAbsorbValue
        {
            get { return hurtAbsorbValue; }
            set { hurtAbsorbValue = value; }
        }

        public int FixedVampireValue
        {
            get { return fixedVampireValue; }
            set { fixedVampireValue = value; }
        }

        public short VampireRate
        {
            get { return vampireRate; }
            set { vampireRate = value; }
        }

        public int FixedAntiInjuryValue
        {
            get { return fixedAntiInjuryValue; }
            set { fixedAntiInjuryValue = value; }
        }

        public short AntiInjuryRate
        {
            get { return antiInjuryRate; }
            set { antiInjuryRate = value; }
        }

        public int TotalAngerVal
        {
            get
            {
                return totalAngerVal;
            }
            set
            {
                totalAngerVal = value;
                FightAttrDirty = true;
            }
        }

        public short HurtAngerVal
        {
            get
            {
                return hurtAngerVal;
            }
            set
            {
                hurtAngerVal = value;
                FightAttrDirty = true;
            }
        }

        public short DamageAngerVal
        {
            get
            {
                return damageAngerVal;
            }
            set
            {
                damageAngerVal = value;
                FightAttrDirty = true;
            }
        }

        public short MpVal
        {
            get
            {
                return mpVal;
            }
            // Reaching the configured maximum pauses regeneration by setting the timer to -1.
            // Dropping below the maximum restarts a paused timer from now, while a running timer
            // keeps its start.
            set
            {
                mpVal = value;
                if (mpVal >= GlobalConstCfgHelper.Instance.mp_max_val_)
                {
                    mpRestoreTime = -1;
                }
                else
                {
                    if (mpRestoreTime < 0)
                    {
                        mpRestoreTime = Time.time;
                    }
                }
                FightAttrDirty = true;
            }
        }

        private AttrChangeInfo GetChange(sbyte attrType)
        {
            AttrChangeInfo val;
            if (attrChanges.TryGetValue(attrType, out val))
            {
                return val;
            }
            val = new AttrChangeInfo();
            attrChanges[attrType] = val;
            return val;
        }

        /// <summary>
        /// When restore is disabled, MP and both restore settings become zero.
        /// </summary>
        public void ResetMpData(Creature creature)
        {
            if (creature.IsMpRestoreEnable())
            {
                MpVal = GlobalConstCfgHelper.Instance.mp_max_val_;
                MpRestoreVal = GlobalConstCfgHelper.Instance.mp_restore_val_;
                MpRestoreInterval = GlobalConstCfgHelper.Instance.mp_restore_interval_;
            }
            else
            {
                MpVal = 0;
                MpRestoreVal = 0;
                MpRestoreInterval = 0;
            }
        }
        /// <summary>
        /// Clears all modifiers before adding base values, so a repeat call does not stack them.
        /// The base stats come from creatureData, which OnAttrChange itself overwrites, so a second
        /// Init takes the current results as its new bases.
        /// </summary>
        public virtual bool Init(Creature creature)
        {
            TotalAngerVal = 0;
            ResetMpData(creature);

            attrChanges.Clear();
            ChangeBaseVal((sbyte)AttrTypes.HurtAnger, (int)GlobalConstCfgHelper.Instance.hurt_anger_val_);
            ChangeBaseVal((sbyte)AttrTypes.DamageAnger, (int)GlobalConstCfgHelper.Instance.damage_anger_val_);
            ChangeBaseVal((sbyte)AttrTypes.Atk, (int)creatureData.atk_);
            ChangeBaseVal((sbyte)AttrTypes.Def, (int)creatureData.def_);
            ChangeBaseVal((sbyte)AttrTypes.MaxHp, (int)creatureData.max_hp_);
            ChangeBaseVal((sbyte)AttrTypes.Dodge, (int)creatureData.ddg_);
            ChangeBaseVal((sbyte)AttrTypes.Hit, (int)creatureData.hit_);
            

            return true;
        }

        /// <summary>
        /// attrType 属性类型（见：AttrTypes）
        /// </summary>
        public void ChangeBaseVal(sbyte attrType, int val)
        {
            // Attribute types outside 0 to 25 are ignored.
            if (attrType < 0 || attrType > 25)
            {
                return;
            }
            AttrChangeInfo info = GetChange(attrType);
            info.base_val_ += val;
            OnAttrChange(attrType, CalcChangeResult(info));
        }
        /// <param name="attrType">属性类型（见：AttrTypes）</param>
        /// <param name="rate">万份比</param>
        public void AddChange(sbyte attrType, int val, int rate)
        {
            // Flat and rate modifiers accumulate; passing negative values takes them off again.
            if (attrType < 0 || attrType > 25)
            {
                return;
            }
            AttrChangeInfo info = GetChange(attrType);
            info.val_change_ += val;
            info.rate_change_ += rate;
            OnAttrChange(attrType, CalcChangeResult(info));
        }

        protected int CalcChangeResult(AttrChangeInfo change)
        {
            // Rate is in ten-thousandths, and the multiply is done in long: base 1000, flat 200
            // and rate 1500 give 1200 * 11500 / 10000 = 1380. Negative results become 0.
            int ret = (int)((long)(change.base_val_ + change.val_change_) * (10000 + change.rate_change_) / 10000);
            return ret > 0 ? ret : 0;
        }

        protected void OnAttrChange(int attrType, int resultVal)
        {
            switch ((AttrTypes)attrType)
            {
                case AttrTypes.MaxHp:
                    {
                        // Holds the change in max HP, which shifts current HP by the same amount:
                        // max 1000 with HP 600 raised to 1200 leaves HP 800. HP is floored at 1,
                        // so lowering max HP never kills.
                        int oldMaxHpVal = resultVal - creatureData.max_hp_;
                        creatureData.max_hp_ = resultVal;
                        creatureData.hp_ += oldMaxHpVal;
                        if (creatureData.hp_ <= 0)
                        {
                            creatureData.hp_ = 1;
                        }
                    }
                    break;
                case AttrTypes.Atk:
                    creatureData.atk_ = resultVal;
                    break;
                case AttrTypes.Def:
                    creatureData.def_ = resultVal;
                    break;
                case AttrTypes.Hit:
                    // Hit and Dodge are stored as short, so the result is narrowed.
                    creatureData.hit_ = (short)resultVal;
                    break;
                case AttrTypes.Dodge:
                    creatureData.ddg_ = (short)resultVal;
                    break;
                case AttrTypes.HurtAnger:
                    HurtAngerVal = (short)resultVal;
                    break;
                case AttrTypes.DamageAnger:
                    DamageAngerVal = (short)resultVal;
                    break;
            }
            FightAttrDirty = true;
        }

        public bool FightAttrDirty
        {
            get;
            set;
        }

        protected virtual void ResetDirtyFlags()
        {
            FightAttrDirty = false;
        }

        /// <summary>
        /// The dirty flag is cleared first, so flags set during this call, for instance by
        /// ChangeMP, remain for readers afterwards. At most one restore step happens per call:
        /// after a long gap, the timer restarts from now instead of catching up.
        /// </summary>
        public virtual void Update(Creature creature)
        {
            ResetDirtyFlags();
            if (creature.IsMpRestoreEnable())
            {
                if (mpRestoreTime > 0)
                {
                    if (Time.time - mpRestoreTime >= MpRestoreInterval)
                    {
                        mpRestoreTime = Time.time;
                        creature.ChangeMP(MpRestoreVal);
                        if (creature is LocalPlayer)
                        {
                            DebugHelper.Log("MP值变更:" + mpVal);
                        }
                    }
                }
            }
        }


    }
}
