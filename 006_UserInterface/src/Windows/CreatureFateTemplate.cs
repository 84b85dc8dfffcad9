/*
 * Shows a servant's fate list and description. RefreshData hides every fate row, then walks
 * fate_relation_ in enumeration order, filling one row per fate with whether CheckFate finds it
 * satisfied. Rows come from OnDuplicateEnd, and fates beyond the row count are not shown. In
 * CheckFate, type 0 needs the local player to pass CheckServantFate for every related id. Type 2
 * needs each related id to match the class id of some equipped item, and type 3 needs the same
 * against learned talents. An unknown fate id is unsatisfied.
 */
using UnityEngine;
using System.Collections.Generic;
using CoreSystem.Basis;
using GameData;
using GameCommon;
using GameObj;
using GameObj.Configs;


namespace UserInterface.Windows
{
    [AddComponentMenu("SylaNo/UIElement/CreatureFateTemplate")]
    public class CreatureFateTemplate : UserInterface.Basis.UIDataSource 
    {
        [SerializeField] private UILabel servantDesc = null;

        private List<FateItemTemplate> fateItems = new List<FateItemTemplate>();
        private ServantItemData servantItemData = null;
        
        public void RefreshData(ServantItemData servantItemData)
        {
            // Kept because CheckFate reads this servant's equips and talents.
            this.servantItemData = servantItemData;
            bool flag = false;

            for (int i = 0; i < fateItems.Count; ++i)
            {
                // Hidden first so rows left from a servant with more fates do not stay visible.
                fateItems[i].gameObject.SetActive(false);
            }
            Map<short, FateRelationData>.Enumerator iter = servantItemData.fate_relation_.GetEnumerator();
            int index = 0;
            while (iter.MoveNext())
            {            
                flag = CheckFate(iter.Current.Key);
                // E.g. 5 fates and 4 rows: the fifth is checked but not shown.
                if (index < fateItems.Count)
                {
                    fateItems[index].FillData(iter.Current.Key,servantItemData,flag);
                    fateItems[index].gameObject.SetActive(true);
                }             
                index++;
            }

            ServantExtraDetail extraData = ServantCfgHelper.Instance.GetServantExtraDetail(servantItemData.class_id_);
            // When there is no extra detail, the previous servant's description stays in place.
            if (extraData != null)
            {
                servantDesc.text = extraData.description_;    
            }
        }

        public void Show(bool flag)
        {
            // SetActive is called only when the state actually changes.
            if (gameObject.activeSelf != flag)
            {
                gameObject.SetActive(flag);
            }
            
        }

        private void OnDuplicateEnd(Object[] items)
        {
            if (items == null)
            {
                return;
            }
            // Entries that are not GameObjects or lack a FateItemTemplate are skipped; rows are
            // appended, so repeated calls accumulate.
            for (int i = 0; i < items.Length; ++i)
            {
                GameObject child = items[i] as GameObject;
                if (child == null)
                {
                    continue;
                }
                FateItemTemplate script = child.GetComponent<FateItemTemplate>();
                if (script == null)
                {
                    continue;
                }
                fateItems.Add(script);
            }
        }

        /// <summary>
        /// 根据羁绊ID是否满足属性加成
        /// </summary>
        private bool CheckFate(short fateID)
        {
            FateRelation fateRelation = null;
            FateRelationCfgDataHelper.Instance.data_.TryGetValue(fateID, out fateRelation);
            // A fate id missing from config counts as not satisfied.
            if (fateRelation == null)
            {
                return false;
            }
            LocalPlayer localPlayer = UserInterface.Data.DataProvider.SceneObjProvider.GetRealLocalPlayer();
            //检测英灵羁绊是否满足
            if (fateRelation.type_ == 0)
            {
                // Every related servant class must pass; an empty id list passes.
                for (int i = 0; i < fateRelation.related_ids_.Count; ++i)
			    {
                    short servantClassId = (short)fateRelation.related_ids_[i];
                    if (localPlayer.CheckServantFate(servantClassId) == false)
                    {
                        return false;
                    }
                }
            }
            //检测装备羁绊是否满足
            else if (fateRelation.type_ == 2)
            {
                // No equipment fails at once, even before the related ids are looked at.
                if (servantItemData.equips_.Count == 0)
                {
                    return false;
                }
                for (int i = 0; i < fateRelation.related_ids_.Count; ++i)
                {
                    bool tag = false;
                    // E.g. related ids {A, B}: both must appear among equipped items' class ids,
                    // and one missing id fails the fate.
                    Map<sbyte, ItemDataBase>.Enumerator iter = servantItemData.equips_.GetEnumerator();
                    while (iter.MoveNext())
                    {
                        if (iter.Current.Value.class_id_ == fateRelation.related_ids_[i])
                        {
                            tag = true;
                            break;
                        }
                    }
                    if (tag == false)
                    {
                        return false;
                    }
                }
            }
            //檢測天賦羁绊是否满足
            else if (fateRelation.type_ == 3)
            {
                // No learned talents fails at once, the same way as missing equipment above.
                if (servantItemData.talents_.learned_talents_.Count == 0)
                {
                    return false;
                }
                for (int i = 0; i < fateRelation.related_ids_.Count; ++i)
                {
                    bool tag = false;
                    Map<sbyte, ItemDataBase>.Enumerator iter = servantItemData.talents_.learned_talents_.GetEnumerator();
                    while (iter.MoveNext())
                    {
                        if (iter.Current.Value.class_id_ == fateRelation.related_ids_[i])
                        {
                            tag = true;
                            break;
                        }
                    }
                    if (tag == false)
                    {
                        return false;
                    }
                }
            }
            // Types other than 0, 2 and 3, and lists fully matched, count as satisfied.
            return true;
        }
    }
}
