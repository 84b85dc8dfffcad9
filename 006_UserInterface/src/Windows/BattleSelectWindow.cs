/*
 * Lists every battle from the chapter config in a paged list view. The list opens at the page of a
 * remembered battle or of the last passed mission. Each BattleTemplate cell is given this window
 * when created and is filled by index; it is locked when its battle is closed or not yet in the
 * player's mission data. Scrolling updates the chapter name labels, and clicking an unlocked cell
 * raises ClickBattleEvent with the battle index and 0.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using CoreSystem.Basis;
using CoreSystem.Assistant;

using UserInterface.Basis;
using UserInterface.Events;
using UserInterface.Controls;
using UserInterface.Data;

using GameObj;
using GameObj.Configs;

namespace UserInterface.Windows
{
    /// <summary>
    /// 选择关卡界面
    /// </summary>
    [AddComponentMenu("SylaNo/UIWindows/BattleSelectWindow")]
    public class BattleSelectWindow : UIWindow
    {
        #region Data

        [SerializeField]
        private UIListView listView = null;

        [SerializeField]
        private UILabel chapterName = null;

        [SerializeField]
        private UILabel chapterIndexName = null;

        private List<BattleCfgData> battles = new List<BattleCfgData>();

        public Param2Handler<int, int> ClickBattleEvent;
        #endregion

        #region Function

        protected override bool OnInitialized()
        {
            // Assignment replaces any earlier data binder, while the scroll and init handlers are
            // added.
            this.listView.dataBinder = this.FillData;
            this.listView.scrollEvent += this.ChangeScroll;
            this.listView.initItemEvent += ListViewInit;
            return base.OnInitialized();
        }

        protected override void OnRefresh()
        {
            this.battles = ChapterCfgHelper.Instance.battleList;

            int beginIndex = 0;
            // A remembered battle index takes priority and is consumed here, reset to -1 so only
            // one refresh uses it.
            if (DataProvider.EnvDataMgr.CurbattleIndex != -1)
            {
                beginIndex = DataProvider.EnvDataMgr.CurbattleIndex;
                // Rounded down to the start of its row: with rows 3, index 7 gives 6.
                beginIndex = (beginIndex / listView.rows) * listView.rows;
                this.listView.Refresh(beginIndex , this.battles.Count);
                DataProvider.EnvDataMgr.CurbattleIndex = -1;
            }
            else
            {
                // Otherwise the page of the last passed mission's battle is shown, or the first
                // page if that mission has no battle entry.
                short missionlevel = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetLastPassMission(BattleLevelTypes.Same);
                MissionBattleData data;
                if (ChapterCfgHelper.Instance.missiondataList.TryGetValue(missionlevel, out data))
                {
                    beginIndex = data.battle_index;
                    beginIndex = (beginIndex / listView.rows) * listView.rows;
                    this.listView.Refresh(beginIndex , this.battles.Count);
                }
                else
                {
                    this.listView.Refresh(0, this.battles.Count);
                }
            }

            base.OnRefresh();
        }

        protected override void OnShutdown()
        {
            this.ClickBattleEvent = null;
        }
        
        protected override object OnRequestShowByRollback()
        {
            // Rollback carries no data.
            return new object[0];
        }

        #endregion

        #region UIEvent
        private void OnOpenHeroMission(UIEventDispatcher sender)
        {
            UIManager.Show<HeroMissionSelectWindow>();
        }

        private void SelectBattle(UIEventDispatcher send, GameObject gameobj)
        {
            if (gameobj != null)
            {
                BattleTemplate bt = gameobj.GetComponent<BattleTemplate>();
                if (bt != null)
                {
                    // Locked cells ignore clicks.
                    if (!bt.IsMask)
                    {
                        if (this.ClickBattleEvent != null)
                        {
                            this.ClickBattleEvent(bt.BattleIndex, 0);
                        }
                    }
                }
            }
        }
        #endregion

        #region UIData
        /// <summary>
        /// 填充数据
        /// </summary>
        private bool FillData(UIListView listview , GameObject obj, int index)
        {
            // Indices past the battle list are left untouched. A battle with open_flag_ 0 is
            // always locked; otherwise it stays locked until its battle_id_ appears in the
            // player's mission data.
            if (index < this.battles.Count)
            {
                BattleTemplate tmpl = obj.GetComponent<BattleTemplate>();
                tmpl.SetBattleInfo(index);

                if (this.battles[index].open_flag_ == 0)
                {
                    tmpl.IsMask = true;
                }
                else
                {
                    tmpl.IsMask = !DataProvider.LocalFullPlayerData.mission_track_.mission_data_.ContainsKey(this.battles[index].battle_id_);
                }
            }
            return true;
        }

        private void ChangeScroll(float per)
        {
            // The 1-based page from the scroll fraction is used as the chapter key (Count 30,
            // dragUnit 10 and per 1 give 3). If that chapter is not found, the labels stay
            // unchanged.
            int a = Mathf.RoundToInt(per * (((float)listView.Count / (float)listView.dragUnit)-1)) + 1;
            ChapterCfgData cData = null ;
            GameObj.Configs.ChapterCfgHelper.Instance.chapters_data_.TryGetValue((sbyte)a, out cData);
            if (cData != null)
            {
                this.chapterName.text = cData.chapter_name_;
                this.chapterIndexName.text = cData.chapter_index_name_;
            }
        }
        /// <summary>
       /// 初始化列表
       /// </summary>
       /// <param name="obj"></param>
        private void ListViewInit(GameObject obj)
        {
            // Cells need this window to load their icons in SetBattleInfo.
            BattleTemplate tmpl = obj.GetComponent<BattleTemplate>();
            if (tmpl != null)
            {
                tmpl.SetWindow(this);
            }
        }


        #endregion
    }
}
