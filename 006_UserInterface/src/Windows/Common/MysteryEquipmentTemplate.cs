/*
 * Runs a mystery-shop panel that lists the bag's soul equipment and lets the player pick up to
 * five items into slots. It previews the soul reward and raises MYSTERY_EAT_EQUIP with the chosen
 * GUIDs. The selection lives in static fields as indices into the static remoteServantList, so it
 * is shared by every instance and persists between openings. Each user action edits beSelectItem
 * and then calls RefreshData, which reloads and re-sorts the list, drops out-of-range indices, and
 * redraws the slots, the two double-reward items and the preview. Init must run first to hook the
 * slot and list-view events.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using CoreSystem.Basis;
using UserInterface.Basis;
using UserInterface.Data;
using UserInterface.Windows;
using UserInterface.Controls;
using UserInterface.Events;
using GameObj;
using GameObj.Configs;
using GameObj.Assistant;
using GameCommon.Serialize;
using ItemType = ItemTypes;


namespace UserInterface.Windows.Common
{
    [AddComponentMenu("SylaNo/UIElement/MysteryEquipmentTemplate")]
    public class MysteryEquipmentTemplate : UIDataSource
    {
        public GameObject beServantListContainer = null;
        /// <summary>
        /// Slot widgets found under beServantListContainer by Init; slot i shows the i-th selected
        /// item.
        /// </summary>
        public List<UIGridItem> beServantList = new List<UIGridItem>();
        public UIListView beServantListView = null;
        /// <summary>
        /// Soul equipment from the equip bag, sorted by LoadBagList. Positions in this list are
        /// what beSelectItem stores.
        /// </summary>
        public static List<ItemDataBase> remoteServantList = new List<ItemDataBase>();
        /// <summary>
        /// Indices into remoteServantList in selection order; the add paths keep it at five entries
        /// or fewer.
        /// </summary>
        public static List<int> beSelectItem = new List<int>();
        private static Comparison<ItemDataBase> cz;
        /// <summary>
        /// Maps slot number to the remoteServantList index shown in that slot. UpdateMergeInfo
        /// rebuilds it, and OnPressBeSelectList reads it when a slot is clicked.
        /// </summary>
        public static CoreSystem.Basis.Map<int, int> beSelectMap = new CoreSystem.Basis.Map<int, int>();
        [HideInInspector]
        public bool isOpen = false;
        public UILabel NoHeroLabel = null;
        public GameObject doubleItem = null;
        public UILabel cur_res = null;
        public UITexture res_icon1 = null;
        public UITexture res_icon2 = null;
        public UILabel res_preview = null;
        private string iconPath = "Textures/UI/Icon/";
        [HideInInspector]
        public static int double_class_id1 = 0;
        [HideInInspector]
        public static int double_class_id2 = 0;


        /// <summary>
        /// Numbers each slot by hierarchy order, inactive ones included, and hooks slot clicks and
        /// list-view selection.
        /// </summary>
        public void Init()
        {
            // 初始化继承选择队伍列表
            UIGridItem[] beServantListItem = beServantListContainer.GetComponentsInChildren<UIGridItem>(true);
            beServantList.Clear();
            beServantList.AddRange(beServantListItem);
            for (int i = 0; i < beServantList.Count; ++i)
            {
                beServantList[i].Solt = i;
                beServantList[i].onClickEvent += OnPressBeSelectList;
            }
            beServantListView.selectItemEvent += OnItemSelectListView;
        }

        /// <summary>
        /// Rebuilds remoteServantList from the equip bag, keeping only items whose soul-equip-type
        /// extra attribute is at least 1. It then sorts ascending by that type and then by class
        /// id. For example, (type 2, id 50), (type 1, id 70) and (type 1, id 30) come out as
        /// (1,30), (1,70), (2,50).
        /// </summary>
        private void LoadBagList()
        {
            remoteServantList.Clear();
            List<ItemDataBase> templist1 = new List<ItemDataBase>();
            Map<long, ItemDataBase> templist = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetBagComponent().GetBlockData(BagType.EQUIP_BAG).items_;
            remoteServantList.AddRange(templist.Values);
            List<ItemDataBase> list = new List<ItemDataBase>();
            for (int i = 0; i < remoteServantList.Count; i++)
            {
                ItemDataBase item = remoteServantList[i];
                ItemCfgDataHelper cfg = ItemCfgHelper.Instance.Get(item.class_id_);
                short soul_equip_type = CalcFunctionHelper.Instance.GetEquipExAttr(ExAttrType.EX_ATTR_EQUIP_SOUL_EQUIP_TYPE, item);
                if (soul_equip_type >= 1)
                {
                    list.Add(item);
                }
            }
            remoteServantList.Clear();
            remoteServantList.AddRange(list);
            remoteServantList.Sort(delegate(ItemDataBase a, ItemDataBase b)
            {
                short sa = CalcFunctionHelper.Instance.GetEquipExAttr(ExAttrType.EX_ATTR_EQUIP_SOUL_EQUIP_TYPE, a);
                short sb = CalcFunctionHelper.Instance.GetEquipExAttr(ExAttrType.EX_ATTR_EQUIP_SOUL_EQUIP_TYPE, b);
                if (sa > sb)
                {
                    return 1;
                }
                else if (sa < sb)
                {
                    return -1;
                }
                else
                {

                    if (a.class_id_ > b.class_id_)
                        return 1;
                    else if (a.class_id_ < b.class_id_)
                        return -1;
                    else
                        return 0;
                }
            });

        }

        /// <summary>
        /// Clears every slot to an empty servant view, then fills slot j with the j-th selected
        /// item and records j in beSelectMap. The highlight compares against double_class_id1/2 as
        /// left by the previous RefreshData, because RefreshData reassigns them only after calling
        /// this.
        /// </summary>
        private void UpdateMergeInfo()
        {
            for (int i = 0; i < beServantList.Count; ++i)
            {
                MysteryShopWindow owner = UIManager.Window<MysteryShopWindow>();
                beServantList[i].SetWindow(owner);
                beServantList[i].gameObject.SetActive(true);
                beServantList[i].ShowServantInfo(null, 0);
            }
            beSelectMap.Clear();
            for (int j = 0; j < beSelectItem.Count; ++j)
            {
                // Reads remoteServantList after RefreshData reloads it, so an index taken from
                // the previous load is assumed to still point at the same item.
                ItemDataBase servant = remoteServantList[beSelectItem[j]];
                MysteryShopWindow owner = UIManager.Window<MysteryShopWindow>();
                beServantList[j].SetWindow(owner);
                beServantList[j].gameObject.SetActive(true);
                beServantList[j].ShowItemInfo(servant, Branch.ALL);
                if (double_class_id1 == servant.class_id_ || double_class_id2 == servant.class_id_)
                {
                    beServantList[j].ShowEffect(true);
                }
                else
                {
                    beServantList[j].ShowEffect(false);
                }
                beSelectMap.Add(j, beSelectItem[j]);
            }
            // Assumes five slots; for example, with two items selected this clears the effect on
            // slots 4, 3 and 2.
            for (int i = 0; i < 5 - beSelectItem.Count; ++i)
            {
                beServantList[4 - i].ShowEffect(false);
            }

        }

        /// <summary>
        /// Sends the GUIDs of the selected items in selection order; with nothing selected, only a
        /// tip is shown.
        /// </summary>
        private void OnPressInherit(UIEventDispatcher sender)
        {
            if (beSelectItem.Count != 0)
            {
                VarParamList guids = new VarParamList();
                for (int i = 0; i < beSelectItem.Count; ++i)
                {
                    ItemDataBase servant = remoteServantList[beSelectItem[i]];
                    guids.Add(servant.guid_);
                }
                UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.MYSTERY_EAT_EQUIP, new object[] { guids });
            }
            else
            {
                FlyTipsWindow.PushFlyTips("请选择装备");
            }
        }

        /// <summary>
        /// Toggles the list-view index. A present index is removed; an absent one is added unless
        /// five are already selected, in which case the slot-full tip is shown. The panel is
        /// redrawn either way.
        /// </summary>
        private void OnItemSelectListView(GameObject obj, int index)
        {
            bool select_flag = false;
            for (int i = 0; i < beSelectItem.Count; i++)
            {
                if (beSelectItem[i] == index)
                {
                    beSelectItem.RemoveAt(i);
                    select_flag = true;
                }
            }
            if (!select_flag)
            {
                if (beSelectItem.Count == 5)
                {
                    FlyTipsWindow.PushFlyTips("装备槽已满");
                }
                else
                {
                    beSelectItem.Add(index);
                }
            }
            RefreshData();

        }

        /// <summary>
        /// Picks a minimum from data. min starts at the first element and is replaced only by an
        /// item with both a strictly lower default quality and a strictly lower class id. For
        /// example, (q3,id10), (q2,id20), (q1,id5) yields (q1,id5), because (q2,id20) has a higher
        /// id. With two or more elements the pick is removed from data; a single element is
        /// returned but stays in the list; an empty list gives null.
        /// </summary>
        private ItemDataBase GetMinGeServantAndRemove(List<ItemDataBase> data)
        {
            if (data.Count >= 2)
            {
                int count = data.Count;
                ItemDataBase min = data[0];
                for (int i = 0; i < count; ++i)
                {
                    ItemCfgDataHelper cfg_min = ItemCfgHelper.Instance.Get(min.class_id_);
                    ItemCfgDataHelper cfg_i = ItemCfgHelper.Instance.Get(data[i].class_id_);
                    if (cfg_min.equipData.default_quality_ > cfg_i.equipData.default_quality_)
                    {
                        if (min.class_id_ > data[i].class_id_)
                        {
                            min = data[i];
                        }
                    }
                }

                data.Remove(min);
                return min;
            }
            else if (data.Count == 0)
            {
                return null;
            }
            else
            {
                return data[0];
            }
        }

        /// <summary>
        /// Fills free slots from unselected items, lowest pick first. The loop runs at most min(5 -
        /// selected, items - selected) times; for example, 2 selected out of 10 items gives 3
        /// tries. Items of default quality 3, 4 or 5 are skipped but still use up a try, so fewer
        /// items may be added.
        /// </summary>
        private void OnAutoInherit(UIEventDispatcher sender)
        {
            if (beSelectItem.Count == 5)
            {
                FlyTipsWindow.PushFlyTips("装备槽已满");
                return;
            }

            List<ItemDataBase> everydaySy = new List<ItemDataBase>();
            for (int i = 0; i < remoteServantList.Count; i++)
            {
                bool flag = false;
                for (int j = 0; j < beSelectItem.Count; j++)
                {
                    if (i == beSelectItem[j])
                        flag = true;
                }
                if (!flag)
                    everydaySy.Add(remoteServantList[i]);
            }
            int ct = beSelectItem.Count;
            for (int i = 0; i < 5 - ct && i < remoteServantList.Count - ct; ++i)
            {
                ItemDataBase min = GetMinGeServantAndRemove(everydaySy);
                ItemCfgDataHelper cfg = ItemCfgHelper.Instance.Get(min.class_id_);
                if (cfg.equipData.default_quality_ == 3 || cfg.equipData.default_quality_ == 4 || cfg.equipData.default_quality_ == 5)
                {
                    continue;
                }
                // The pick is mapped back to its remoteServantList index by reference and added
                // only if that index is not already selected.
                for (int j = 0; j < remoteServantList.Count; j++)
                {
                    if (remoteServantList[j] == min)
                    {
                        bool flag = false;

                        for (int k = 0; k < beSelectItem.Count; k++)
                        {
                            if (beSelectItem[k] == j)
                            {
                                flag = true;
                            }
                        }

                        if (!flag)
                        {

                            beSelectItem.Add(j);
                            break;
                        }
                    }
                }
            }

            RefreshData();
        }

        private void InitMisc()
        {

        }

        /// <summary>
        /// 刷新数据
        /// </summary>
        public void RefreshData()
        {

            // Slots are drawn after the reload, so both read remoteServantList with the same
            // indices.
            LoadBagList();
            // Drops selected indices that no longer fit the reloaded list; for example, if the
            // list shrank to 3 items, indices 3 and above are removed.
            beSelectItem.RemoveAll(idx => idx >= remoteServantList.Count);
            UpdateMergeInfo();
            beServantListView.Count = remoteServantList.Count;

            if (remoteServantList.Count == 0)
            {
                NoHeroLabel.gameObject.SetActive(true);
            }
            else
            {
                NoHeroLabel.gameObject.SetActive(false);
            }

            //显示类右边的信息
            cur_res.text = DataProvider.SceneObjProvider.GetRealLocalPlayer().FullPlayerData.soul_num_.ToString();
            // references[0] and references[1] show the two double-reward items, so doubleItem
            // needs at least two grid items.
            UIGridItem[] references = doubleItem.GetComponentsInChildren<UIGridItem>(true);
            // equip_id1_ is looked up as a key in the double-reward pool. When found, the reward
            // is shown with the widget call matching its item type and its class id is stored in
            // double_class_id1. Otherwise the slot is masked and double_class_id1 becomes 0.
            if (SplitDoublePoolCfgDataHelper.Instance.double_rewrad_pool_.ContainsKey(DataProvider.SceneObjProvider.GetRealLocalPlayer().FullPlayerData.split_data_.equip_id1_))
            {
                SplitDoubleReward dataz = SplitDoublePoolCfgDataHelper.Instance.double_rewrad_pool_[DataProvider.SceneObjProvider.GetRealLocalPlayer().FullPlayerData.split_data_.equip_id1_];
                ItemCfgDataHelper cfg = ItemCfgHelper.Instance.Get(dataz.class_id_);
    
                references[0].SetWindow(UIManager.Window<MysteryShopWindow>());
                references[0].ShowName(true);
                if (cfg.data.item_type_ == (short)ItemType.EQUIP)
                {
                    ItemDataBase itemData = ItemFactory.CreateEquip(dataz.class_id_, dataz.quality_);
                    references[0].ShowItemInfo(itemData, Branch.ALL);
                }
                else if (cfg.data.item_type_ == (short)ItemType.ITEM)
                {
                    ItemDataBase volumeData = ItemFactory.CreateItem(dataz.class_id_, (int)cfg.data.quality_, BagType.ITEM);
                    references[0].ShowItemInfo(volumeData, Branch.ALL);
                }
                else if (cfg.data.item_type_ == (short)ItemType.TALENT)
                {
                    ItemDataBase talentData = TalentCfgHelper.Instance.CreateTalentItemData(dataz.class_id_, (short) cfg.data.quality_);
                    references[0].ShowTalentInfo(talentData, 0);
                }
                double_class_id1 = dataz.class_id_;
            }
            else
            {
                double_class_id1 = 0;
                references[0].SetWindow(UIManager.Window<MysteryShopWindow>());
                references[0].ShowMask(true);
                references[0].ShowItemInfo(null, Branch.ALL);
            }

            // Same handling for equip_id2_, the second reference slot and double_class_id2.
            if (SplitDoublePoolCfgDataHelper.Instance.double_rewrad_pool_.ContainsKey(DataProvider.SceneObjProvider.GetRealLocalPlayer().FullPlayerData.split_data_.equip_id2_))
            {
                SplitDoubleReward dataz = SplitDoublePoolCfgDataHelper.Instance.double_rewrad_pool_[DataProvider.SceneObjProvider.GetRealLocalPlayer().FullPlayerData.split_data_.equip_id2_];
                ItemCfgDataHelper cfg = ItemCfgHelper.Instance.Get(dataz.class_id_);
                references[1].SetWindow(UIManager.Window<MysteryShopWindow>());
                references[1].ShowName(true);
                if (cfg.data.item_type_ == (short)ItemType.EQUIP)
                {
                    ItemDataBase itemData = ItemFactory.CreateEquip(dataz.class_id_, dataz.quality_);
                    references[1].ShowItemInfo(itemData, Branch.ALL);
                }
                else if (cfg.data.item_type_ == (short)ItemType.ITEM)
                {
                    ItemDataBase volumeData = ItemFactory.CreateItem(dataz.class_id_, (int)cfg.data.quality_, BagType.ITEM);
                    references[1].ShowItemInfo(volumeData, Branch.ALL);
                }
                else if (cfg.data.item_type_ == (short)ItemType.TALENT)
                {
                    ItemDataBase talentData = TalentCfgHelper.Instance.CreateTalentItemData(dataz.class_id_, (short) cfg.data.quality_);
                    references[1].ShowTalentInfo(talentData, 0);
                }
                double_class_id2 = dataz.class_id_;
            }
            else
            {
                double_class_id2 = 0;
                references[1].SetWindow(UIManager.Window<MysteryShopWindow>());
                references[1].ShowMask(true);
                references[1].ShowItemInfo(null, Branch.ALL);
            }

            // Both soul icons are queued and BeginLoad is called only when the soul item config
            // exists.
            ItemCfgDataHelper soulItem = ItemCfgHelper.Instance.Get(GlobalConstCfgHelper.Instance.soul_item_id_);
            if (soulItem != null)
            {
                string dtmp = iconPath + soulItem.data.icon_id_;
                dtmp += ".png";
                UIManager.Window<MysteryShopWindow>().RequestLoad(dtmp, res_icon1);
                UIManager.Window<MysteryShopWindow>().RequestLoad(dtmp, res_icon2);
                UIManager.Window<MysteryShopWindow>().BeginLoad();
            }

            // Base soul amounts per quality come from the type-2 rewards. If several entries share
            // a quality the last one wins, and a quality with no entry stays 0.
            List<SplitReward> reward_list = SplitRuleCfgDataHelper.Instance.double_reward_.split_reward_list_;
            int normal1 = 0;
            int normal2 = 0;
            int normal3 = 0;
            SplitDoubleReward _data1 = null;
            SplitDoubleReward _data2 = null;


            // _data1 and _data2 repeat the lookups above so the preview can compare class ids.
            if (SplitDoublePoolCfgDataHelper.Instance.double_rewrad_pool_.ContainsKey(DataProvider.SceneObjProvider.GetRealLocalPlayer().FullPlayerData.split_data_.equip_id1_))
            {
                _data1 = SplitDoublePoolCfgDataHelper.Instance.double_rewrad_pool_[DataProvider.SceneObjProvider.GetRealLocalPlayer().FullPlayerData.split_data_.equip_id1_];
            }
            if (SplitDoublePoolCfgDataHelper.Instance.double_rewrad_pool_.ContainsKey(DataProvider.SceneObjProvider.GetRealLocalPlayer().FullPlayerData.split_data_.equip_id2_))
            {
                _data2 = SplitDoublePoolCfgDataHelper.Instance.double_rewrad_pool_[DataProvider.SceneObjProvider.GetRealLocalPlayer().FullPlayerData.split_data_.equip_id2_];
            }
            for (int i = 0; i < reward_list.Count; ++i)
            {
                if (reward_list[i].type_ == 2 && reward_list[i].quality_ == (short)(ItemQuality.STATE_INITIAL))
                {
                    normal1 = reward_list[i].soul_;

                }
                else if (reward_list[i].type_ == 2 && reward_list[i].quality_ == (short)(ItemQuality.STATE_MASTER))
                {
                    normal2 = reward_list[i].soul_;

                }
                else if (reward_list[i].type_ == 2 && reward_list[i].quality_ == (short)(ItemQuality.STATE_PERFECTION))
                {
                    normal3 = reward_list[i].soul_;
                }
            }

            // Preview sum: soul-equip types 1, 2 and 3 add normal1, normal2 and normal3, doubled
            // when the item's class id matches either double reward. Other types add nothing. For
            // example, normal1 = 10 with two type-1 items, one matching _data1, gives 20 + 10 =
            // 30.
            int count = 0;
            for (int i = 0; i < beSelectItem.Count; ++i)
            {
                ItemDataBase servant = remoteServantList[beSelectItem[i]];
                short soul_equip_type = CalcFunctionHelper.Instance.GetEquipExAttr(ExAttrType.EX_ATTR_EQUIP_SOUL_EQUIP_TYPE, servant);
                if (soul_equip_type == 1)
                {
                    if (_data1 != null && _data1.class_id_ == servant.class_id_)
                    {
                        count += normal1 * 2;
                    }
                    else if (_data2 != null && _data2.class_id_ == servant.class_id_)
                    {
                        count += normal1 * 2;
                    }
                    else
                    {
                        count += normal1;
                    }
                }
                else if (soul_equip_type == 2)
                {
                    if (_data1 != null && _data1.class_id_ == servant.class_id_)
                    {
                        count += normal2 * 2;
                    }
                    else if (_data2 != null && _data2.class_id_ == servant.class_id_)
                    {
                        count += normal2 * 2;
                    }
                    else
                    {
                        count += normal2;
                    }

                }
                else if (soul_equip_type == 3)
                {
                    if (_data1 != null && _data1.class_id_ == servant.class_id_)
                    {
                        count += normal3 * 2;
                    }
                    else if (_data2 != null && _data2.class_id_ == servant.class_id_)
                    {
                        count += normal3 * 2;
                    }
                    else
                    {
                        count += normal3;
                    }
                }
            }
            res_preview.text = count.ToString();
        }

        /// <summary>
        /// Clears the whole selection, or shows a tip if there was none, and redraws in both cases.
        /// </summary>
        public void CancelSelect(UIEventDispatcher sender)
        {
            if (beSelectItem.Count != 0)
            {
                beSelectItem.Clear();
            }
            else
            {
                FlyTipsWindow.PushFlyTips("无选择装备");
            }

            RefreshData();
        }



        // 设置窗口可显示，不可显示
        public void Show(bool flag)
        {
            // SetActive is only called when the requested state differs from the current one.
            if (gameObject.activeSelf != flag)
            {
                gameObject.SetActive(flag);
            }
        }

        /// <summary>
        /// The clicked slot is turned into its remoteServantList index through beSelectMap, and
        /// that value is removed from beSelectItem by value, not by position. An empty slot has no
        /// map entry, so only the redraw happens.
        /// </summary>
        private void OnPressBeSelectList(int slot)
        {
            int index = 0;
            if (beSelectMap.TryGetValue(slot, out index))
            {
                beSelectItem.Remove(index);
            }

            RefreshData();
        }
    }
}
