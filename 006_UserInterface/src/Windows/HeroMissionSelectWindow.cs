/*
 * A window that lists hero missions taken from the chapter configuration, sorted by required
 * stars, and shows details for the selected one. FillWindowData rebuilds the list on every refresh
 * and picks the selection from either a mission ID passed in the request or the list's begin
 * index. Selecting a row or making the initial pick fills two panels: HeroMissionInfoElement shows
 * costs, remaining tries, power and rewards, and HeadTextureElement loads the head and name art.
 * The mission-info panel records three flags, open, tries left and item available. The enter and
 * auto handlers check these flags in that order before raising their events, so the panel must be
 * filled before either handler runs.
 */
using UnityEngine;
using UserInterface.Basis;
using UserInterface.Controls;
using CoreSystem.Basis;
using System;
using GameCommon;
using System.Collections.Generic;
using GameObj.Configs;
using CoreSystem.Assistant;
using GameObj.Assistant;
using UserInterface.Events;
using UserInterface.Data;
using GameObj;

namespace UserInterface.Windows
{
    /// <summary>
    /// 英雄关卡
    /// </summary>
    [AddComponentMenu("SylaNo/UIWindows/HeroMissionSelectWindow")]
    public class HeroMissionSelectWindow : UIWindow
    {
        #region 界面
        #region 关卡信息
        /// <summary>
        /// The detail panel for the selected mission. FillData computes the open, tries-left and
        /// item flags that the window's button handlers read later.
        /// </summary>
        [System.Serializable, HideInInspector]
        sealed class HeroMissionInfoElement
        {
            /// <summary>
            /// All three flags are reset to true at the start of FillData and cleared only by a
            /// failed check, so their values describe the last mission filled.
            /// </summary>
            public bool hasItem = false;
            public bool hasCount = false;
            public bool hasOpen = false;

            [SerializeField]
            private UILabel costLabel = null;
            [SerializeField]
            private UILabel lostCntlabel = null;
            [SerializeField]
            private UILabel rewardLabel = null;
            [SerializeField]
            private UILabel fightingCapacity = null;

            [SerializeField]
            private Color defColor = Color.white;
            [SerializeField]
            private Color warringColor = Color.red;

            /// <summary>
            /// Filled through InitRewardItemCell from OnDuplicateEnd. FillData stops drawing
            /// rewards when it runs out of cells, so no rewards appear until the cells are
            /// registered.
            /// </summary>
            private List<UIGridItem> rewardItemCells = new List<UIGridItem>();

            [HideInInspector]
            public int needItemClassID = 0;
            [HideInInspector]
            public short curMissionID = 0;

            /// <summary>
            /// Item requirements come from a fresh config lookup by scene number rather than from
            /// the passed info, while the star requirement comes from info itself.
            /// </summary>
            public void FillData(UIWindow win, HeroMissionInfo info)
            {
                hasCount = true;
                hasItem = true;
                hasOpen = true;

                curMissionID = info.scene_no_;

                LocalPlayer player = DataProvider.SceneObjProvider.GetRealLocalPlayer();
                FullPlayerInfo fullp = DataProvider.LocalFullPlayerData;

                SceneCfgDataHelper missionCfg = SceneCfgHelper.Instance.Get(info.scene_no_);

                HeroMissionInfo hInfo = null;
                ChapterCfgHelper.Instance.hero_missions_.TryGetValue(info.scene_no_, out hInfo);

                needItemClassID = hInfo.need_item_classid_;
                int curItemCnt = player.GetItemCount(needItemClassID);
                // With 2 items held against a need of 5, the label is wrapped in the configured
                // warning colour and hasItem becomes false.
                if (curItemCnt < hInfo.need_item_count_)
                {
                    // 消耗体力不满足
                    costLabel.text = ColorCfgHelper.Instance.Get("条件不足") + curItemCnt + " / " + hInfo.need_item_count_ + "[-]";
                    hasItem = false;
                }
                else
                {
                    costLabel.text = curItemCnt + " / " + hInfo.need_item_count_;
                }

                InstanceEntryCfg instanceEntryCfg = missionCfg.data.entry_cfg_;
                // Without an entry-limit record the mission counts as untried, so it shows the
                // maximum against itself.
                if (fullp.mission_track_.mission_limit_.ContainsKey(info.scene_no_))
                {
                    // 查找该关卡进入记录
                    MissionLimit ml = fullp.mission_track_.mission_limit_[info.scene_no_];

                    // Remaining tries are the configured maximum minus manual and automatic tries;
                    // for example, 5 - 3 - 2 = 0 clears hasCount.
                    int lastCnt = instanceEntryCfg.max_reenter_count_ - ml.try_times_ - ml.auto_try_times_;
                    if (lastCnt == 0)
                    {
                        // 剩余挑战次数不足
                        lostCntlabel.text = ColorCfgHelper.Instance.Get("条件不足") + lastCnt + " / " + instanceEntryCfg.max_reenter_count_; ;
                        hasCount = false;
                    }
                    else
                    {
                        lostCntlabel.text = lastCnt + " / " + instanceEntryCfg.max_reenter_count_;
                    }
                }
                else
                {
                    lostCntlabel.text = instanceEntryCfg.max_reenter_count_ + " / " + instanceEntryCfg.max_reenter_count_;
                }

                // 判断是否已开启
                int stars = DataProvider.LocalFullPlayerData.mission_track_.stars_count_;
                if (info.need_stars_ > stars)
                {
                    hasOpen = false;
                }

                // The recommended level's base fighting capacity is the shown requirement. The
                // label turns the warning colour when the player's computed fight point is below
                // it. An unknown level shows 0.
                LevelAttrData lvld = LevelAttrCfgHelper.Instance.Get(instanceEntryCfg.recommend_level_);
                if (lvld == null)
                {
                    if (fightingCapacity != null)
                    {
                        fightingCapacity.text = "0";
                    }
                }
                else
                {
                    // Assist attributes are recalculated from the servant bag into
                    // player.TotalAssistAttrs before the fight point is read, because
                    // GetPlayerFightPoint takes those totals.
                    CalcFunctionHelper.Instance.CalcTotalAssistData(player.FullPlayerData.servant_bag_data_.items_, player.TotalAssistAttrs);
                    int power = CalcFunctionHelper.Instance.GetPlayerFightPoint(player.FullPlayerData, player.TotalAssistAttrs);
                    int needPower = (int)lvld.base_fighting_capacity_;
                    if (power >= needPower)
                    {
                        if (fightingCapacity != null)
                        {
                            fightingCapacity.color = defColor;
                        }
                    }
                    else
                    {
                        if (fightingCapacity != null)
                        {
                            fightingCapacity.color = warringColor;
                        }
                    }
                    if (fightingCapacity != null)
                    {
                        fightingCapacity.text = needPower.ToString();
                    }
                }



                MissionStaticReward msr;
                // The reward label shows only the static reward whose key is the globally
                // configured hero-mission money ID, or 0 when the mission has none.
                if (missionCfg.missionCfg.data.static_rewards_.TryGetValue(GlobalConstCfgHelper.Instance.hero_mission_reward_money_id_, out msr))
                {
                    rewardLabel.text = msr.count_.ToString();
                }
                else
                {
                    rewardLabel.text = "0";
                }

                #region 奖励显示
                // Cells are used in a fixed order: gold, silver, servant experience, experience,
                // then item previews. Each non-zero amount takes the next cell, and the method
                // returns as soon as the cells run out.
                int cellIdx = 0;

                if (rewardItemCells.Count <= cellIdx)
                {
                    return;
                }

                // 物品奖励
                if (missionCfg.missionCfg.data.max_reward_gold_ != 0)
                {
                    rewardItemCells[cellIdx].ShowMoney(win, missionCfg.missionCfg.data.max_reward_gold_, 1);
                    ++cellIdx;

                    if (rewardItemCells.Count <= cellIdx)
                    {
                        return;
                    }
                }

                if (missionCfg.missionCfg.data.max_reward_silver_ != 0)
                {
                    rewardItemCells[cellIdx].ShowMoney(win, missionCfg.missionCfg.data.max_reward_silver_, 0);
                    ++cellIdx;

                    if (rewardItemCells.Count <= cellIdx)
                    {
                        return;
                    }
                }

                if (missionCfg.missionCfg.data.max_reward_servant_exp_ != 0)
                {
                    rewardItemCells[cellIdx].ShowExp(win, missionCfg.missionCfg.data.max_reward_servant_exp_, 1);
                    ++cellIdx;

                    if (rewardItemCells.Count <= cellIdx)
                    {
                        return;
                    }
                }

                if (missionCfg.missionCfg.data.max_reward_exp_ != 0)
                {
                    rewardItemCells[cellIdx].ShowExp(win, missionCfg.missionCfg.data.max_reward_exp_, 0);
                    ++cellIdx;

                    if (rewardItemCells.Count <= cellIdx)
                    {
                        return;
                    }
                }
                // Leftover cells show previews in order and hide the rest. With 6 cells, where
                // gold and experience take cells 0 and 1 and there are 3 previews, cells 2 to 4
                // show the previews and cell 5 is hidden.
                List<MissionRewardPreview> rps = missionCfg.missionCfg.data.reward_item_preview_;
                int downIndex = 0;
                for (int i = cellIdx; i < rewardItemCells.Count; i++)
                {
                    if (rps.Count > downIndex)
                    {
                        ItemDataBase item = new ItemDataBase();
                        item.class_id_ = rps[downIndex].id_;
                        item.count_ = rps[downIndex].count_;
                        ItemCfgDataHelper icdh = ItemCfgHelper.Instance.Get(item.class_id_);
                        //装备
                        if (icdh.equipData != null)
                        {
                            ItemExtraAttrChangeInfo iacInfo = new ItemExtraAttrChangeInfo();
                            iacInfo.attr_type_ = (sbyte)StarAttrTypeEnum.SATE_STAR;
                            iacInfo.val_ = rps[downIndex].quality_;
                            item.extra_attrs_.Add(iacInfo);
                        }

                        rewardItemCells[i].ShowItem(win, item);
                        rewardItemCells[i].gameObject.SetActive(true);
                        ++downIndex;
                    }
                    else
                    {
                        rewardItemCells[i].gameObject.SetActive(false);
                    }
                }
                #endregion

            }
            public void InitRewardItemCell(UIGridItem itemcell)
            {
                rewardItemCells.Add(itemcell);
            }
        }
        #endregion

        #region 头像、文字特效
        /// <summary>
        /// Loads the head and name art for the selected mission. Each texture is hidden when its
        /// path is empty; otherwise it is shown and loaded from the Head or Text folder
        /// respectively.
        /// </summary>
        [Serializable, HideInInspector]
        sealed class HeadTextureElement
        {
            [SerializeField]
            private UITexture headTexture = null;

            [SerializeField]
            private UITexture nameTexture = null;

            public void FillTextureData(UIWindow win, HeroMissionTextureInfo info)
            {
                if (info.icon_path_ == string.Empty)
                {
                    if (headTexture.gameObject.activeSelf)
                    {
                        headTexture.gameObject.SetActive(false);
                    }
                }
                else
                {
                    if (!headTexture.gameObject.activeSelf)
                    {
                        headTexture.gameObject.SetActive(true);
                    }

                    win.RequestLoad("Textures/UI/Head/" + info.icon_path_, headTexture);
                    win.BeginLoad();
                }

                if (info.name_path_ == string.Empty)
                {
                    if (nameTexture.gameObject.activeSelf)
                    {
                        nameTexture.gameObject.SetActive(false);
                    }
                }
                else
                {
                    if (!nameTexture.gameObject.activeSelf)
                    {
                        nameTexture.gameObject.SetActive(true);
                    }

                    win.RequestLoad("Textures/UI/Text/" + info.name_path_, nameTexture);
                    win.BeginLoad();
                }
            }
        }
        #endregion

        [SerializeField]
        private HeroMissionInfoElement heroMissionInfoElement = null;
        [SerializeField]
        private HeadTextureElement headTextureElement = null;

        [SerializeField]
        private UIListView listViewElement = null;
        #endregion

        #region 参数与数据
        /// <summary>
        /// Rebuilt by FillWindowData and read by the list binder, so its order is also the list
        /// view's row order.
        /// </summary>
        private List<HeroMissionInfo> heroMissionList = new List<HeroMissionInfo>();

        /// <summary>
        /// A mission ID from the request to select on the next fill. It is cleared after use and on
        /// hide.
        /// </summary>
        private short quickMissionID = 0;
        /// <summary>
        /// The scene number of the selected mission. The binder compares against it to decide which
        /// row shows its selection tag.
        /// </summary>
        private short selectMissionID = 0;
        #endregion

        #region 回调方法
        private void InitListViewElement()
        {
            listViewElement.dataBinder = ListViewDataBinder;
            listViewElement.selectItemEvent += ListViewSelectItemEvent;
        }

        /// <summary>
        /// Clicking the mission already shown in the detail panel does nothing. Otherwise the row
        /// at the list view's SelectIndex, or row 0 when that is -1, is deselected before the
        /// clicked row is highlighted and both panels are refilled.
        /// </summary>
        private void ListViewSelectItemEvent(GameObject param1, int param2)
        {
            HeroMissionSelectListItem curCellInfo = param1.GetComponent<HeroMissionSelectListItem>();

            if (curCellInfo.curData.scene_no_ == heroMissionInfoElement.curMissionID)
            {
                return;
            }

            selectMissionID = curCellInfo.curData.scene_no_;

            GameObject lastBtn = null;
            if (listViewElement.SelectIndex == -1)
            {
                lastBtn = listViewElement.GetItem(0);
            }
            else
            {
                lastBtn = listViewElement.GetItem(listViewElement.SelectIndex);
            }

            if (lastBtn != null)
            {
                HeroMissionSelectListItem lastCellInfo = lastBtn.GetComponent<HeroMissionSelectListItem>();
                lastCellInfo.ChangeSelect(false);
            }

            curCellInfo.ChangeSelect(true);
            heroMissionInfoElement.FillData(this, curCellInfo.curData);
            headTextureElement.FillTextureData(this, curCellInfo.curData.texture_info_);
        }

        /// <summary>
        /// Rows past the end of heroMissionList are bound empty and hidden. The method always
        /// reports success.
        /// </summary>
        private bool ListViewDataBinder(UIListView sender, GameObject go, int index)
        {
            HeroMissionSelectListItem cellInfo = go.GetComponent<HeroMissionSelectListItem>();
            if (heroMissionList.Count > index)
            {
                bool select = heroMissionList[index].scene_no_ == selectMissionID;
                cellInfo.FillData(this, heroMissionList[index], select);
            }
            else
            {
                cellInfo.FillData(this);
            }

            return true;
        }
        #endregion

        #region 重载方法
        protected override bool OnInitialized()
        {
            InitListViewElement();

            return base.OnInitialized();
        }

        protected override bool OnPrepared()
        {
            return base.OnPrepared();
        }

        /// <summary>
        /// A non-null requestData must convert to a 16-bit mission ID; it becomes the mission to
        /// preselect.
        /// </summary>
        protected override void OnRefresh()
        {
            if (requestData != null)
            {
                quickMissionID = Convert.ToInt16(requestData);
            }
            else
            {
                quickMissionID = 0;
            }
            FillWindowData();


            base.OnRefresh();
        }

        protected override void OnPostShow()
        {
            base.OnPostShow();
        }

        /// <summary>
        /// Resetting BeginIndex to 0 makes the next fill select the first mission again unless a
        /// mission ID is requested.
        /// </summary>
        protected override void OnPostHide()
        {
            listViewElement.BeginIndex = 0;

            selectMissionID = 0;
            quickMissionID = 0;

            base.OnPostHide();
        }
        #endregion

        #region 私有方法
        /// <summary>
        /// Missions whose scene config is missing, or whose lookup by key fails, are logged and
        /// skipped. The value added is the iterator's current Value.
        /// </summary>
        private void FillWindowData()
        {
            heroMissionList.Clear();

            ChapterCfgHelper.Instance.hero_missions_.Begin();
            while (ChapterCfgHelper.Instance.hero_missions_.Next())
            {
                SceneCfgDataHelper cfg = SceneCfgHelper.Instance.Get(ChapterCfgHelper.Instance.hero_missions_.Key);
                if (cfg == null)
                {
                    DebugHelper.LogWarning("英雄关卡场景配置失败，关卡ID： " + ChapterCfgHelper.Instance.hero_missions_.Key);
                    continue;
                }

                HeroMissionInfo info = null;
                if (!ChapterCfgHelper.Instance.hero_missions_.TryGetValue(ChapterCfgHelper.Instance.hero_missions_.Key, out info))
                {
                    DebugHelper.LogWarning("英雄关卡数据读取失败： " + ChapterCfgHelper.Instance.hero_missions_.Key);
                    continue;
                }

                heroMissionList.Add(ChapterCfgHelper.Instance.hero_missions_.Value);

            }

            // List.Sort is unstable, so missions needing the same number of stars may appear in
            // any order relative to each other.
            heroMissionList.Sort(SortHeroMission);


            int totalCnts = 0;
            totalCnts = heroMissionList.Count;

            // A requested mission is scrolled to, selected and shown, and the method returns
            // without falling back to the begin index. If the ID is not in the list, nothing is
            // selected or filled in this refresh.
            if (quickMissionID != 0)
            {
                for (int i = 0; i < heroMissionList.Count; i++)
                {
                    if (heroMissionList[i].scene_no_ == quickMissionID)
                    {
                        selectMissionID = quickMissionID;
                        listViewElement.Refresh(i, totalCnts);
                        listViewElement.SelectIndex = i;
                        heroMissionInfoElement.FillData(this, heroMissionList[i]);
                        headTextureElement.FillTextureData(this, heroMissionList[i].texture_info_);
                        break;
                    }
                }

                quickMissionID = 0;

                return;
            }

            // Both branches index heroMissionList directly, so they expect at least one mission.
            // BeginIndex, when not -1, must be a valid index; it is both the scroll start and the
            // selected row.
            if (listViewElement.BeginIndex == -1)
            {
                selectMissionID = heroMissionList[0].scene_no_;
                listViewElement.Refresh(0, totalCnts);
                listViewElement.SelectIndex = 0;
                heroMissionInfoElement.FillData(this, heroMissionList[0]);
                headTextureElement.FillTextureData(this, heroMissionList[0].texture_info_);
            }
            else
            {
                selectMissionID = heroMissionList[listViewElement.BeginIndex].scene_no_;
                listViewElement.Refresh(listViewElement.BeginIndex, totalCnts);
                listViewElement.SelectIndex = listViewElement.BeginIndex;
                heroMissionInfoElement.FillData(this, heroMissionList[listViewElement.SelectIndex]);
                headTextureElement.FillTextureData(this, heroMissionList[listViewElement.SelectIndex].texture_info_);
            }

        }

        /// <summary>
        /// Orders by required stars ascending; for example, missions needing 0, 10 and 5 stars sort
        /// as 0, 5, 10.
        /// </summary>
        private int SortHeroMission(HeroMissionInfo a, HeroMissionInfo b)
        {
            if (a.need_stars_ > b.need_stars_)
            {
                return 1;
            }
            else if (a.need_stars_ < b.need_stars_)
            {
                return -1;
            }
            else
            {
                return 0;
            }
        }

        private void OnOpenShop(UIEventDispatcher sender)
        {
            // Opens the hero shop on its strength tab, with 0 as the second argument.
            UIManager.Show<HeroShopWindow>(new object[] { EnumHeroShopType.HST_STRENGTH, 0 });
        }

        /// <summary>
        /// Each duplicated object that has a UIGridItem gets its name shown and is registered as a
        /// reward cell in duplication order, which is the order FillData fills them. Objects
        /// without a UIGridItem are skipped.
        /// </summary>
        private void OnDuplicateEnd(GameObject[] gos)
        {
            for (int i = 0; i < gos.Length; i++)
            {
                UIGridItem cell = gos[i].GetComponent<UIGridItem>();
                if (cell == null)
                {
                    continue;
                }

                cell.ShowName(true);
                heroMissionInfoElement.InitRewardItemCell(cell);
            }
        }

        /// <summary>
        /// Resizes the cell's name label to 160 by 75, pins it at the top, and moves it to y = -84
        /// while keeping its x and z.
        /// </summary>
        private void ResetCellNameLabel(UIGridItem cell)
        {
            cell.NameLabel.width = 160;
            cell.NameLabel.height = 75;
            cell.NameLabel.rawPivot = UIWidget.Pivot.Top;
            cell.NameLabel.transform.localPosition = new Vector3(cell.NameLabel.transform.localPosition.x, -84, cell.NameLabel.transform.localPosition.z);
        }

        /// <summary>
        /// Uses the same three checks as OnEnterMission, in the same order, each stopping at the
        /// first failure: the open check shows a tip, the tries check offers to buy tries, and the
        /// item check shows the not-enough-items prompt.
        /// </summary>
        private void OnAutoMission(UIEventDispatcher sender)
        {

            if (!heroMissionInfoElement.hasOpen)
            {
                FlyTipsWindow.PushFlyTips("关卡开启条件不满足");
                return;
            }

            if (!heroMissionInfoElement.hasCount)
            {
                QuickBuyManager.Instance.ShowBuyMissionCount(heroMissionInfoElement.curMissionID);
                return;
            }

            if (!heroMissionInfoElement.hasItem)
            {
                QuickBuyManager.Instance.ShowItemsNotEnough(heroMissionInfoElement.needItemClassID);
                return;
            }


            UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.AUTO_MISSION, new object[] { heroMissionInfoElement.curMissionID });
        }

        private void OnEnterMission(UIEventDispatcher sender)
        {

            if (!heroMissionInfoElement.hasOpen)
            {
                FlyTipsWindow.PushFlyTips("关卡开启条件不满足");
                return;
            }

            if (!heroMissionInfoElement.hasCount)
            {
                QuickBuyManager.Instance.ShowBuyMissionCount(heroMissionInfoElement.curMissionID);
                return;
            }

            if (!heroMissionInfoElement.hasItem)
            {
                QuickBuyManager.Instance.ShowItemsNotEnough(heroMissionInfoElement.needItemClassID);
                return;
            }

            // The rollback history is cleared before the enter-room event is raised, while the
            // auto-mission path leaves it unchanged.
            UIManager.ClearRollback();
            UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.ENTER_ROOM, new object[] { heroMissionInfoElement.curMissionID });
        }

        #endregion
    }
}
