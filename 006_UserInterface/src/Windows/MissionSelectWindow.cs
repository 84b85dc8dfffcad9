/*
 * Chapter map selection window: a scrolling list of chapter maps, a two-entry difficulty tab and
 * the chapter's star and clear reward display. OnRefresh takes a chapter index and a difficulty,
 * loads that chapter's config and the player's record, and sets the tab to the difficulty.
 * OnTabChanged, for a tab turning on, rebuilds the map list for that difficulty and then the
 * chapter info. Scrolling recomputes the chapter index from the scroll fraction, and OnUpdate
 * repeats both rebuilds while mission data is flagged dirty. battleIndex, lastLevel, battledata
 * and missionRecord are shared by these paths; UpdataBattleInfo reloads the last two for the
 * current index.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using CoreSystem.Assistant;
using CoreSystem.Basis;
using UserInterface.Basis;
using UserInterface.Controls;
using UserInterface.Data;
using UserInterface.Events;
using GameObj.Configs;
using GameObj;
using GameData;


namespace UserInterface.Windows
{
	[AddComponentMenu("SylaNo/UIWindows/MissionSelectWindow")]
	public class MissionSelectWindow:UIWindow
	{

        /// <summary>
        /// One cell per chapter map; UpdateMission sets the cell count from the player's mission
        /// records.
        /// </summary>
        [SerializeField]
        private UIListView mapList = null;

        /// <summary>
        /// Holds the difficulty tab control and the difficulty button colliders.
        /// </summary>
        [SerializeField]
        private GameObject levelBtnRoot = null;

		[SerializeField]
		private UILabel battleName = null;

		[SerializeField]
		private GameObject rewardStar = null;

        /// <summary>
        /// Index 0 belongs to the star reward and index 1 to the clear reward; UpdataBattleInfo
        /// resets both before deciding whether to play them.
        /// </summary>
        [SerializeField]
        private List<GameObject> rewardEffect = null;

        [SerializeField]
        private List<UITweener> rewardAni = null;

        [SerializeField]
        private UISprite leftArrow = null;

        [SerializeField]
        private UISprite rightArrow = null;

		/// <summary>
		/// Star reward progress text such as 5/9, or a fixed claimed text; set in UpdataBattleInfo
		/// before RefreshDataBinders runs.
		/// </summary>
		[SerializeField,HideInInspector]
		protected string star = string.Empty;

		/// <summary>
		/// Clear reward progress text such as 2/3, counting stages with a record, or the claimed
		/// text.
		/// </summary>
		[SerializeField,HideInInspector]
		protected string passtime = string.Empty;
        
        /// <summary>
        /// Colliders under levelBtnRoot, inactive children included.
        /// </summary>
        private List<BoxCollider> levelBtns = new List<BoxCollider>();
        private UITabControl tabControl = null;
        private MissionRecord missionRecord = null;
        private BattleCfgData battledata = null;
        /// <summary>
        /// Also the difficulty handed to each map cell and returned for rollback.
        /// </summary>
        private int lastLevel = 0;//0：教练；1：教授
        /// <summary>
        /// Index into ChapterCfgHelper.battleList of the chapter shown; also the scroll target for
        /// the map list.
        /// </summary>
        private int battleIndex = 0;
        /// <summary>
        /// Hash of the window name, used as this window's id when telling the guide manager about
        /// show and hide.
        /// </summary>
        private int GuideWindowID = "MissionSelectWindow".GetHashCode();
		protected override bool OnInitialized()
		{
			if (levelBtnRoot != null)
            {
                tabControl = levelBtnRoot.GetComponent<UITabControl>();
                // OnSwitchGuard can refuse a tab switch.
                tabControl.onSwitchGuard += OnSwitchGuard;
                BoxCollider[] temTabControl = levelBtnRoot.GetComponentsInChildren<BoxCollider>(true);

                levelBtns.AddRange(temTabControl);
            }
            mapList.dataBinder += FillData;
            mapList.scrollEvent += ChangeScroll;
            mapList.initItemEvent += ListViewInit;
			return base.OnInitialized();
		}

        protected override void OnRefresh()
        {
            // Request data must hold a boxed chapter index and difficulty, both int; unboxing any
            // other type throws.
            battleIndex = (int)requestDataArray[0];
            int level = (int)requestDataArray[1];
            battledata = ChapterCfgHelper.Instance.battleList[battleIndex];
           
            LocalPlayer player = DataProvider.SceneObjProvider.GetRealLocalPlayer();
            FullPlayerInfo playerInfo = player.FullPlayerData;
            // Indexing assumes the player already has a record for this chapter.
            missionRecord = playerInfo.mission_track_.mission_data_[battledata.battle_id_];

            tabControl.selectIndex = level;

            base.OnRefresh();
        }

		protected override void OnPreShow()
		{
			base.OnPreShow();
		}

        protected override void OnPostShow()
        {
            GuideManager.Instance.OnWindowShow(GuideWindowID);
            // Plays the entry effect of the map cell at the list's current start.
            UIListViewItem item = mapList.GetItemComponent(mapList.BeginIndex);
            if (item != null)
            {
                MapTemplate map = item as MapTemplate;
                if (map != null)
                {
                    map.PlayEffect();
                }
            }
			base.OnPostShow();
		}

		protected override void OnPreHide()
		{
			base.OnPreHide();
		}

        protected override void OnPostHide()
        {
            GuideManager.Instance.OnWindowHide(GuideWindowID);
            // Clears the tab selection on hide; the next OnRefresh sets it again.
            tabControl.selectIndex = -1;
            base.OnPostHide();
        }
        protected override void OnUpdate()
        {
            // The dirty flag is not cleared here, so both rebuilds repeat every update until it is
            // cleared elsewhere.
            if (DataProvider.LocalPlayerDataMgr !=null && DataProvider.LocalPlayerDataMgr.MissionDataDirty)
            {
                UpdateMission(tabControl.selectIndex);
                UpdataBattleInfo(battleIndex);
            }
            base.OnUpdate();
        }

		protected override object OnRequestShowByRollback()
		{
			// Reopens on the same chapter and difficulty, in the argument order OnRefresh reads.
			return new object[]{battleIndex, lastLevel};
		}

        protected override Transform DoSearch(string conditionType, object conditionValue)
        {
            // The guide condition value is read as a stage id; a value that cannot convert to
            // short throws. If no cell holds the stage, the base search is used.
            short stageID = Convert.ToInt16(conditionValue);
            GameObject temp = GetGuideObj(stageID);
            if (temp != null)
            {
                return temp.transform;
            }
            return base.DoSearch(conditionType, conditionValue);
        }

        public GameObject GetGuideObj(short sceneID)
        {
            // Only the first map cell found under the list is searched.
            MapTemplate[] userMapTemplate = mapList.gameObject.GetComponentsInChildren<MapTemplate>();
            return userMapTemplate[0].GetGuideObj(sceneID);
        }

        // 切换难度
        public void OnTabChanged()
        {
            // Acts only when UITabControl.current reports value true, so the callback for a tab
            // turning off does nothing.
            if (UITabControl.current.value)
            {
                UpdateMission(tabControl.selectIndex);
                UpdataBattleInfo(battleIndex);
            }


        }

        // 切换难度条件
        private bool OnSwitchGuard(UITabItem item, int index)
        {
            // The second difficulty opens only after every normal stage of this chapter is
            // cleared; with 5 of 6 cleared, a tip is shown and the switch is refused.
            if (index == 1 && missionRecord.level_general_.Count != battledata.normal_level_.Count)
            {
                string str = Localization.Get("Condition_Limit_Elite");
                FlyTipsWindow.PushFlyTips(str);
                return false;
            }
            return true;
        }

        //load 地图
        private void ListViewInit(GameObject obj)
        {
            MapTemplate map = obj.GetComponent<MapTemplate>();
            if (map!=null)
            {
                map.Init();
				map.SetWindow(this);
            }
        }

        // 滚动列表判断当前选中的大关卡
        private void ChangeScroll(float per)
        {
            // Maps the scroll fraction onto chapter indices: with Count 5 and dragUnit 1 there are
            // 4 steps, so 0.5 gives chapter 2 and 1.0 the last chapter.
            int newIndex = Mathf.RoundToInt(per * ((float)mapList.Count / (float)mapList.dragUnit - 1f));
            if (battleIndex != newIndex)
            {
                battleIndex = newIndex;
				UpdataBattleInfo(battleIndex);
            }
        }

		//刷新地图
		private bool FillData(UIListView listview, GameObject obj, int index)
        {
            MapTemplate map = obj.GetComponent<MapTemplate>();
            // Each map cell gets its index and the current difficulty.
            map.SetMapInfo(index, lastLevel);//地图数据
            return true;
        }

		private void UpdataBattleInfo(int index)
		{
			battledata = ChapterCfgHelper.Instance.battleList[index];
            // Stores the chosen chapter index in the environment data.
            DataProvider.EnvDataMgr.CurbattleIndex = index;
            LocalPlayer player = DataProvider.SceneObjProvider.GetRealLocalPlayer();
            FullPlayerInfo playerInfo = player.FullPlayerData;
            missionRecord = playerInfo.mission_track_.mission_data_[battledata.battle_id_];
			battleName.text = battledata.battle_name_;

            // Both arrows show by default and hide at the list ends; with a single chapter both
            // stay hidden.
            leftArrow.gameObject.SetActive(true);
            rightArrow.gameObject.SetActive(true);
            if (index == 0)
            {
                leftArrow.gameObject.SetActive(false);
            }
            if (index == mapList.Count - 1)
            {
                rightArrow.gameObject.SetActive(false);
            }

			// Bit mask of claimed rewards: bit curStage marks the clear reward and bit curNum the
			// star reward for the current difficulty.
			sbyte passReward = missionRecord.battle_pass_reward_;
            int countStar = 0;

            List<SceneInfoCfgData> mapLevel;
            List<MissionScoreInfo> recordLevelList;
            int curNum;
            int curStage;
            // Teacher difficulty reads the elite stages and records; any other value uses the
            // normal ones.
            if (lastLevel == (int)ErrorCode.BATTLE_REWARD_TYPE.BATTLE_REWARD_STEP_TEACHER)
            {
                curNum = (int)ErrorCode.BATTLE_REWARD_MASK.BATTLE_REWARD_MASK_STAR_TEACHER;
                mapLevel = battledata.elite_level_;
                recordLevelList = missionRecord.level_elite_;
                curStage = (int)ErrorCode.BATTLE_REWARD_MASK.BATTLE_REWARD_MASK_TIME_TEACHER;
            }
            else
            {
                curNum = (int)ErrorCode.BATTLE_REWARD_MASK.BATTLE_REWARD_MASK_STAR_GENERAL;
                mapLevel = battledata.normal_level_;
                recordLevelList = missionRecord.level_general_;
                curStage = (int)ErrorCode.BATTLE_REWARD_MASK.BATTLE_REWARD_MASK_TIME_GENERAL;
            }

            // Sums the best grade of each recorded stage; the checks below treat 3 per stage as
            // the maximum.
            for (int i = 0; i < recordLevelList.Count; i++)
            {
                countStar += recordLevelList[i].most_value_grade;
            }

            rewardEffect[1].SetActive(false);
            rewardAni[1].ResetToBeginning();
            rewardAni[1].enabled = false;
            // Unclaimed clear reward: show progress, and play the effect once every stage has a
            // record, e.g. 6/6.
            if ((passReward & (1 << curStage)) == 0)
            {
                passtime = recordLevelList.Count.ToString() + "/" + mapLevel.Count.ToString();
                if (recordLevelList.Count == mapLevel.Count)
                {
                    rewardEffect[1].SetActive(true);
                    rewardAni[1].enabled = true;
                    rewardAni[1].PlayForward();
                }
            }
            else
            {
                passtime = "已领取";
            }

            rewardEffect[0].SetActive(false);
            rewardAni[0].ResetToBeginning();
            rewardAni[0].enabled = false;
            // Unclaimed star reward: full marks are 3 per stage, so 6 stages need 18 stars before
            // the effect plays.
            if ((passReward & (1 << curNum)) == 0)
            {
                star = countStar.ToString() + "/" + (mapLevel.Count * 3).ToString();
                rewardStar.SetActive(true);
                if (countStar == (mapLevel.Count * 3))
                {
                    rewardEffect[0].SetActive(true);
                    rewardAni[0].enabled = true;
                    rewardAni[0].PlayForward();
                }
            }
            else
            {
                star = "已领取";
                // rewardStar is hidden while the star reward of this chapter is claimed.
                rewardStar.SetActive(false);
            }

            // Runs after star and passtime are set, so the refresh sees their new values.
            RefreshDataBinders(UIDataRefreshRate.WindowRefresh);
		}

        /// <summary>
        /// Sets the difficulty and the number of map cells: one per chapter with a record, minus
        /// one on teacher difficulty unless the last chapter checked is fully cleared.
        /// </summary>
        private void UpdateMission(int Level)
		{
            lastLevel = Level;
            LocalPlayer player = DataProvider.SceneObjProvider.GetRealLocalPlayer();
            FullPlayerInfo playerInfo = player.FullPlayerData;
            List<BattleCfgData> battleList = ChapterCfgHelper.Instance.battleList;
            bool isPass = false;
            // Walks chapters in config order and stops at the first without a record, so isPass
            // ends as the result for the last recorded chapter; with chapter 1 half cleared it is
            // false, and the teacher list shows one map fewer than the records.
            for (int i = 0; i < battleList.Count; i++)
            {
                if (playerInfo.mission_track_.mission_data_.ContainsKey(battleList[i].battle_id_))
                {
                    if (playerInfo.mission_track_.mission_data_[battleList[i].battle_id_].level_general_.Count == battleList[i].normal_level_.Count)
                    {
                        isPass = true;
                    }
                    else
                    {
                        isPass = false;
                    }
                }
                else
                {
                    break;
                }
            }
			int length = playerInfo.mission_track_.mission_data_.Count;
            if (lastLevel == (int)ErrorCode.BATTLE_REWARD_TYPE.BATTLE_REWARD_STEP_TEACHER && !isPass)
            {
                length--;
            }
			// Rebuilds the list at battleIndex with the computed number of cells.
			mapList.Refresh(battleIndex, length);
        }

        private void SelectMission(UIEventDispatcher send, GameObject gameobj)
        {
            // Opens the stage popup only for a stage cell whose IsMask is false.
            MissionTemplate mission = gameobj.GetComponent<MissionTemplate>();
            if (mission != null && !mission.IsMask )
            {
                UIManager.Show<MissionSelectPopUpWindow>(new object[] { mission.SceneID });
            }
        }

        // 领取章节奖励
        private void GetBattleReward(UIEventDispatcher send)
        {
            // paramStr picks the reward, 0 for stars and 1 for clearing; together with the
            // difficulty it gives the mask bit sent as count. 255 marks no match, and then nothing
            // is sent.
            int labelId = Convert.ToInt32(send.paramStr);
            byte count = 255;
            if (labelId == 1 && lastLevel == (int)ErrorCode.BATTLE_REWARD_TYPE.BATTLE_REWARD_STEP_GENERAL)
            {
                count = (byte)(ErrorCode.BATTLE_REWARD_MASK.BATTLE_REWARD_MASK_TIME_GENERAL);
            }
            else if (labelId == 0 && lastLevel == (int)ErrorCode.BATTLE_REWARD_TYPE.BATTLE_REWARD_STEP_GENERAL)
            {
                count = (byte)(ErrorCode.BATTLE_REWARD_MASK.BATTLE_REWARD_MASK_STAR_GENERAL);
            }
            else if (labelId == 1 && lastLevel == (int)ErrorCode.BATTLE_REWARD_TYPE.BATTLE_REWARD_STEP_TEACHER)
            {
                count = (byte)(ErrorCode.BATTLE_REWARD_MASK.BATTLE_REWARD_MASK_TIME_TEACHER);
            }
            else if (labelId == 0 && lastLevel == (int)ErrorCode.BATTLE_REWARD_TYPE.BATTLE_REWARD_STEP_TEACHER)
            {
                count = (byte)(ErrorCode.BATTLE_REWARD_MASK.BATTLE_REWARD_MASK_STAR_TEACHER);
            }

            if (count != (byte)(255))
            {
                UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.GETBATTLEREWARD, new object[] { count,battledata.battle_id_ });
            }
        }
	}
	
}
