/*
 * Pre-checks equipment growth actions for the local player and returns an ErrorNoDefs code.
 * CheckStrengthen also computes the gold cost of the next strengthen level and stores it in the
 * static need_money. CheckMixEquip requires that the main equipment and all four materials are
 * found through GetEquip and that the main one is not already at SSS quality.
 */
using System;
using CoreSystem.Basis;
using CoreSystem.Assistant;
using GameObj.Configs;
using GameObj.Assistant;
using UnityEngine;
using EquipAttrTypes = BaseAttrType;
using EquipmentQualityTypes = EquipQulityColors;

namespace GameObj.Components
{
    public class EquipGrowComponent
    {
        /// <summary>
        /// Shared across instances and written by CheckStrengthen only after the level-cap check
        /// passes. An earlier error return leaves the previous value in place.
        /// </summary>
        public static long need_money = 0;
        public EquipGrowComponent()
        {

        }

        public ErrorNoDefs CheckStrengthen(LocalPlayer player, long guid)
        {
            ItemDataBase itemData = player.GetEquip(guid);
            if (itemData == null)
            {
                return ErrorNoDefs.LocalPlayer_Equip_NotWear;
            }
            ItemCfgDataHelper dataHelper = ItemCfgHelper.Instance.Get(itemData.class_id_);
            if (dataHelper == null || dataHelper.equipData == null)
            {
                return ErrorNoDefs.Item_NotExist;
            }

            // The cap is player level times strengthen_level_ratio: with level 20 and ratio 3,
            // level 60 or above is rejected.
            int curLevel = player.GetEquipExAttr((sbyte)EquipAttrTypes.STRENGTHEN, guid);
            if (curLevel >= ((CreatureInfo)player.PlayerData).level_ * GlobalConstCfgHelper.Instance.strengthen_level_ratio)
            {
                return ErrorNoDefs.Equip_Strengthen_MaxLevel;
            }

            // The cost is scaled by (configured add_quality_ plus the current quality's value)
            // divided by ORANGE's value, so the ratio is 1 when that sum equals ORANGE's value.
            int curQuality = player.GetEquipExAttr((sbyte)EquipAttrTypes.QUALITY, guid);
            double basevalue = dataHelper.equipData.add_quality_;
            double curQualityValue = CalcFunctionHelper.TurnQuality((sbyte)curQuality);
            double myqualityvalue = CalcFunctionHelper.TurnQuality((sbyte)EquipmentQualityTypes.ORANGE);
            double ratio = (basevalue + curQualityValue) / myqualityvalue;

            // Cost grows with the square of the next level: a cost ratio of 10, current level 4
            // and a quality ratio of 1 give 10 * 25 * 2 * 1 = 500.
            double myCost = dataHelper.equipData.strengthen_cost_ratio_ * Math.Pow((double)(curLevel + 1), 2) * 2 * ratio;
            //金币
            need_money = (long)(myCost + 0.5);
            // need_money is rounded half up, but the gold test uses the unrounded cost: a cost of
            // 500.4 stores 500, yet 500 gold still fails the check.
            if (myCost > player.FullPlayerData.gold_money_)
            {
                return ErrorNoDefs.Equip_Strengthen_No_Gold;
            }

            return ErrorNoDefs.OK;
        }

        public ErrorNoDefs CheckUpStar(LocalPlayer player, long guid)
        {
            return ErrorNoDefs.OK;
        }
        public ErrorNoDefs CheckUpGrade(LocalPlayer player, long guid)
        {
            return ErrorNoDefs.OK;
        }

        public ErrorNoDefs CheckMixEquip(LocalPlayer player, long main_guid, long guid1, long guid2, long guid3, long guid4)
        {
            ItemDataBase mainItemData = player.GetEquip(main_guid);
            if (mainItemData == null)
            {
                return ErrorNoDefs.LocalPlayer_Equip_NotWear;
            }

            int curQuality = player.GetEquipExAttr((sbyte)EquipAttrTypes.QUALITY, main_guid);
            if (curQuality == (int)EquipmentQualityTypes.SSS)
            {
                return ErrorNoDefs.Equip_Mix_Already_Sss;
            }

            // Materials are checked in order, and the first one not found returns
            // LocalPlayer_Equip_NotWear.
            ItemDataBase itemData1 = player.GetEquip(guid1);
            if (itemData1 == null)
            {
                return ErrorNoDefs.LocalPlayer_Equip_NotWear;
            }
            ItemDataBase itemData2 = player.GetEquip(guid2);
            if (itemData2 == null)
            {
                return ErrorNoDefs.LocalPlayer_Equip_NotWear;
            }
            ItemDataBase itemData3 = player.GetEquip(guid3);
            if (itemData3 == null)
            {
                return ErrorNoDefs.LocalPlayer_Equip_NotWear;
            }
            ItemDataBase itemData4 = player.GetEquip(guid4);
            if (itemData4 == null)
            {
                return ErrorNoDefs.LocalPlayer_Equip_NotWear;
            }

            return ErrorNoDefs.OK;
        }
    }
}
