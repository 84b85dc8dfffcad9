/*
 * Shows, for one fate relation and one servant, a list of related icons and, for the selected
 * icon, the places where it can be obtained, each marked open or closed for the local player.
 * OnPreShow reads the relation id and the servant from the request data and calls
 * InitFateIntroduction. That method fills relateIDList, refreshes the icon list and builds
 * curSelectIconTargetList for the first icon; OnSelectIcon rebuilds that list when another icon is
 * chosen. Both list views get their rows from the data binders attached in OnInitialized, and
 * CheckThisTargetIsOpen and GetTargetDesStr set each row's state and text from config tables and
 * the player's progress. FateIntroductionTargetTemplate holds a row's widgets and its index into
 * the sorted target list, which OnClickTargetButton uses to open the matching window.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using GameObj;
using GameObj.Configs;
using GameData;
using UserInterface.Basis;
using UserInterface.Data;
using UserInterface.Events;
using UserInterface.Controls;
using CoreSystem.Assistant;
using CoreSystem.Basis;
using System.Text.RegularExpressions;
namespace UserInterface.Windows
{
    [AddComponentMenu("SylaNo/UIWindows/FateIntroductionPopUpWindow")]
    public class FateIntroductionPopUpWindow : UserInterface.Basis.UIWindow
    {        
        /// <summary>
        /// Puts open targets first. bool.CompareTo ranks true above false, and comparing b to a
        /// reverses that order, so for a closed and b open the result is 1 and a moves after b.
        /// List.Sort is not stable, so targets that share a state keep no guaranteed config order.
        /// </summary>
        private static Comparison<FateIntroductionTarget> isOpenTargetCompareFunction = delegate(FateIntroductionTarget a, FateIntroductionTarget b)
        {
            int r = b.isOpenTarget.CompareTo(a.isOpenTarget);
            if (r != 0)
            {
                return r;
            }
            else
            {
                return 0;
            }
        };

        /// <summary>
        /// Set by OnPreShow. FillIconData reads curFateRelation's type and ids on every icon bind,
        /// so both must be set before the icon list refreshes.
        /// </summary>
        FateRelation curFateRelation = null;
        ServantItemData curServantItemData = null;

        [SerializeField]
        private UILabel fateNameLabel = null;

        [SerializeField]
        private UIListView icon_listView = null;

        [SerializeField]
        private UIListView target_listView = null;

        [SerializeField]
        private GameObject noProductObj = null;

        /// <summary>
        /// One id per icon, in the relation's config order; OnSelectIcon indexes it with the
        /// clicked icon's position.
        /// </summary>
        List<int> relateIDList = new List<int>();

        /// <summary>
        /// Targets for the selected icon after sorting, so row i of target_listView is entry i
        /// here; each row template stores that index for click handling.
        /// </summary>
        List<FateIntroductionTarget> curSelectIconTargetList = new List<FateIntroductionTarget>();

        /// <summary>
        /// Position of the highlighted icon. FillIconData scales the icon at this index to 1.2 and
        /// every other icon to 1.0.
        /// </summary>
        int curSelectIconIndex = 0;

        protected override bool OnInitialized()
        {
            // Attached once so that every later Refresh of either list calls back into this window
            // for row contents; the icon list also reports selections to OnSelectIcon.
            icon_listView.dataBinder += FillIconData;
            icon_listView.selectItemEvent += OnSelectIcon;
            target_listView.dataBinder += FillTargetData;
            return base.OnInitialized();
        }

        protected override void OnPreShow()
        {
            // The caller passes the relation id at index 0 and the servant at index 1. Unboxing to
            // short succeeds only if the object at index 0 is a boxed short.
            short fateRelationID = (short)requestDataArray[0];
            curFateRelation = GameObj.Configs.FateRelationCfgDataHelper.Instance.data_[fateRelationID];
            curServantItemData = (ServantItemData)requestDataArray[1];
            // With either value missing, the method returns before InitFateIntroduction and before
            // base.OnPreShow.
            if (curFateRelation == null || curServantItemData == null)
            {
                return;
            }
            InitFateIntroduction(curFateRelation, curServantItemData);
            base.OnPreShow();
        }

        protected override void OnRefresh()
        {
            base.OnRefresh();
        }

        private void InitFateIntroduction(FateRelation faterelation,ServantItemData ServantItemData)//初始化緣分总览
        {
            // Every call resets the selection to the first icon and empties the previous id list
            // before rebuilding it.
            curSelectIconIndex = 0;
            relateIDList.Clear();
            fateNameLabel.text = faterelation.name_;
            if (faterelation.type_==0)//同名英雄
            {
                // For type 0 the servant's own class id is dropped. A relation listing 101, 102
                // and 103, shown for servant 102, yields icons for 101 and 103.
                for (int i = 0; i < faterelation.related_ids_.Count;i++ )
                {
                    // Reads the curServantItemData and curFateRelation fields, which are the same
                    // objects as the parameters when OnPreShow makes the call.
                    if (curServantItemData.class_id_ != curFateRelation.related_ids_[i])
                    {
                        relateIDList.Add(curFateRelation.related_ids_[i]);
                    }
                }
            }            
            else//其他情況
            {
                // Other types keep every related id, so relateIDList matches related_ids_ index
                // for index. FillIconData relies on this when it reads related_ids_ directly for
                // types 2 and 3.
                relateIDList.AddRange(faterelation.related_ids_);
            }
            //显示IconListView
            if (icon_listView.BeginIndex == -1)
            {
                icon_listView.Refresh(0,relateIDList.Count);
            }
            else
            {
                icon_listView.Refresh(icon_listView.BeginIndex,relateIDList.Count);
            }
            //显示TargetListView
            curSelectIconTargetList.Clear();
            // Builds the targets for relateIDList[0] with the same steps OnSelectIcon uses,
            // matching curSelectIconIndex being reset to 0. A null result from the config helper
            // leaves the list empty.
            List<FateIntroduction> TargetData = GameObj.Configs.FateIntroductionCfgDataHelper.Instance.Get(relateIDList[0]);
            if (TargetData != null)
            {
                for (int i = 0; i < TargetData.Count;i++)
                {
                    FateIntroductionTarget curtarget = new FateIntroductionTarget();
                    // The open state is computed once, when the list is built, and stays as it is
                    // until the list is rebuilt for an icon.
                    curtarget.isOpenTarget = CheckThisTargetIsOpen(TargetData[i]);
                    curtarget.curTargeFateIntroduction = TargetData[i];
                    curSelectIconTargetList.Add(curtarget);
                }
                // Sorting happens before target_listView.Refresh, so rows are bound in sorted
                // order.
                curSelectIconTargetList.Sort(isOpenTargetCompareFunction);
            }            
            target_listView.Refresh(0, curSelectIconTargetList.Count);
            // The placeholder is hidden first and shown only when there are no target rows.
            noProductObj.SetActive(false);
            if (curSelectIconTargetList.Count == 0)
            {
                noProductObj.SetActive(true);
            }          
        }

        private bool FillIconData(UIListView sender, GameObject go, int index)
        {
            // Binds one icon: scales it by selection, then fills the grid item according to the
            // relation type. Types other than 0, 2 and 3 get only the scale. The method always
            // returns true.
            if (curSelectIconIndex == index)
            {
                go.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
            }
            else
            {
                go.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
            }
            UIGridItem gridItem = go.GetComponent<UIGridItem>();
            if (curFateRelation.type_ == 2)
            {
                // Type 2 reads the item config and the equipment config for the same id and shows
                // the item with the equipment's default quality.
                ItemCfgData itemData = GameObj.Configs.ItemCfgHelper.Instance.Get(curFateRelation.related_ids_[index]).data;
                sbyte equipQuality = GameObj.Configs.EquipCfgHelper.Instance.Get(curFateRelation.related_ids_[index]).default_quality_;
                gridItem.ShowItem(this, itemData.class_id_, equipQuality);
            }
            else if (curFateRelation.type_ == 0)
            {
                // Type 0 builds a throwaway ServantItemData that holds only the class id taken
                // from the servant attribute config. The id comes from relateIDList because for
                // this type it can differ from related_ids_.
                ServantAttrCfg servantdata = GameObj.Configs.ServantCfgHelper.Instance.GetAttrCfg((short)relateIDList[index]);
                ServantItemData item = new ServantItemData();
                item.class_id_ = servantdata.class_id_;
                gridItem.SetWindow(this);
                gridItem.ShowServantInfo(item, 0);
            }
            else if (curFateRelation.type_ == 3)
            {
                // Type 3 wraps the related id in a bare ItemDataBase for ShowTalentInfo.
                ItemDataBase talentdata = new ItemDataBase();
                talentdata.class_id_ = curFateRelation.related_ids_[index];
                gridItem.SetWindow(this);
                gridItem.ShowTalentInfo(talentdata, 0);
            }
            return true;
        }

        private bool FillTargetData(UIListView sender, GameObject go, int index)
        {
            DebugHelper.Log("//................................................................................初始化跳转目标：" + index);
            // Binds one target row. It stores the row index on the template for later clicks, then
            // shows either the go button (open) or the unopened texture (closed), never both.
            FateIntroductionTargetTemplate targetTemplate = go.GetComponent<FateIntroductionTargetTemplate>();
            targetTemplate.index = index;
            bool isopen = curSelectIconTargetList[index].isOpenTarget;            
            targetTemplate.descLabel.text = GetTargetDesStr(curSelectIconTargetList[index].curTargeFateIntroduction);            
            targetTemplate.unOpenedTexture.SetActive(!isopen);
            targetTemplate.goButton.gameObject.SetActive(isopen);
            return true;
        }

        /// <summary>
        /// 获取章节索引名称
        /// </summary>
        /// <param name="missionBattleData"></param>
        /// <returns></returns>
        private string GetChapterIndexName(MissionBattleData missionBattleData)
        {
            //找所在章节名
            foreach (var item in ChapterCfgHelper.Instance.ChaptersData)
            {
                // Scans every chapter's battles for the one whose battle_id_ equals the mission's
                // battle_no_ and returns on the first match. No match gives string.Empty, which
                // GetTargetDesStr treats as not found.
                foreach (var item2 in item.Value.battles_data_)
                {
                    if (item2.Value.battle_id_ == missionBattleData.battle_no_)
                    {
                        string str = item.Value.chapter_index_name_;
                        // Splits the chapter index name at each "]" and returns the part after the
                        // first one; for example, "A]B" gives { "A", "B" } and the method returns
                        // "B".
                        string[] strs = System.Text.RegularExpressions.Regex.Split(str, "]");
                        return strs[1];
                    }
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// 緣分目标描述字符串
        /// </summary>
        /// <param name="fateintroduction"></param>
        /// <returns></returns>
        private string GetTargetDesStr(FateIntroduction fateintroduction)
        {
            // Builds the row text from target_type_. Types 0 to 13 are handled; any other type, or
            // a type 0 mission that is neither elite nor normal, returns string.Empty.
            string strIntroduction = string.Empty;
            if (fateintroduction.target_type_ == 0)
            {
                MissionBattleData missionBattleData = new MissionBattleData();
                // related_data_ serves as a short key into missiondataList, and the mission's
                // battle_index then selects the BattleCfgData.
                ChapterCfgHelper.Instance.missiondataList.TryGetValue((short)fateintroduction.related_data_, out missionBattleData);
                BattleCfgData battledata = ChapterCfgHelper.Instance.battleList[missionBattleData.battle_index];
                if (missionBattleData.types_ == BattleLevelTypes.BLT_SPECIAL_EQUIP_COPY)//在精英关卡
                {
                    // The scene's position among the battle's elite levels, 1-based for display: a
                    // match at i = 2 shows 3. It stays -1 when the scene is not in the list.
                    int curSceneCount = -1;
                    for (int i = 0; i < battledata.elite_level_.Count; i++)
                    {
                        if (battledata.elite_level_[i].scene_id_ == fateintroduction.related_data_)
                        {
                            curSceneCount = i + 1;
                            break;
                        }
                    }
                    string chapterindexname = GetChapterIndexName(missionBattleData);
                    if (chapterindexname != string.Empty)
                    {
                        // The format arguments are the mode text, the second character of the
                        // chapter index name, the battle name and the 1-based scene position.
                        strIntroduction = string.Format(Localization.Get("FateIntroduction_DailyLevelDesc"), "精英关卡", chapterindexname.Substring(1, 1), battledata.battle_name_, curSceneCount);
                    }
                    else
                    {
                        // When the chapter is not found, a fixed text followed by the scene id is
                        // shown instead of the localized line.
                        strIntroduction = "无此场景" + fateintroduction.related_data_;
                    }
                }
                else if (missionBattleData.types_ == BattleLevelTypes.BLT_NORMAL_EQUIP_COPY)//在普通关卡
                {
                    // Same as the elite branch, but searches normal_level_.
                    int curSceneCount = -1;
                    for (int i = 0; i < battledata.normal_level_.Count; i++)
                    {
                        if (battledata.normal_level_[i].scene_id_ == fateintroduction.related_data_)
                        {
                            curSceneCount = i + 1;
                            break;
                        }
                    }
                    string chapterindexname = GetChapterIndexName(missionBattleData);
                    if (chapterindexname != string.Empty)
                    {
                        strIntroduction = string.Format(Localization.Get("FateIntroduction_DailyLevelDesc"), "普通关卡", chapterindexname.Substring(1, 1), battledata.battle_name_, curSceneCount);
                    }
                    else
                    {
                        strIntroduction = "无此场景" + fateintroduction.related_data_;
                    }
                }
            }            
            else if (fateintroduction.target_type_ == 1)
            {
                HeroMissionInfo heromissinfo = null;
                // Walks hero_missions_ with Begin, Next and Value. There is no break, so the last
                // entry whose scene_no_ matches related_data_ is kept.
                ChapterCfgHelper.Instance.hero_missions_.Begin();
                while (ChapterCfgHelper.Instance.hero_missions_.Next())
                {
                    if(fateintroduction.related_data_ == ChapterCfgHelper.Instance.hero_missions_.Value.scene_no_)
                    {
                        heromissinfo = ChapterCfgHelper.Instance.hero_missions_.Value;
                    }
                }
                // An unmatched id logs a message and returns "Error:" plus the id instead of a
                // localized text.
                if(heromissinfo == null)
                {
                    DebugHelper.Log("緣分引导配档错误，沒有找到此英雄关卡ID："+fateintroduction.related_data_);
                    return "Error:" + fateintroduction.related_data_;
                }
                strIntroduction = string.Format(Localization.Get("FateIntroduction_HeroLevelDesc"),heromissinfo.name_);                
            }
            else if (fateintroduction.target_type_ == 2)
            {
                strIntroduction = Localization.Get("FateIntroduction_HeroChallengeDesc");
            }
            else if (fateintroduction.target_type_ == 3)
            {
                strIntroduction = Localization.Get("FateIntroduction_GambleShopDesc");
            }
            else if (fateintroduction.target_type_ == 4)
            {
                strIntroduction = Localization.Get("FateIntroduction_RobberyDesc");
            }
            else if (fateintroduction.target_type_ == 5)
            {
                strIntroduction = string.Format(Localization.Get("FateIntroduction_DrinkingDesc"));
            }
            else if (fateintroduction.target_type_ == 6)
            {
                strIntroduction = Localization.Get("FateIntroduction_DragonTowerDesc");
            }
            else if (fateintroduction.target_type_ == 7)
            {                
                // Types 7 and 11 look up the item config by related_data_ and put the item's name
                // into the text.
                GameObj.Configs.ItemCfgDataHelper itemDataHelper = GameObj.Configs.ItemCfgHelper.Instance.Get(fateintroduction.related_data_);
                strIntroduction = string.Format(Localization.Get("FateIntroduction_ChestDesc"), itemDataHelper.data.name_);
            }
            else if (fateintroduction.target_type_ == 8)
            {
                // Types 8 and 9 put the related_data_ value itself into the text.
                strIntroduction = string.Format(Localization.Get("FateIntroduction_VipGiftPackageDesc"),fateintroduction.related_data_);
            }
            else if (fateintroduction.target_type_ == 9)
            {
                strIntroduction = string.Format(Localization.Get("FateIntroduction_SignGiftPackageDesc"), fateintroduction.related_data_);
            }
            else if (fateintroduction.target_type_ == 10)
            {
                strIntroduction = Localization.Get("FateIntroduction_GameShopDesc");
            }
            else if (fateintroduction.target_type_ == 11)
            {
                GameObj.Configs.ItemCfgDataHelper itemDataHelper = GameObj.Configs.ItemCfgHelper.Instance.Get(fateintroduction.related_data_);
                strIntroduction = string.Format(Localization.Get("FateIntroduction_BuyGiftPackageDesc"), itemDataHelper.data.name_);
            }
            else if (fateintroduction.target_type_ == 12)
            {
                strIntroduction = Localization.Get("FateIntroduction_EmperorTaskDesc");
            }
            else if (fateintroduction.target_type_ == 13)
            {
                strIntroduction = Localization.Get("FateIntroduction_SecretShopDesc");
            }
            return strIntroduction;
        }

        /// <summary>
        /// 檢測緣分目标是否开启
        /// </summary>
        /// <param name="fateintroduction"></param>
        /// <returns></returns>
        private bool CheckThisTargetIsOpen(FateIntroduction fateintroduction)
        {
            // Decides whether the player can use a target now. Any path that does not return
            // earlier reaches the final false, including elite or normal scenes that are not yet
            // reached and boss missions.
            LocalPlayer localplayer = DataProvider.SceneObjProvider.GetRealLocalPlayer();
            if (fateintroduction.target_type_ == 0)
            {
                MissionBattleData missionBattleData = new MissionBattleData();
                // Same mission and battle lookup as in GetTargetDesStr.
                ChapterCfgHelper.Instance.missiondataList.TryGetValue((short)fateintroduction.related_data_, out missionBattleData);
                BattleCfgData battledata = ChapterCfgHelper.Instance.battleList[missionBattleData.battle_index];
                if (battledata.open_flag_ == 0)//此战役在此版本中没有被开启
                {
                    DebugHelper.Log("此战役在此版本中没有被开启");                    
                    return false;
                }
                FullPlayerInfo fullplayerinfo = localplayer.FullPlayerData;
                MissionRecord missionRecord = null;
                // The player's record for the battle is looked up by battle_no_. Without a record,
                // nothing in the battle counts as reached.
                fullplayerinfo.mission_track_.mission_data_.TryGetValue(missionBattleData.battle_no_, out missionRecord);
                if (missionRecord == null)//没有找到此战役所对应的过关记录信息
                {
                    DebugHelper.Log("没有找到此战役所对应的过关记录信息：此战役没有被开启");
                    return false;
                }
                int curSceneCount = -1;

                if (missionBattleData.types_ == BattleLevelTypes.BLT_SPECIAL_EQUIP_COPY)//在精英关卡
                {
                    // The check compares counts only: a battle with 10 normal levels needs exactly
                    // 10 entries in level_general_ before any elite scene opens.
                    if (battledata.normal_level_.Count != missionRecord.level_general_.Count)//普通关卡全部通过
                    {
                        DebugHelper.Log("此关卡是精英关卡，但是普通关卡未全部通过，无法开启");
                        return false;
                    }
                    DebugHelper.Log("对精英场景的成绩进行处理:已通过关卡数 = " + missionRecord.level_elite_.Count);
                    // Here curSceneCount is the 0-based position, unlike the 1-based display value
                    // in GetTargetDesStr.
                    for (int i = 0; i < battledata.elite_level_.Count; i++)
                    {
                        if (battledata.elite_level_[i].scene_id_ == fateintroduction.related_data_)
                        {
                            curSceneCount = i;
                            break;
                        }
                    }
                    if (curSceneCount == -1)
                    {
                        DebugHelper.Log("精英关卡中：未能在此战役中找到此关卡ID");
                        return false;
                    }
                    else if (curSceneCount <= missionRecord.level_elite_.Count)
                    {
                        return true;
                    }
                    else
                    {
                        DebugHelper.Log("精英关卡中：此关卡前面还有未开启或者未过关的关卡，所以不能开启");
                    }
                }
                else if (missionBattleData.types_ == BattleLevelTypes.BLT_NORMAL_EQUIP_COPY)//在普通关卡
                {
                    for (int i = 0; i < battledata.normal_level_.Count; i++)
                    {
                        if (battledata.normal_level_[i].scene_id_ == fateintroduction.related_data_)
                        {
                            curSceneCount = i;
                            break;
                        }
                    }
                    if (curSceneCount == -1)
                    {
                        DebugHelper.Log("普通关卡中：未能在此战役中找到此关卡ID");
                        return false;
                    }
                    else if (curSceneCount <= missionRecord.level_general_.Count)
                    {
                        return true;
                    }
                    else
                    {
                        DebugHelper.Log("普通关卡中：此关卡前面还有未开启或者未过关的关卡，所以不能开启");
                    }
                }
                else if (missionBattleData.types_ == BattleLevelTypes.BLT_BOSS_MISSION)//在英雄关卡
                {                    
                    // Boss missions only log a message here and fall through to the final false.
                    DebugHelper.Log("对英雄关卡场景的成绩进行处理");
                }
            }            
            else if (fateintroduction.target_type_ == 1)
            {
                // Same hero mission lookup as in GetTargetDesStr, again keeping the last match.
                HeroMissionInfo heromissinfo = null;
                ChapterCfgHelper.Instance.hero_missions_.Begin();
                while (ChapterCfgHelper.Instance.hero_missions_.Next())
                {
                    if(fateintroduction.related_data_ == ChapterCfgHelper.Instance.hero_missions_.Value.scene_no_)
                    {
                        heromissinfo = ChapterCfgHelper.Instance.hero_missions_.Value;
                    }
                }
                if(heromissinfo == null)
                {
                    DebugHelper.Log("緣分引导配档错误，沒有找到此英雄关卡ID："+fateintroduction.related_data_);
                    return false;
                }
                // The target opens when the player's total stars reach need_stars_. With
                // need_stars_ at 30, 30 stars opens it and 29 does not.
                int heromissinfo_curstarscount = UserInterface.Data.DataProvider.LocalFullPlayerData.mission_track_.stars_count_;
                if (heromissinfo.need_stars_ > heromissinfo_curstarscount)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }            
            else if (fateintroduction.target_type_ == 2)//默认开启
            {
                return true;
            }
            else if (fateintroduction.target_type_ == 3)
            {
                // Type 3 is always closed.
                return false;
            }
            else if (fateintroduction.target_type_ == 4)
            {
               // Types 4, 5, 6 and 13 follow the local player's game function flags.
               return localplayer.IsGameFunctionEnable(GameFunctionTypes.GFT_SPOILS);
            }
            else if (fateintroduction.target_type_ == 5)
            {
               return localplayer.IsGameFunctionEnable(GameFunctionTypes.GFT_DRINKING);
            }
            else if (fateintroduction.target_type_ == 6)
            {
                return localplayer.IsGameFunctionEnable(GameFunctionTypes.GFT_KING_TASK_NEWBEE);
            }
            else if (fateintroduction.target_type_ == 7)
            {                
                // Types 7 to 12 are always open.
                return true;
            }
            else if (fateintroduction.target_type_ == 8)
            {
                return true;
            }
            else if (fateintroduction.target_type_ == 9)
            {
                return true;
            }
            else if (fateintroduction.target_type_ == 10)
            {
                return true;
            }
            else if (fateintroduction.target_type_ == 11)
            {
                return true;
            }
            else if (fateintroduction.target_type_ == 12)
            {
                return true;
            }
            else if (fateintroduction.target_type_ == 13)
            {
                return localplayer.IsGameFunctionEnable(GameFunctionTypes.GFT_SECRET_SHOP);
            }
            // Unknown target types are closed.
            return false;
        }

        /// <summary>
        /// 当选择左边查看緣分时，取出该緣分匹配的緣绑定的緣分目标
        /// </summary>
        /// <param name="index"></param>
        private void OnSelectIcon(GameObject go,int index)
        {
            // Makes index the selected icon and rebuilds the target list the same way
            // InitFateIntroduction does for the first icon.
            curSelectIconIndex = index;
            DebugHelper.Log("点击了Icon"+index);
            curSelectIconTargetList.Clear();
            List<FateIntroduction> TargetData = GameObj.Configs.FateIntroductionCfgDataHelper.Instance.Get(relateIDList[index]);
            if (TargetData != null)
            {
                for (int i = 0; i < TargetData.Count; i++)
                {
                    FateIntroductionTarget curtarget = new FateIntroductionTarget();
                    curtarget.isOpenTarget = CheckThisTargetIsOpen(TargetData[i]);
                    curtarget.curTargeFateIntroduction = TargetData[i];
                    curSelectIconTargetList.Add(curtarget);
                }
                curSelectIconTargetList.Sort(isOpenTargetCompareFunction);
            }            
            target_listView.Refresh(0, curSelectIconTargetList.Count);
            noProductObj.SetActive(false);
            if (curSelectIconTargetList.Count == 0)
            {
                noProductObj.SetActive(true);
            }
            // A full icon refresh rebinds every icon, so the previous selection shrinks back to
            // 1.0 and the new one grows to 1.2.
            icon_listView.Refresh();
        }

        /// <summary>
        /// 实现跳转界面
        /// </summary>
        /// <param name="sender"></param>
        private void OnClickTargetButton(UIEventDispatcher sender)
        {
            // sender.paramGo must carry the row's template. Its index points into the sorted
            // curSelectIconTargetList, so the click resolves to the target shown in that row.
            FateIntroductionTargetTemplate target = sender.paramGo.GetComponent<FateIntroductionTargetTemplate>();
            int related_id = curSelectIconTargetList[target.index].curTargeFateIntroduction.related_data_;
            DebugHelper.Log("点击了Target" + target.index);
            switch (curSelectIconTargetList[target.index].curTargeFateIntroduction.target_type_)
            {
                case 0:
                    DebugHelper.Log("跳转到关卡掉落:关卡ID = "+curSelectIconTargetList[target.index].curTargeFateIntroduction.related_data_);
                    MissionBattleData misdata = new MissionBattleData();
                    // Type 0 opens the mission select window with the mission's battle index and
                    // its level type cast to int.
                    ChapterCfgHelper.Instance.missiondataList.TryGetValue((short)related_id, out misdata);
                    UIManager.Show<MissionSelectWindow>(misdata.battle_index, (int)misdata.types_);                    
                    break;
                case 1:
                    DebugHelper.Log("跳转到英雄关卡掉落");
                    UIManager.Show<HeroMissionSelectWindow>(related_id);
                    break;
                case 2:
                    DebugHelper.Log("跳转到英雄挑战兑换");
                    UIManager.Show<HeroShopWindow>(related_id);
                    break;
                case 3:
                    DebugHelper.Log("跳转到擂台（赌斗）兑换商店");
                    UIManager.Show<PvpShopWindow>(related_id);
                    break;
                case 4:
                    DebugHelper.Log("跳转到掠夺");
                    UIManager.Show<HegemonyWindow>();
                    break;
                case 5:
                    DebugHelper.Log("跳转到拼酒（招募）");
                    // Type 5 raises an event instead of opening a window directly.
                    UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.FLUSH_RECRUIT);
                    break;
                case 6:
                    DebugHelper.Log("跳转到苍龙塔");
                    UIManager.Show<ActivityWindow>((short)1);
                    break;
                case 7:
                    DebugHelper.Log("跳转到宝箱开出");
                    UIManager.Show<ShopWindow>(related_id);
                    break;
                case 8:
                    DebugHelper.Log("跳转到VIP礼包");
                    UIManager.Show<VipWindow>(related_id);
                    break;
                case 9:
                    DebugHelper.Log("跳转到签到礼包");
                    UIManager.Show<ActivityWindow>((short)3);
                    break;
                case 10:
                    DebugHelper.Log("跳转到商城购买");
                    UIManager.Show<ShopWindow>((sbyte)1, 0);
                    break;
                case 11:
                    DebugHelper.Log("跳转到礼包购买");
                    UIManager.Show<ShopWindow>(related_id);
                    break;
                case 12:
                    DebugHelper.Log("跳转到皇榜任务");
                    UIManager.Show<EmperorTaskWindow>(related_id);
                    break;
                case 13:
                    DebugHelper.Log("跳转到神秘商店");
                    // Type 13 sets MysteryShopWindow._index before raising MYSTERY_ENTER_SHOP with
                    // the player's commodity_update_time_.
                    MysteryShopWindow._index = 2;
                    long update_time = DataProvider.SceneObjProvider.GetRealLocalPlayer().FullPlayerData.commodity_update_time_;
                    UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.MYSTERY_ENTER_SHOP, update_time);
                    break;
                default:
                    // Unknown target types do nothing.
                    break;
            }
        }
    }

    /// <summary>
    /// Widgets for one target row, filled by FillTargetData.
    /// </summary>
    [AddComponentMenu("SylaNo/UIElement/FateIntroductionTargetTemplate")]
    public class FateIntroductionTargetTemplate : UIDataSource
    {
        /// <summary>
        /// 尚未开启状态的tex
        /// </summary>
        public GameObject unOpenedTexture = null;
        /// <summary>
        /// 緣分目标描述
        /// </summary>
        public UILabel descLabel = null;
        /// <summary>
        /// 跳转按钮
        /// </summary>
        public GameObject goButton = null;

        /// <summary>
        /// The row's position in the sorted target list, written on each bind and read on click. It
        /// is hidden in the inspector but still serialized.
        /// </summary>
        [SerializeField]
        [HideInInspector]
        public int index = 0;
    }
}
