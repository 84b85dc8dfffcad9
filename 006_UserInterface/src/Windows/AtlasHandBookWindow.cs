/*
 * Builds an atlas handbook browser with three tabs (servants, talents and equipment), a row of
 * filter buttons and a grid of entries. On initialization it hooks both list views and builds flat
 * sorted lists and per-group maps from the config helpers, keeping only entries that have a fate
 * record. Each show reads the tab and button from the request data and calls RefreshData, which
 * sizes both lists. The list views then call FillBtnData and FillData for each cell, using the tab
 * control's selectIndex and selectBtnIndex. Picking a button refreshes the grid, and picking an
 * entry looks up its fate record and opens the popup window.
 */
namespace UserInterface.Windows {
    using System;
    using System.Collections.Generic;
    using CoreSystem;
    using CoreSystem.Assistant;
    using CoreSystem.Basis;
    using GameData;
    using GameObj;
    using GameObj.Configs;
    using UnityEngine;
    using UserInterface;
    using UserInterface.Basis;
    using UserInterface.Controls;

    [AddComponentMenu("SylaNo/UIWindows/AtlasHandBookWindow")]
    public class AtlasHandBookWindow : UIWindow {
        //--------------------------------------------------------
        public AtlasHandBookWindow() {
        }

        //--------------------------------------------------------
        protected override bool OnInitialized() {
            // The binders and select handlers are attached before Init and the first show, so any
            // Refresh already has FillData and FillBtnData to fill its cells; each pair is hooked
            // only when its serialized list is assigned.
            if (item_UIListView != null) {
                item_UIListView.selectItemEvent += SelectItem;
                item_UIListView.dataBinder += FillData;
            }

            if (btn_UIListView != null) {
                btn_UIListView.selectItemEvent += SelectBtnItem;
                btn_UIListView.dataBinder += FillBtnData;
            }

            // Init runs here and not on each show, so the cached lists and group maps are built
            // during initialization rather than on every show.
            Init();

            return base.OnInitialized();
        }

        protected override void OnPreShow() {
            UIManager.ClearRollback();

            int selectTabIndex = 0;
            int selectBtnIndex = 0;
            // Request data of length two supplies the tab and the button, and length one supplies
            // only the tab. Any other length, or no data, leaves both at 0: the first tab with the
            // all-entries button. Elements are unboxed as int, so a boxed value of another type
            // throws an InvalidCastException.
            if (requestDataArray != null) {
                if (requestDataArray.Length == 2) {
                    selectTabIndex = (int)requestDataArray[0];
                    selectBtnIndex = (int)requestDataArray[1];
                } else if (requestDataArray.Length == 1) {
                    selectTabIndex = (int)requestDataArray[0];
                }
            }
            // The tab must be set here because the binders read the tab control's selectIndex
            // rather than the arguments given to RefreshData.
            this.m_UITabControl.selectIndex = selectTabIndex;
            this.selectBtnIndex = selectBtnIndex;
            RefreshData(this.m_UITabControl.selectIndex, this.selectBtnIndex);
            base.OnPreShow();
        }

        //--------------------------------------------------------
        [SerializeField]
        private UIListView item_UIListView = null;
        [SerializeField]
        private UIListView btn_UIListView = null;
        [SerializeField]
        private UITabControl m_UITabControl = null;

        /// <summary>
        /// Flat lists of the entries that have a fate record, sorted by Init; button 0 shows these.
        /// </summary>
        List<ServantAttrCfg> servantsAll = new List<ServantAttrCfg>();
        List<EquipCfgData> equipsAll = new List<EquipCfgData>();
        List<TalentCfgData> talentsAll = new List<TalentCfgData>();

        /// <summary>
        /// The same entries split into groups, each keeping the sorted order. Servants are grouped
        /// by job_, equipment by equip_pos_ and talents by passive or active type; button n shows
        /// the group under key n-1.
        /// </summary>
        Map<sbyte, List<ServantAttrCfg>> servantPartArray = new Map<sbyte, List<ServantAttrCfg>>();
        Map<sbyte, List<EquipCfgData>> equipPartArray = new Map<sbyte, List<EquipCfgData>>();
        Map<sbyte, List<TalentCfgData>> talentPartArray = new Map<sbyte, List<TalentCfgData>>();

        /// <summary>
        /// Index of the chosen filter button, where 0 means all entries and n means group key n-1;
        /// the binders and GetAtlasHandBookFate read it.
        /// </summary>
        private int selectBtnIndex = 0;

        void Init() {
            equipsAll.Clear();
            talentsAll.Clear();
            servantsAll.Clear();

            Map<int, EquipCfgData> mapEquipData = EquipCfgHelper.Instance.datas_;
            Map<int, TalentCfgData> mapTalentData = TalentCfgHelper.Instance.talent_;
            Map<short, ServantAttrCfg> mapServantData = ServantCfgHelper.Instance.attr_base_cfgs_;

            // Fate records per type, keyed by the id an entry must match to be listed: class_id_
            // for servants and equipment, id_ for talents.
            Map<int, AtlasHandBookFate> mapHeroFateData = AtlasFateCfgDataHelper.Instance.data_[(sbyte)AtlasHandBookFateType.Servant];
            Map<int, AtlasHandBookFate> mapTalentFateData = AtlasFateCfgDataHelper.Instance.data_[(sbyte)AtlasHandBookFateType.Talent];
            Map<int, AtlasHandBookFate> mapEquipFateData = AtlasFateCfgDataHelper.Instance.data_[(sbyte)AtlasHandBookFateType.Equip];

            // For each servant, the servant fate keys are scanned and the servant is added on the
            // first match; the break keeps it from being added twice. The cost grows as servants
            // times fate records.
            mapServantData.Begin();
            while (mapServantData.Next()) {
                mapHeroFateData.Begin();
                while (mapHeroFateData.Next()) {
                    //只有配置了缘分的英雄才有继续天赋/符石/装备继续排序
                    if (mapServantData.Value.class_id_ == mapHeroFateData.Key) {
                        servantsAll.Add(mapServantData.Value);
                        break;
                    }
                }
            }

            mapEquipData.Begin();
            while (mapEquipData.Next()) {
                mapEquipFateData.Begin();
                while (mapEquipFateData.Next()) {
                    //只有配置了缘分的英雄才有继续天赋/符石/装备继续排序
                    if (mapEquipData.Value.class_id_ == mapEquipFateData.Key) {
                        equipsAll.Add(mapEquipData.Value);
                        break;
                    }
                }
            }

            mapTalentData.Begin();
            while (mapTalentData.Next()) {
                mapTalentFateData.Begin();
                while (mapTalentFateData.Next()) {
                    //只有配置了缘分的英雄才有继续天赋/符石/装备继续排序
                    if (mapTalentData.Value.id_ == mapTalentFateData.Key) {
                        talentsAll.Add(mapTalentData.Value);
                        break;
                    }
                }
            }

            // Higher quality_ comes first, then lower class_id_. For example, qualities 3 and 5
            // put the 5 first, and two quality-5 servants with class ids 12 and 7 come out as 7,
            // 12.
            servantsAll.Sort(delegate(ServantAttrCfg a, ServantAttrCfg b) {
                int compareVal = b.quality_.CompareTo(a.quality_);
                int compareVal2 = a.class_id_.CompareTo(b.class_id_);
                if (compareVal != 0) return compareVal;
                if (compareVal2 != 0) return compareVal2;
                return 0;
            });

            // Equipment is ordered by default_quality_ descending, then equip_pos_ ascending, then
            // class_id_ ascending.
            equipsAll.Sort(delegate(EquipCfgData a, EquipCfgData b) {
                int compareVal = b.default_quality_.CompareTo(a.default_quality_);
                int compareVal2 = a.equip_pos_.CompareTo(b.equip_pos_);
                int compareVal3 = a.class_id_.CompareTo(b.class_id_);
                if (compareVal != 0) return compareVal;
                if (compareVal2 != 0) return compareVal2;
                if (compareVal3 != 0) return compareVal3;
                return 0;
            });

            // Talents are ordered by quality_ descending, then id_ ascending.
            talentsAll.Sort(delegate(TalentCfgData a, TalentCfgData b) {
                int compareVal = b.quality_.CompareTo(a.quality_);
                int compareVal2 = a.id_.CompareTo(b.id_);
                if (compareVal != 0) return compareVal;
                if (compareVal2 != 0) return compareVal2;
                return 0;
            });

            //按职业/位置重新排序
            for (int i = 0; i < servantsAll.Count; ++i) {
                // Grouping runs after sorting, so appending in list order leaves each group sorted
                // the same way; the first entry seen for a key creates that key's list.
                if (servantPartArray.ContainsKey((sbyte)servantsAll[i].job_)) {
                    servantPartArray[(sbyte)servantsAll[i].job_].Add(servantsAll[i]);
                } else {
                    servantPartArray[(sbyte)servantsAll[i].job_] = new List<ServantAttrCfg>();
                    servantPartArray[(sbyte)servantsAll[i].job_].Add(servantsAll[i]);
                }
            }

            for (int i = 0; i < equipsAll.Count; ++i) {
                if (equipPartArray.ContainsKey((sbyte)equipsAll[i].equip_pos_)) {
                    equipPartArray[(sbyte)equipsAll[i].equip_pos_].Add(equipsAll[i]);
                } else {
                    equipPartArray[(sbyte)equipsAll[i].equip_pos_] = new List<EquipCfgData>();
                    equipPartArray[(sbyte)equipsAll[i].equip_pos_].Add(equipsAll[i]);
                }
            }

            for (int i = 0; i < talentsAll.Count; ++i) {
                // Talents whose attr_type_ is External_Attr go under the Passive_Talent key, and
                // every other attr type goes under Active_Talent, so the talent tab has at most
                // two groups.
                if (talentsAll[i].attr_type_ == (sbyte)AttrType.External_Attr) {
                    if (talentPartArray.ContainsKey((sbyte)TalentMainType.Passive_Talent)) {
                        talentPartArray[(sbyte)TalentMainType.Passive_Talent].Add(talentsAll[i]);
                    } else {
                        talentPartArray[(sbyte)TalentMainType.Passive_Talent] = new List<TalentCfgData>();
                        talentPartArray[(sbyte)TalentMainType.Passive_Talent].Add(talentsAll[i]);
                    }
                } else {
                    if (talentPartArray.ContainsKey((sbyte)TalentMainType.Active_Talent)) {
                        talentPartArray[(sbyte)TalentMainType.Active_Talent].Add(talentsAll[i]);
                    } else {
                        talentPartArray[(sbyte)TalentMainType.Active_Talent] = new List<TalentCfgData>();
                        talentPartArray[(sbyte)TalentMainType.Active_Talent].Add(talentsAll[i]);
                    }
                }
            }
        }

        //--------------------------------------------------------
        private void RefreshData(int tabIndex, int btnIndex) {
            // == 0 / 武将
            if (tabIndex == 0) {
                // One button per group plus the leading all-entries button; for example, three job
                // groups give four buttons.
                btn_UIListView.Refresh(btnIndex, servantPartArray.Count + 1); // 所有职业 + 1
                if (btnIndex == 0) {
                    item_UIListView.Refresh(0, servantsAll.Count);
                } else {
                    // Button n reads the group keyed n-1, so button 2 shows key 1; the grid is
                    // refreshed from index 0 every time.
                    item_UIListView.Refresh(0, servantPartArray[(sbyte)(btnIndex - 1)].Count);
                }
            }//== 1 /天赋
            else if (tabIndex == 1) {
                btn_UIListView.Refresh(btnIndex, talentPartArray.Count + 1);
                if (btnIndex == 0) {
                    item_UIListView.Refresh(0, talentsAll.Count);
                } else {
                    item_UIListView.Refresh(0, talentPartArray[(sbyte)(btnIndex - 1)].Count);
                }
            }//== 2 / 装备
            else if (tabIndex == 2) {
                btn_UIListView.Refresh(btnIndex, equipPartArray.Count + 1);
                if (btnIndex == 0) {
                    item_UIListView.Refresh(0, equipsAll.Count);
                } else {
                    item_UIListView.Refresh(0, equipPartArray[(sbyte)(btnIndex - 1)].Count);
                }
            }
        }


        private void SelectItem(GameObject obj, int index) {
            // Resolves the clicked grid index to a fate record using the current tab and button.
            AtlasHandBookFate fateAtlasCfg = GetAtlasHandBookFate(this.m_UITabControl.selectIndex, this.selectBtnIndex, index);
            if (fateAtlasCfg != null) {
                DebugHelper.Log("选择图鉴ID：" + fateAtlasCfg.class_id_);
                // The popup receives the tab index cast to sbyte and the fate record's class_id_.
                UIManager.Show<AtlasPopUpWindow>((sbyte)this.m_UITabControl.selectIndex, fateAtlasCfg.class_id_);
            }

        }

        /// <summary>
        /// 格式化获取对应的配置
        /// </summary>
        private AtlasHandBookFate GetAtlasHandBookFate(int tabIndex, int btnIndex, int itemIndex) {
            // The id stays -1 if the tab is not 0 to 2 or no loop step matches the button, and
            // that -1 is then passed to the lookup.
            int id = -1;
            AtlasHandBookFateType atlasType = AtlasHandBookFateType.Servant;
            // == 0 / 武将
            if (tabIndex == 0) {
                atlasType = AtlasHandBookFateType.Servant;
                if (btnIndex == 0) {
                    id = servantsAll[itemIndex].class_id_;
                } else {
                    // The loop matches only when btnIndex lies between 1 and the group count, and
                    // then it reads key btnIndex-1, the same key that RefreshData and FillData
                    // use.
                    for (int i = 1; i < servantPartArray.Count + 1; ++i) {
                        if (btnIndex == i) {
                            id = servantPartArray[(sbyte)(i - 1)][itemIndex].class_id_;
                            break;
                        }
                    }
                }
            }//== 1 /天赋
            else if (tabIndex == 1) {
                atlasType = AtlasHandBookFateType.Talent;
                if (btnIndex == 0) {
                    id = talentsAll[itemIndex].id_;
                } else {
                    for (int i = 1; i < talentPartArray.Count + 1; ++i) {
                        if (btnIndex == i) {
                            id = talentPartArray[(sbyte)(i - 1)][itemIndex].id_;
                            break;
                        }
                    }
                }
            }//== 2 / 装备
            else if (tabIndex == 2) {
                atlasType = AtlasHandBookFateType.Equip;
                if (btnIndex == 0) {
                    id = equipsAll[itemIndex].class_id_;
                } else {
                    for (int i = 1; i < equipPartArray.Count + 1; ++i) {
                        if (btnIndex == i) {
                            id = equipPartArray[(sbyte)(i - 1)][itemIndex].class_id_;
                            break;
                        }
                    }
                }
            }
            return AtlasFateCfgDataHelper.Instance.Get((sbyte)atlasType, id);
        }

        //--------------------------------------------------------
        private void SelectBtnItem(GameObject obg, int index) {
            // The choice is stored first because RefreshData redraws the buttons, and FillBtnData
            // compares each index with selectBtnIndex to set the mask.
            selectBtnIndex = index;
            RefreshData(m_UITabControl.selectIndex, this.selectBtnIndex);
        }

        //--------------------------------------------------------
        private bool FillData(UIListView sender, GameObject go, int index) {
            // Cells are filled from the same list that RefreshData counted: the flat list for
            // button 0, otherwise the group under key selectBtnIndex-1.
            if (m_UITabControl.selectIndex == 0) {
                AtlasHandBookTemplate template = go.GetComponent<AtlasHandBookTemplate>();
                template.item.SetWindow(this);
                // Only class_id_ is set on the servant data before ShowServantInfo is called with
                // 0.
                ServantItemData serverItemData = new ServantItemData();
                if (this.selectBtnIndex == 0) {
                    serverItemData.class_id_ = servantsAll[index].class_id_;
                } else {
                    serverItemData.class_id_ = servantPartArray[(sbyte)(selectBtnIndex - 1)][index].class_id_;
                }
                template.item.ShowServantInfo(serverItemData, 0);
            }//== 1 /天赋 
            else if (m_UITabControl.selectIndex == 1) {
                AtlasHandBookTemplate template = go.GetComponent<AtlasHandBookTemplate>();
                if (this.selectBtnIndex == 0) {
                    // Talents are shown by id_ with a fixed 1 as the last argument, whereas
                    // equipment passes its default_quality_ in that position.
                    template.item.ShowItem(this, talentsAll[index].id_, 1);
                } else {
                    template.item.ShowItem(this, talentPartArray[(sbyte)(selectBtnIndex - 1)][index].id_, 1);
                }
            }//== 2 / 装备
            else if (m_UITabControl.selectIndex == 2) {
                AtlasHandBookTemplate template = go.GetComponent<AtlasHandBookTemplate>();
                if (this.selectBtnIndex == 0) {
                    template.item.ShowItem(this, equipsAll[index].class_id_, equipsAll[index].default_quality_);
                } else {
                    template.item.ShowItem(this, equipPartArray[(sbyte)(selectBtnIndex - 1)][index].class_id_, equipPartArray[(sbyte)(selectBtnIndex - 1)][index].default_quality_);
                }
            }
            // Returns true for every index, including a tab outside 0 to 2, where the cell is left
            // untouched.
            return true;
        }

        //--------------------------------------------------------
        private bool FillBtnData(UIListView sender, GameObject go, int index) {
            AtlasHandBookBtnTemplate template = go.GetComponent<AtlasHandBookBtnTemplate>();
            // Index 0 is the all-entries button with a fixed label. Every other button looks up a
            // localization key built from a per-tab prefix and index-1; for example, button 3 on
            // the first tab reads JobName2.
            if (index == 0) {
                template.btnName.text = "全部";
            } else if (m_UITabControl.selectIndex == 0) {
                template.btnName.text = Localization.Get("JobName" + (index - 1));
            } else if (m_UITabControl.selectIndex == 1) {
                template.btnName.text = Localization.Get("TalentName" + (index - 1));
            } else if (m_UITabControl.selectIndex == 2) {
                template.btnName.text = Localization.Get("EquipPositionName" + (index - 1));
            }
            // The mask is on only for the selected button, so redrawing the list moves the
            // highlight.
            if (this.selectBtnIndex == index) {
                template.maskSprite.SetActive(true);
            } else {
                template.maskSprite.SetActive(false);
            }
            return true;
        }

        //--------------------------------------------------------
        public void OnTabChange() {
            // Switching tabs always goes back to the all-entries button, because group counts
            // differ between tabs and the talent tab has at most two groups.
            selectBtnIndex = 0;
            // Refresh runs only while UITabControl.current.value is true; otherwise the call just
            // resets the button index.
            if (UITabControl.current.value) {
                RefreshData(m_UITabControl.selectIndex, this.selectBtnIndex);
            }
        }
    }
}
