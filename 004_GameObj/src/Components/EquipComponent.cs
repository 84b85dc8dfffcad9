/*
 * Tracks a servant's worn equipment by slot and keeps its attribute changes in step with it. Init
 * and UnInit walk the slot map and add or remove each valid item's flat and rate bonuses. Replace,
 * driven by ApplyChanges, takes off the old item's bonuses before storing or clearing the slot and
 * adding the new item's bonuses. An item counts only when its config has equip data whose
 * equip_pos_ equals the slot key it sits in, and the same test guards every attach and detach so
 * they stay paired. Attribute types other than attack, defense and max HP are ignored.
 */
using System.Collections.Generic;
using CoreSystem.Basis;
using CoreSystem.Assistant;
using GameObj.Configs;
using GameObj.Assistant;
using UnityEngine;
using EquipAttrTypes = BaseAttrType;

namespace GameObj.Components
{
    public class EquipComponent
    {
        /// <summary>
        /// Slot-to-item map taken from ServantData.equips_ in Init or UnInit. Get, Replace and
        /// GetWearEquip all read it, so Init must run first.
        /// </summary>
        protected Map<sbyte, ItemDataBase> equips_ = null;

        public EquipComponent()
        {

        }

        /// <summary>
        /// Applies the bonuses of every item whose slot matches its configured position. Items that
        /// fail the config or position test stay in the map but add nothing.
        /// </summary>
        public bool Init(Servant servant)
        {
            equips_ = servant.ServantData.equips_;

            Map<sbyte, ItemDataBase>.Enumerator it = equips_.GetEnumerator();
            while (it.MoveNext())
            {
                ItemDataBase itemBase = it.Current.Value;
                ItemCfgDataHelper itemConfig = ItemCfgHelper.Instance.Get(itemBase.class_id_);
                if (itemConfig == null || itemConfig.equipData == null ||
                    it.Current.Key != itemConfig.equipData.equip_pos_)
                {
                    continue;
                }
                AttachEquipAttr(servant, itemBase, true);
                AttachEquipRateAttr(servant, itemBase, true);
            }

            return true;
        }

        /// <summary>
        /// Mirror of Init: it subtracts the same bonuses under the same skip test, so an
        /// Init/UnInit pair on unchanged equipment nets to zero.
        /// </summary>
        public bool UnInit(Servant servant)
        {
            equips_ = servant.ServantData.equips_;
            Map<sbyte, ItemDataBase>.Enumerator it = equips_.GetEnumerator();
            while (it.MoveNext())
            {
                ItemDataBase itemBase = it.Current.Value;
                ItemCfgDataHelper itemConfig = ItemCfgHelper.Instance.Get(itemBase.class_id_);
                if (itemConfig == null || itemConfig.equipData == null ||
                    it.Current.Key != itemConfig.equipData.equip_pos_)
                {
                    continue;
                }
                AttachEquipAttr(servant, itemBase, false);
                AttachEquipRateAttr(servant, itemBase, false);
            }
            return true;
        }

        public Map<sbyte, ItemDataBase> GetWearEquip()
        {
            return equips_;
        }

        /// <summary>
        /// Returns null for an empty slot.
        /// </summary>
        public ItemDataBase Get(sbyte pos)
        {
            ItemDataBase itemDB = null;
            equips_.TryGetValue(pos, out itemDB);
            return itemDB;
        }

        public bool MatchEquip(ItemDataBase equip, Servant servant)
        {
            return true;
        }

        /// <summary>
        /// Each entry is a slot and its new item, and a null item or one with count_ 0 empties the
        /// slot.
        /// </summary>
        public void ApplyChanges(Servant servant, Map<sbyte, ItemDataBase> changes)
        {
            Map<sbyte, ItemDataBase>.Enumerator it = changes.GetEnumerator();
            while (it.MoveNext())
            {
                Replace(servant, it.Current.Key, it.Current.Value);
            }
        }

        protected virtual void Replace(Servant servant, sbyte pos, ItemDataBase item)
        {
            // The old item must be detached before equips_[pos] is overwritten, since Get reads
            // the slot's current occupant.
            ItemDataBase oldItem = Get(pos);
            if (oldItem != null)
            {
                ItemCfgDataHelper oldItemConfig = ItemCfgHelper.Instance.Get(oldItem.class_id_);
                if (oldItemConfig != null && oldItemConfig.equipData != null &&
                    pos == oldItemConfig.equipData.equip_pos_)
                {
                    AttachEquipAttr(servant, oldItem, false);
                    AttachEquipRateAttr(servant, oldItem, false);
                }
            }
            // Clearing a slot only removes it, and no new bonuses are added.
            if (item == null || item.count_ == 0)
            {
                equips_.Remove(pos);
                return;
            }
            else
            {
                equips_[pos] = item;

                ItemCfgDataHelper itemConfig = ItemCfgHelper.Instance.Get(item.class_id_);
                if (itemConfig != null && itemConfig.equipData != null &&
                    pos == itemConfig.equipData.equip_pos_)
                {
                    AttachEquipAttr(servant, item, true);
                    AttachEquipRateAttr(servant, item, true);
                }
            }
        }
        /// <summary>
        /// Adds or removes rate bonuses, passed as the third argument of AddAttrChange with the
        /// flat part set to 0. Detaching negates the stored value: val_ 150 adds +150 and later
        /// -150, so the two cancel out.
        /// </summary>
        public void AttachEquipRateAttr(Servant servant, ItemDataBase item, bool isAttach)
        {
            for (int i = 0; i < item.rate_attrs_.Count; ++i)
            {
                ItemExtraAttrChangeInfo oneAttrValue = item.rate_attrs_[i];
                sbyte translateAttrType = 0;

                switch ((EquipAttrTypes)oneAttrValue.attr_type_)
                {
                    case EquipAttrTypes.ATTACK:
                        translateAttrType = CreatureDataTypes.ATTACK_RATE;
                        break;
                    case EquipAttrTypes.DEFENSE:
                        translateAttrType = CreatureDataTypes.DEFENSE_RATE;
                        break;
                    case EquipAttrTypes.MAX_HP:
                        translateAttrType = CreatureDataTypes.MAX_HP_RATE;
                        break;
                    default:
                        continue;
                }
                short value = isAttach ? oneAttrValue.val_ : (short)(0 - oneAttrValue.val_);
                servant.AddAttrChange(translateAttrType, 0, value);
            }
        }
        /// <summary>
        /// Flat counterpart of AttachEquipRateAttr with the same type mapping. The value goes into
        /// the second argument as an int and the rate part is 0.
        /// </summary>
        protected void AttachEquipAttr(Servant servant, ItemDataBase item, bool isAttach)
        {
            for (int i = 0; i < item.attrs_.Count; ++i)
            {
                ItemAttrChangeInfo oneAttrValue = item.attrs_[i];
                sbyte translateAttrType = 0;
                
                switch ((EquipAttrTypes)oneAttrValue.attr_type_)
                {
                    case EquipAttrTypes.ATTACK:
                        translateAttrType = CreatureDataTypes.ATTACK;
                        break;
                    case EquipAttrTypes.DEFENSE:
                        translateAttrType = CreatureDataTypes.DEFENSE;
                        break;
                    case EquipAttrTypes.MAX_HP:
                        translateAttrType = CreatureDataTypes.MAX_HP;
                        break;
                    default:
                        continue;
                }
                int value = isAttach? oneAttrValue.val_ : (0 - oneAttrValue.val_);
                servant.AddAttrChange(translateAttrType, value, 0);
            }
        }
    }
}
