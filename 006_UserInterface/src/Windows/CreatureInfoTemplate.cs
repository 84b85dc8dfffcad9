/*
 * Fills a hero detail panel made of equipment cells, talent cells, three attribute labels and
 * three growth labels. Init gathers the labels, and OnEquipEnd and OnTalentEnd collect the grid
 * cells and wire their clicks; RefreshData and SetWindow reach only cells already collected.
 * RefreshData stores the hero and shows each equipment and talent slot with its fate marker. It
 * then recomputes the player's assist totals and the hero's fight point before reading the final
 * attributes. Cell clicks use the stored hero to open the equipment, backpack or talent windows.
 */
using CoreSystem.Asset;
using GameObj;
using GameObj.Assistant;
using GameObj.Configs;
using System.Collections.Generic;
using UnityEngine;
using UserInterface.Basis;
using UserInterface.Controls;
using UserInterface.Data;
using UserInterface.Events;
using UserInterface.Windows;

namespace UserInterface.Windows
{
    /// <summary>
    /// 部将信息UI模板
    /// </summary>
    [AddComponentMenu("SylaNo/UIElement/CreatureInfoTemplate")]
    public class CreatureInfoTemplate : UIDataSource
    {
        [SerializeField]
        private GameObject creaturePropertyRoot = null;
        [SerializeField]
        private GameObject creatureGrowUpRoot = null;

        //武将功法模板列表
        private List<UIGridItem> talents = new List<UIGridItem>();
        //武将修为
        private List<UILabel> creatureProperty = new List<UILabel>();
        //武将成长值
        private List<UILabel> creatureGrowUp = new List<UILabel>();

        /// <summary>
        /// Equipment cells in the order OnEquipEnd received them. RefreshData and GetGuideObj index
        /// into this list.
        /// </summary>
        private List<UIGridItem> equips = new List<UIGridItem>();
        /// <summary>
        /// The hero shown last. It is null until RefreshData runs, and while it is null the click
        /// handlers return early or pass a fallback value.
        /// </summary>
        private ServantItemData servantItemData = null;

        private UIWindow win = null;

        /// <summary>
        /// Passes the window only to cells collected so far; cells added later do not receive it.
        /// </summary>
        public void SetWindow(UIWindow window)
        {
            win = window;
            for (int i = 0; i < equips.Count; ++i)
            {
                equips[i].SetWindow(win);
            }
            for (int i = 0; i < talents.Count; ++i)
            {
                talents[i].SetWindow(win);
            }
        }

        //初始化
        public void Init()
        {
            if (creaturePropertyRoot != null)
            {
                // Labels are appended in hierarchy order. RefreshData writes attack to index 0,
                // defense to 1 and HP to 2 in both lists.
                UILabel[] creatureProperties = creaturePropertyRoot.GetComponentsInChildren<UILabel>(true);
                creatureProperty.AddRange(creatureProperties);
            }
            if (creatureGrowUpRoot != null)
            {
                UILabel[] creatureGrowUps = creatureGrowUpRoot.GetComponentsInChildren<UILabel>(true);
                creatureGrowUp.AddRange(creatureGrowUps);
            }
        }

        //填充属性数据
        public void RefreshData(ServantItemData servantItemData)
        {
            this.servantItemData = servantItemData;

            for (int i = 0; i < equips.Count; ++i)
            {
                // i is the equipment key, but the cell is chosen by the config's equip_pos_, so an
                // item appears in the cell for its configured position. An item whose equip_pos_
                // is past the cell count is not shown.
                if (servantItemData.equips_.ContainsKey((sbyte)i))
                {
                    ItemDataBase item = servantItemData.equips_[(sbyte)i];
                    EquipCfgData equipCfgData = EquipCfgHelper.Instance.Get(item.class_id_);

                    if (equipCfgData.equip_pos_ < equips.Count)
                    {
                        equips[equipCfgData.equip_pos_].ShowItemInfo(item);
                        //判断装备
                        bool flag = CalcFunctionHelper.Instance.IsFateMember(item.class_id_, (sbyte)FateType.FATE_TYPE_2_EQUIP, servantItemData);
                        equips[equipCfgData.equip_pos_].ShowFate(flag);

                        //触发装备改变的指引
                        GuideManager.Instance.OnEquipmentChange();
                    }
                }
                else
                {
                    // An empty slot gets a null item and its slot number counted from 1.
                    equips[i].ShowItemInfo(null, i+1);
                    equips[i].ShowFate(false);
                }
            }

            for (int i = 0; i < talents.Count; ++i)
            {
                sbyte solt = (sbyte)i;
                // A learned talent is shown unmasked. An unlearned slot listed in
                // learned_talents_pos_ shows empty and unmasked. Any other slot is masked and
                // labelled with its unlock level.
                if (servantItemData.talents_.learned_talents_.ContainsKey(solt))
                {
                    //判断功法
                    bool flag = CalcFunctionHelper.Instance.IsFateMember(
                        servantItemData.talents_.learned_talents_[solt].class_id_, 
                        (sbyte)FateType.FATE_TYPE_2_TALENT, 
                        servantItemData);
                    talents[solt].ShowFate(flag);
                    talents[i].ShowMask(false);
                    talents[solt].ShowTalentInfo(servantItemData.talents_.learned_talents_[solt], solt);
                }
                else
                {
                    talents[solt].ShowFate(false);
                    if (servantItemData.talents_.learned_talents_pos_.ContainsKey(solt))
                    {
                        talents[i].ShowTalentInfo(null, solt);
                        talents[i].ShowMask(false);
                    }
                    else
                    {
                        talents[i].ShowTalentInfo(null, solt);
                        talents[i].ShowMask(true);

                        // The 99 is always replaced. Slot 3 takes talent_three_open_level_, and
                        // every other locked slot takes talent_four_open_level_, so a locked slot
                        // 2 also shows the four-open level.
                        short level = 99;
                        //三级功法
                        if (solt == 3)
                        {
                            level = ((GlobalConstCfg)GlobalConstCfgHelper.Instance).talent_three_open_level_;
                        }
                        //四级功法
                        else
                        {
                            level = ((GlobalConstCfg)GlobalConstCfgHelper.Instance).talent_four_open_level_;
                        }
                        talents[i].NameLabel.text = level.ToString() + "阶解锁";
                    }
                }
            }

            //武将初始属性
            ServantAttrCfg attr = ServantCfgHelper.Instance.GetAttrCfg(servantItemData.class_id_);

            //刷新总副将属性
            LocalPlayer player = DataProvider.SceneObjProvider.GetRealLocalPlayer();
            // Keep this order: assist totals are recomputed first, then the fight point for this
            // hero. GetAttrCalcResult, which takes no hero argument, is read only after both
            // calls.
            CalcFunctionHelper.Instance.CalcTotalAssistData(player.FullPlayerData.servant_bag_data_.items_, player.TotalAssistAttrs);
            //刷新武将战斗力
            CalcFunctionHelper.Instance.GetServantFightPoint(servantItemData, player.TotalAssistAttrs);

            //从最终属性计算中获取部将的(总属性-原始属性)
            int atk =(int)(attr.base_atk_ + attr.growing_atk_ * (servantItemData.level_ - 1));
            int def = (int)(attr.base_def_ + attr.growing_def_ * (servantItemData.level_ - 1));
            int hp = (int)(attr.base_hp_ + attr.growing_hp_ * (servantItemData.level_ - 1));

            //获取武将该类型属性
            int atkcur = CalcFunctionHelper.Instance.GetAttrCalcResult(AttrTypes.TypeAtk);
            int defcur = CalcFunctionHelper.Instance.GetAttrCalcResult(AttrTypes.TypeDef);
            int hpcur = CalcFunctionHelper.Instance.GetAttrCalcResult(AttrTypes.TypeHP);

            // The bracketed hex tag colors the bonus part. With atkcur 140 and atk 95, the label
            // reads 140 followed by (+45) in green.
            creatureProperty[0].text = (atkcur).ToString()+ "[00FF00](+" + (atkcur-atk)+ ")";
            creatureProperty[1].text = (defcur).ToString() + "[00FF00](+" + (defcur - def) + ")";
            creatureProperty[2].text = (hpcur).ToString() + "[00FF00](+" + (hpcur - hp) + ")";

            // The growth shown is (fabric_/1000 + grade_/10) times the config growth: fabric_
            // 1200, grade_ 1 and growing_atk_ 5 give 1.3 × 5 = 6.50.
            creatureGrowUp[0].text = string.Format("{0:f2}", (servantItemData.fabric_ / 1000.0f + servantItemData.grade_ / 10.0f) * attr.growing_atk_);
            creatureGrowUp[1].text = string.Format("{0:f2}", (servantItemData.fabric_ / 1000.0f + servantItemData.grade_ / 10.0f) * attr.growing_def_);
            creatureGrowUp[2].text = string.Format("{0:f2}", (servantItemData.fabric_ / 1000.0f + servantItemData.grade_ / 10.0f) * attr.growing_hp_);
            
        }

        /// <summary>
        /// Calls SetActive only when the state actually changes.
        /// </summary>
        public void Show(bool flag)
        {
            if (gameObject.activeSelf != flag)
            {
                gameObject.SetActive(flag);
            }
        }

        /// <summary>
        /// Returns the equipment cell used by a guide step, or null when index is past the
        /// collected cells.
        /// </summary>
        public GameObject GetGuideObj(int index)
        {
            GameObject obj = null;
            if (index < equips.Count)
            {
                obj = equips[index].gameObject;
            }
            return obj;
        }

        /// <summary>
        /// Returns the talent cell's transform, or null when index is past the collected cells.
        /// </summary>
        public Transform GetTalentCellTransform(int index)
        {
            Transform t = null;
            if(index<talents.Count)
            {
                t = talents[index].gameObject.transform;
            }
            return t;
        }

        /// <summary>
        /// Receives the spawned equipment cells. Each cell's Solt is its position i in items,
        /// counted even across entries that were skipped.
        /// </summary>
        private void OnEquipEnd(Object[] items)
        {
            if (items == null)
            {
                return;
            }
            for (int i = 0; i < items.Length; ++i)
            {
                GameObject item = items[i] as GameObject;

                if (item == null)
                {
                    continue;
                }

                UIGridItem gridItem = item.GetComponent<UIGridItem>();
                if (gridItem == null)
                {
                    continue;
                }

                gridItem.Solt = i;
                // Clicks report the slot number to OnClickEquip.
                gridItem.onClickEvent += OnClickEquip;
                gridItem.ShowName(true);
                gridItem.ShowNum(true);
                equips.Add(gridItem);
            }
        }

        private void OnTalentEnd(Object[] items)
        {
            if (items == null)
            {
                return;
            }
            for (int i = 0; i < items.Length; ++i)
            {
                GameObject item = items[i] as GameObject;

                if (item == null)
                {
                    continue;
                }

                UIGridItem gridItem = item.GetComponent<UIGridItem>();
                if (gridItem == null)
                {
                    continue;
                }

                gridItem.Solt = i;
                // Talent clicks go to OnOpenTalent. Unlike equipment cells, no count is shown.
                gridItem.onClickEvent += OnOpenTalent;
                gridItem.ShowName(true);
                talents.Add(gridItem);
            }
        }

        private void OnClickEquip(int index)
        {
            sbyte solt = (sbyte)index;
            // The slot is recorded even when no hero is loaded; the hero's ID is recorded only
            // when one is.
            DataProvider.EnvDataMgr.ChangeEquipPos = solt;
            if (servantItemData == null)
            {
                return;
            }
            DataProvider.EnvDataMgr.ChangeEquiper = servantItemData.guid_;
            if (servantItemData.equips_.ContainsKey(solt))
            {
                // An occupied slot opens the item popup with that item; an empty slot opens the
                // backpack.
                UIManager.Show<EquipPopUpWindow>(new object[] { servantItemData.equips_[solt], 1 });
            }
            else
            {
                UIManager.Show<BackPackWindow>(new object[] { true });
            }
        }

        private void OnOpenTrain(UIEventDispatcher send)
        {
            if (servantItemData == null)
            {
                // Without a hero, 0 as a short is passed in place of a unique ID.
                UIManager.Show<TrainPopUpWindow>(new object[] { (short)0 });
            }
            else
            {
                UIManager.Show<TrainPopUpWindow>(new object[] { servantItemData.guid_ });
            }
        }

        private void OnOpenTalent(int index)
        {
            sbyte solt = (sbyte)index;
            ItemDataBase talent = null;
            if (servantItemData == null)
            {
                return;
            }

            // Slot 0 opens the popup with the level-up button only; other slots also offer
            // changing the talent.
            foreach (var item in servantItemData.talents_.learned_talents_)
            {
                if (item.Key == solt)
                {
                    talent = item.Value;
                    if (solt == 0)
                    {
                        UIManager.Show<TalentPopUpWindow>(new object[] { new TalentPopUpWindowData(servantItemData.guid_, talent, solt, TalentPopUpWindowData.BUTTON_TYPE_LEVELUP) });
                    }
                    else
                    {
                        UIManager.Show<TalentPopUpWindow>(new object[] { new TalentPopUpWindowData(servantItemData.guid_, talent, solt, TalentPopUpWindowData.BUTTON_TYPE_LEVELUP_AND_CHANGE) });
                    }
                    break;
                }
            }

            // When this slot has no learned talent, the talent window opens for equipping one into
            // it.
            if (talent == null)
            {
                UIManager.Show<TalentWindow>(new object[] { new TalentWindowEquipData(servantItemData.guid_, solt), false });
            }
        }
    }
}
