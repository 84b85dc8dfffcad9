/*
 * Builds item data from an item's config entry, choosing the construction by its configured item
 * type. Plain items are created with the requested count and no attributes, and talents are handed
 * to the talent config. Equipment always gets a count of one, base attributes scaled by quality,
 * zero to two extra attributes depending on quality, and a QUALITY extra attribute that records
 * the quality itself. CreateEquip repeats the equipment path directly, without checking the item
 * type. An unknown class ID, missing equipment data or an unhandled item type yields null.
 */
using System.Collections.Generic;
using GameData.DataDefs;
using GameObj.Configs;
using ItemType = ItemTypes;
using ItemExtraAttrType = ExtraAttr;

namespace GameObj.Assistant
{
    public class ItemFactory
    {
        public ItemFactory()
        {
        }

        /// <summary>
        /// Here num only matters for plain items; the equipment branch ignores it and passes 1.
        /// </summary>
        public static ItemDataBase CreateItem(int classID, int num, sbyte quality)
        {
            ItemCfgDataHelper cfgDataHelper = (ItemCfgHelper.Instance.Get(classID));
            if (cfgDataHelper == null)
            {
                return null;
            }

            if (cfgDataHelper.data.item_type_ == (sbyte)ItemType.ITEM)
            {
                ItemDataBase item =
                    DefsHelper.ItemDataBaseHelper.Create(classID, num, null, null);
                return item;
            }
            // Compares against the numeric value of the EQUIP enum member, turned into an sbyte by
            // parsing its decimal text.
            if (cfgDataHelper.data.item_type_ == sbyte.Parse(((int)ItemType.EQUIP).ToString()))
            {
                if (cfgDataHelper.equipData == null)
                {
                    return null;
                }

                List<ItemAttrChangeInfo> changeList = (new List<ItemAttrChangeInfo>());
                // Each base attribute becomes base * (quality ratio + the config's add_quality_),
                // truncated toward zero to a short. With a ratio of 1.5 and add_quality_ 0.25, a
                // base of 100 gives 175.
                double quilityRatio = CalcFunctionHelper.TurnQuality(quality);

                for (sbyte kv = 0; kv < cfgDataHelper.equipData.attrs_.Count; kv++)
                {
                    short val = (short)(cfgDataHelper.equipData.attrs_[kv] *
                                        (quilityRatio + cfgDataHelper.equipData.add_quality_));

                    // Only positive results are kept, so an attribute whose scaled value truncates
                    // to 0 is left out. The loop index is stored as the attribute type, so an
                    // attribute is identified by its position in attrs_.
                    if (val > 0)
                    {
                        ItemAttrChangeInfo info = (new ItemAttrChangeInfo());
                        info.attr_type_ = kv;
                        info.val_ = val;
                        changeList.Add(info);
                    }
                }

                List<ItemExtraAttrChangeInfo> aAtrlist = new List<ItemExtraAttrChangeInfo>();

                // Quality 2 adds the first additional attribute, quality 3 adds both, and every
                // other quality adds none. Each extra gets the same amount, read from entry 0 of
                // the star-up config.
                if (quality == 2)
                {
                    short perVal = EquipStarUpCfgHelper.Instance.Get(0).add_exter_attr;
                    sbyte attrType1 = cfgDataHelper.equipData.additional_attr1_type_;
                    ItemExtraAttrChangeInfo extra1 = new ItemExtraAttrChangeInfo();
                    extra1.attr_type_ = attrType1;
                    extra1.val_ = perVal;

                    aAtrlist.Add(extra1);
                }
                else if (quality == 3)
                {
                    short perVal = EquipStarUpCfgHelper.Instance.Get(0).add_exter_attr;
                    sbyte attrType1 = cfgDataHelper.equipData.additional_attr1_type_;
                    sbyte attrType2 = cfgDataHelper.equipData.additional_attr2_type_;

                    ItemExtraAttrChangeInfo extra1 = new ItemExtraAttrChangeInfo();
                    extra1.attr_type_ = attrType1;
                    extra1.val_ = perVal;

                    ItemExtraAttrChangeInfo extra2 = new ItemExtraAttrChangeInfo();
                    extra2.attr_type_ = attrType2;
                    extra2.val_ = perVal;

                    aAtrlist.Add(extra1);
                    aAtrlist.Add(extra2);
                }

                ItemDataBase item =
                    DefsHelper.ItemDataBaseHelper.Create(classID, 1, changeList, aAtrlist);
                // The QUALITY entry is added to the created item's extra_attrs_ after Create. The
                // quality is therefore recorded for every quality value, including those that
                // received no extras.
                ItemExtraAttrChangeInfo info1 = new ItemExtraAttrChangeInfo();
                info1.attr_type_ = ((sbyte)ItemExtraAttrType.QUALITY);
                info1.val_ = quality;
                item.extra_attrs_.Add(info1);

                return item;
            }
            if (cfgDataHelper.data.item_type_ == sbyte.Parse(((int)ItemType.TALENT).ToString()))
            {
                // Talent items are built entirely by the talent config from classID and quality,
                // and num is not used.
                var item = TalentCfgHelper.Instance.CreateTalentItemData(classID, quality);
                return item;
            }
            return null;
        }

        /// <summary>
        /// 生成装备物品数据
        /// </summary>
        public static ItemDataBase CreateEquip(int classID, sbyte qualityColor)
        {
            var itemCfg = ItemCfgHelper.Instance.Get(classID);
            if (itemCfg == null || itemCfg.equipData == null)
            {
                return null;
            }

            var changeList = new List<ItemAttrChangeInfo>();
            // This uses the same scaling rule as CreateItem: base * (ratio + add_quality_),
            // truncated to a short, with non-positive results dropped.
            var qualityRatio = CalcFunctionHelper.TurnQuality(qualityColor);

            for (sbyte i = 0; i < itemCfg.equipData.attrs_.Count; ++i)
            {
                var val = (short)(itemCfg.equipData.attrs_[i] * (qualityRatio + itemCfg.equipData.add_quality_));

                if (val > 0)
                {
                    var info = new ItemAttrChangeInfo();
                    info.attr_type_ = i;
                    info.val_ = val;
                    changeList.Add(info);
                }
            }

            var aAtrlist = new List<ItemExtraAttrChangeInfo>();

            // As in CreateItem, quality 2 gets one extra attribute and quality 3 gets two, each
            // valued from star-up entry 0.
            if (qualityColor == 2)
            {
                short perVal = EquipStarUpCfgHelper.Instance.Get(0).add_exter_attr;
                sbyte attrType1 = itemCfg.equipData.additional_attr1_type_;
                ItemExtraAttrChangeInfo extra1 = new ItemExtraAttrChangeInfo();
                extra1.attr_type_ = attrType1;
                extra1.val_ = perVal;

                aAtrlist.Add(extra1);
            }
            else if (qualityColor == 3)
            {
                short perVal = EquipStarUpCfgHelper.Instance.Get(0).add_exter_attr;
                sbyte attrType1 = itemCfg.equipData.additional_attr1_type_;
                sbyte attrType2 = itemCfg.equipData.additional_attr2_type_;

                var extra1 = new ItemExtraAttrChangeInfo();
                extra1.attr_type_ = attrType1;
                extra1.val_ = perVal;

                var extra2 = new ItemExtraAttrChangeInfo();
                extra2.attr_type_ = attrType2;
                extra2.val_ = perVal;

                aAtrlist.Add(extra1);
                aAtrlist.Add(extra2);
            }

            var item = DefsHelper.ItemDataBaseHelper.Create(classID, 1, changeList, aAtrlist);
            var info1 = new ItemExtraAttrChangeInfo();
            info1.attr_type_ = (sbyte)ItemExtraAttrType.QUALITY;
            info1.val_ = qualityColor;
            
            item.extra_attrs_.Add(info1);

            return item;
        }
    }
}
