/*
 * Shows a pop-up with one servant, talent or equipment entry and the places where the player can
 * obtain it. On each show, RefreshData reads the entry type and class ID from requestDataArray and
 * fills the detail panel for that type. It then builds curSelectIconTargetList from the
 * fate-introduction config, marks each target open or locked, and sorts open targets first. The
 * two list views call FillTargetData and FillFateData for their rows, and these read
 * curSelectIconTargetList and atlasHandBookFate, so RefreshData must run before the lists refresh.
 * Clicking a target row opens the window or raises the event for that target type, then hides this
 * pop-up.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using CoreSystem.Assistant;
using UserInterface.Basis;
using UserInterface.Controls;
using UserInterface.Data;
using UserInterface.Events;
using GameData;
using GameObj;
using GameObj.Assistant;
using GameObj.Configs;
using GameCommon;

namespace UserInterface.Windows
{
    [AddComponentMenu("SylaNo/UIWindows/AtlasPopUpWindow")]
    public class AtlasPopUpWindow : UIWindow
    {
        /// <summary>
        /// Servant panel, showing base attack, HP, defence and the description text from a
        /// ServantAttrCfg.
        /// </summary>
        [HideInInspector]
        [Serializable]
        private class ServantType
        {
            public GameObject servantTypeObj = null;
            public UILabel attackLabel = null;
            public UILabel hpLabel = null;
            public UILabel defensLabel = null;
            public UILabel desLabel = null;
            //控制类型的信息显示
            public void ShowServantTypeInfo(ServantAttrCfg servantItem)
            {
                // The "0" format rounds fractional base stats to whole numbers for display.
                attackLabel.text = servantItem.base_atk_.ToString("0");
                hpLabel.text = servantItem.base_hp_.ToString("0");
                defensLabel.text = servantItem.base_def_.ToString("0");
                desLabel.text = servantItem.extra_detail_.description_;

            }




        }

        /// <summary>
        /// Talent panel, which shows only a description taken from the talent's buff config.
        /// </summary>
        [HideInInspector]
        [Serializable]
        private class TalentType
        {
            public GameObject talentTypeObj = null;
            public UILabel desLabel = null;
            //控制类型的信息显示
            public void ShowTalentTypeInfo(TalentCfgData talentItem)
            {

                // The description comes from the buff's levelsData, using the talent's quality as
                // the level key. If that level is missing, a fixed fallback message is shown.
                BuffCfgDataHelper tempBufCfgBlock = BuffCfgHelper.Instance.Get(talentItem.buff_id_);


                BuffLevelCfgDataHelper tempLevelBufInfo = null;
                if (tempBufCfgBlock.levelsData.TryGetValue(talentItem.quality_, out tempLevelBufInfo))
                {
                    desLabel.text = tempBufCfgBlock.levelsData[talentItem.quality_].data.description_;
                }
                else
                {
                    desLabel.text = "没有找到此天赋的描述";
                }

            }
        }

        /// <summary>
        /// Equipment panel, showing the main attribute's base value, its growth and up to two
        /// percentage rate attributes.
        /// </summary>
        [HideInInspector]
        [Serializable]
        private class EquipType
        {
            public GameObject equipTypeObj = null;
            public UILabel beginValue = null;
            public UILabel growpValue = null;
            public UILabel attackRate = null;
            public UILabel hpRate = null;
          


            //控制类型的信息显示
            public void ShowEquipTypeInfo(EquipCfgData equipItem)
            {
                // Builds a temporary item at the config's default quality so that the calculation
                // helpers can read its attribute lists.
                ItemDataBase equipItemData = null;
                equipItemData = ItemFactory.CreateItem(equipItem.class_id_, 1, equipItem.default_quality_);

                // aaa feeds both EquipStrengthenUpAttr and EquipBaseAttr below, so the growth and
                // base labels share this one helper result.
                short aaa = CalcFunctionHelper.Instance.GetEquipExAttr((sbyte)2, equipItemData);

                sbyte tempAttrType = 0;

                // The first attribute with a non-zero value becomes the main attribute. If every
                // value is zero, tempAttrType stays 0 and the labels below use attribute type 0.
                for (int i = 0; i < equipItemData.attrs_.Count; i++)
                {
                    if (equipItemData.attrs_[i].val_ != 0)
                    {
                        tempAttrType = equipItemData.attrs_[i].attr_type_;
                        break;
                    }
                }
                // Both rate labels are cleared first, so a zero rate leaves them empty instead of
                // keeping the previous item's text.
                attackRate.text = string.Empty;
                hpRate.text = string.Empty;
                //百分比成长属性显示
                for (int i = 0; i < equipItemData.rate_attrs_.Count; i++)
                {

                    // Only the first two rate slots are shown. Slot 0 writes attackRate and slot 1
                    // writes hpRate, each labelled with that slot's own attr_type_ name whatever
                    // the type is. Values are divided by 100, so a stored 1500 shows as 15%.
                    if (equipItemData.rate_attrs_[i].val_ != 0)
                    {

                        if (i == 0)
                        {
                            attackRate.text = string.Format("{0}：{1}%",
                                  Localization.Get("PlayProperyName" + equipItemData.rate_attrs_[i].attr_type_),
                                  (equipItemData.rate_attrs_[i].val_) / 100);
                        }
                        else if (i == 1)
                        {
                            hpRate.text = string.Format("{0}：{1}%",
                                 Localization.Get("PlayProperyName" + equipItemData.rate_attrs_[i].attr_type_),
                                 (equipItemData.rate_attrs_[i].val_ )/100);
                        }
                    }

                }

                // Growth uses two decimals, so 1.5 shows as 1.50. The base line also uses two
                // decimals (f2) and is prefixed with the localized name of the main attribute.
                growpValue.text = "成长：" + CalcFunctionHelper.Instance.EquipStrengthenUpAttr(aaa, equipItem.class_id_, tempAttrType).ToString("0.00");
                beginValue.text = string.Format("{0}：{1:f2}",
                                  Localization.Get("PlayProperyName" + tempAttrType),
                                  CalcFunctionHelper.Instance.EquipBaseAttr(aaa, equipItem.class_id_, tempAttrType)
                                  );
            }
        }






        /// <summary>
        /// Header shared by all entry types: icon, coloured name and quality sprite.
        /// </summary>
        [SerializeField]
        private UIGridItem itemIcon = null;
        [SerializeField]
        private UILabel itemName = null;
        [SerializeField]
        private UISprite itemQuility = null;

        /// <summary>
        /// Preview area; RefreshData hides it only for servant entries.
        /// </summary>
        [SerializeField]
        private GameObject SelectPreviewFate = null;
        
        /// <summary>
        /// Rows are FateIntroductionTarget entries from curSelectIconTargetList, bound by
        /// FillTargetData; selecting a row calls OnClickTargetButton.
        /// </summary>
        [SerializeField]
        private UIListView targetListView = null;

        /// <summary>
        /// Rows are servant IDs from atlasHandBookFate.related_ids_, bound by FillFateData.
        /// </summary>
        [SerializeField]
        private UIListView fateListView = null;

        
        /// <summary>
        /// On each refresh every panel object is hidden, and only the panel matching the entry type
        /// is shown again.
        /// </summary>
        [SerializeField]
        private ServantType servantType = null;           //伙伴类型信息

        [SerializeField]
        private TalentType talentType = null;

        [SerializeField]
        private EquipType equipType = null;
        


        /// <summary>
        /// Only the field matching the last shown type is reassigned; the other two keep values
        /// from earlier shows.
        /// </summary>
        private ServantAttrCfg servantItem = null;
        private EquipCfgData equipItem = null;
        private TalentCfgData talentItem = null;




        /// <summary>
        /// Cleared and rebuilt on every refresh; targetListView row indices index straight into
        /// this list.
        /// </summary>
        private List<FateIntroductionTarget> curSelectIconTargetList = new List<FateIntroductionTarget>();


        /// <summary>
        /// Loaded in RefreshData just before fateListView refreshes, because FillFateData reads
        /// related_ids_ from it.
        /// </summary>
        private AtlasHandBookFate atlasHandBookFate = null;
        /// <summary>
        /// Binders and the click handler are attached once here, and every later Refresh call
        /// reuses them.
        /// </summary>
        protected override bool OnInitialized()
        {
            targetListView.dataBinder += FillTargetData;
            targetListView.selectItemEvent += OnClickTargetButton;
            fateListView.dataBinder += FillFateData;

            return base.OnInitialized();
        }



        /// <summary>
        /// Data is rebuilt before base.OnPreShow runs, so the new entry is already filled in when
        /// the base pre-show logic executes.
        /// </summary>
        protected override void OnPreShow()
        {
           
            RefreshData();

            base.OnPreShow();
        }


        private void RefreshData()
        {
            // requestDataArray must hold the type boxed as sbyte at [0] and the class ID boxed as
            // int at [1], since unboxing casts need the exact type. Type 0 is a servant, 1 a
            // talent and 2 equipment; any other value leaves all detail panels hidden.
            sbyte initType = (sbyte)requestDataArray[0];

            int classID = (int)requestDataArray[1];

            // Resets the view to preview on and all detail panels off; each branch below
            // re-enables what its type needs.
            SelectPreviewFate.SetActive(true);

            servantType.servantTypeObj.SetActive(false);
            talentType.talentTypeObj.SetActive(false);
            equipType.equipTypeObj.SetActive(false);

            if (initType == 0)
            {
                // Servant configs are keyed by the class ID narrowed to short.
                servantItem = ((ServantCfg)ServantCfgHelper.Instance).attr_base_cfgs_[(short)classID];

                SelectPreviewFate.SetActive(false);
                servantType.servantTypeObj.SetActive(true);

                servantType.ShowServantTypeInfo(servantItem);
                itemIcon.SetWindow(this);
                // A temporary ServantItemData with only class_id_ set is built just to pass the ID
                // to the icon.
                ServantItemData tempServantItem = new ServantItemData();

                tempServantItem.class_id_ = (short)classID;

                itemIcon.ShowServantInfo(tempServantItem, 0);
                // The string from GetQualityColor is prepended to the name. The quality sprite
                // name is a fixed prefix followed by the quality value.
                itemName.text = ColorCfgHelper.Instance.GetQualityColor((short)servantItem.quality_) + servantItem.name_;
                itemQuility.spriteName = "T_UI_Text_3" + servantItem.quality_ ;

            }
            else if (initType == 1)
            {
                talentItem = ((TalentCfg)TalentCfgHelper.Instance).talent_[classID];

                talentType.talentTypeObj.SetActive(true);
                talentType.ShowTalentTypeInfo(talentItem);


                // Talent icons use quality argument 1, while the equipment branch passes its
                // default quality.
                itemIcon.ShowItem(this, classID, 1);
                itemName.text = ColorCfgHelper.Instance.GetQualityColor((short)talentItem.quality_) + talentItem.name_;
                itemQuility.spriteName = "T_UI_Text_3" + talentItem.quality_;
            }
            else if (initType == 2)
            {
                equipItem = ((EquipCfg)EquipCfgHelper.Instance).datas_[classID];

                equipType.equipTypeObj.SetActive(true);
               
                equipType.ShowEquipTypeInfo(equipItem);

                itemIcon.ShowItem(this, classID, equipItem.default_quality_);
                itemName.text = ColorCfgHelper.Instance.GetQualityColor((short)equipItem.default_quality_) + equipItem.name_;
                itemQuility.spriteName = "T_UI_Text_3" + equipItem.default_quality_;

            }
          

            // Cleared so that targets from a previously shown entry don't remain.
            curSelectIconTargetList.Clear();



            // Introduction targets are looked up by class ID alone, not by entry type; a null
            // result leaves the list empty.
            List<FateIntroduction> temp = FateIntroductionCfgDataHelper.Instance.Get(classID);


            if (temp != null)
            {
                for (int i = 0; i < temp.Count; i++)
                {
                    FateIntroductionTarget tempNewBlock = new FateIntroductionTarget();

                    // The open state is computed once per target here and is not re-checked while
                    // the pop-up stays open.
                    tempNewBlock.isOpenTarget = CheckThisTargetIsOpen(temp[i]);
                    tempNewBlock.curTargeFateIntroduction = temp[i];

                    curSelectIconTargetList.Add(tempNewBlock);
                }

                // Orders open targets before locked ones: b is compared with a, so true sorts
                // first. Ties return 0, so equal entries get no further ordering.
                curSelectIconTargetList.Sort((FateIntroductionTarget a, FateIntroductionTarget b) =>
                {
                    int result = b.isOpenTarget.CompareTo(a.isOpenTarget);
                    if (result != 0)
                        return result;

                    return 0;
                });
            }


            // Asks the list for one row per target, starting at index 0.
            targetListView.Refresh(0, curSelectIconTargetList.Count);



            ///处理关联缘分的UI
           

            atlasHandBookFate = AtlasFateCfgDataHelper.Instance.Get(initType, classID);

            // Related fate servants come from a lookup keyed by both entry type and class ID, and
            // the list is sized by related_ids_.
            fateListView.Refresh(0, atlasHandBookFate.related_ids_.Count);




        }


        



        /// <summary>
        /// 查找此关卡所属的战役，返回其章节序号名称中“]”之后的部分
        /// </summary>
        string GetChapterIndexName(MissionBattleData missionBattleData)
        {
            // Scans every chapter and its battles for the battle number; the first match wins.
            foreach (var item in ChapterCfgHelper.Instance.ChaptersData)
            {
                foreach (var item2 in item.Value.battles_data_)
                {
                    if (item2.Value.battle_id_ == missionBattleData.battle_no_)
                    {
                        string str = item.Value.chapter_index_name_;
                        // Regex.Split on "]" cuts the name at each bracket, so "[A]Chapter" gives
                        // "[A" and "Chapter" and element 1 is "Chapter".
                        string[] Param = System.Text.RegularExpressions.Regex.Split(str, "]");
                        return Param[1];
                    }
                }
            }
            // An empty string means no chapter owns the battle; GetTargetDesStr checks for it.
            return string.Empty;
        }



            /// <summary>
        /// 载入目标点的描述
        /// </summary>
        string GetTargetDesStr(FateIntroduction fateintroduction)
        {
            // Starts empty, so a target type not handled below returns an empty description.
            string strDes = string.Empty;
            // Type 0 is a story level. related_data_ holds its scene ID, cast to short for the
            // mission lookup.
            if (fateintroduction.target_type_ == 0)
            {

                MissionBattleData missionBattleData;
                missionBattleData = new MissionBattleData();

                ChapterCfgHelper.Instance.missiondataList.TryGetValue((short)fateintroduction.related_data_, out missionBattleData);

                // battle_index from the mission entry selects the battle config whose level lists
                // are searched below.
                BattleCfgData tempDataPro = ChapterCfgHelper.Instance.battleList[missionBattleData.battle_index];


                if (missionBattleData.types_ == BattleLevelTypes.ELITE)
                {
                    // indexLevel is the 1-based position of the scene in the elite list, so the
                    // third entry gives 3. It stays -1 if the scene is not found.
                    int indexLevel = -1;
                    for (int j = 0; j < tempDataPro.elite_level_.Count; j++)
                    {

                        if (tempDataPro.elite_level_[j].scene_id_ == fateintroduction.related_data_)
                        {
                            indexLevel = j + 1;
                            break;
                        }

                    }

                    string strHero = GetChapterIndexName(missionBattleData);
                    if (strHero != string.Empty)
                    {
                        // The template gets the level kind, the second character of the chapter
                        // name part, the battle name and the position. For example, the part "abc"
                        // passes "b".
                        strDes = string.Format(Localization.Get("FateIntroduction_DailyLevelDesc"), "精英关卡",
                        strHero.Substring(1, 1), tempDataPro.battle_name_, indexLevel);
                    }                   
                    else
                        strDes = "无此场景" + fateintroduction.related_data_;
                }


                // Same steps as the elite branch, but searching normal_level_. HERO-typed missions
                // match neither branch and keep the empty description.
                if (missionBattleData.types_ == BattleLevelTypes.GENERAL)
                {
                    int indexLevel = -1;
                    for (int j = 0; j < tempDataPro.normal_level_.Count; j++)
                    {

                        if (tempDataPro.normal_level_[j].scene_id_ == fateintroduction.related_data_)
                        {
                            indexLevel = j + 1;
                            break;
                        }


                    }

                    string strHero = GetChapterIndexName(missionBattleData);
                    if (strHero != string.Empty)
                    {
                        strDes = string.Format(Localization.Get("FateIntroduction_DailyLevelDesc"), "普通关卡",
                         strHero.Substring(1, 1), tempDataPro.battle_name_, indexLevel);
                    }                        
                    else
                        strDes = "无此场景" + fateintroduction.related_data_;

                }
            }
            else if (fateintroduction.target_type_ == 1)
            {
                // Hero missions are scanned with no break, so if several share the scene number
                // the last one is used.
                HeroMissionInfo tempHero = null;

                ChapterCfg tempch = (ChapterCfg)ChapterCfgHelper.Instance;

                tempch.hero_missions_.Begin();
                while (tempch.hero_missions_.Next())
                {
                    if (fateintroduction.related_data_ == tempch.hero_missions_.Value.scene_no_)
                        tempHero = tempch.hero_missions_.Value;
                }

                // A missing hero mission is logged, and the row shows an error text with the ID
                // instead of a description.
                if (tempHero == null)
                {
                    DebugHelper.Log("緣分引导配档错误，沒有找到此英雄关卡ID：" + fateintroduction.related_data_);
                    return "Error:" + fateintroduction.related_data_;
                }

                strDes = string.Format(Localization.Get("FateIntroduction_HeroLevelDesc"),
                  tempHero.name_);

            }
            else if (fateintroduction.target_type_ == 2)
            {
                strDes = Localization.Get("FateIntroduction_HeroChallengeDesc");
            }
            else if (fateintroduction.target_type_ == 3)
            {
                strDes = Localization.Get("FateIntroduction_GambleShopDesc");
            }
            else if (fateintroduction.target_type_ == 4)
            {
                strDes = Localization.Get("FateIntroduction_RobberyDesc");
            }
            else if (fateintroduction.target_type_ == 5)
            {
                strDes = string.Format(Localization.Get("FateIntroduction_DrinkingDesc"));
            }
            else if (fateintroduction.target_type_ == 6)
            {
                strDes = Localization.Get("FateIntroduction_DragonTowerDesc");
            }
            else if (fateintroduction.target_type_ == 7)
            {
                // Types 7 and 11 show the name of the item whose config ID is related_data_.
                ItemCfgDataHelper itemCfgDataHelper = ItemCfgHelper.Instance.Get(fateintroduction.related_data_);

                strDes = string.Format(Localization.Get("FateIntroduction_ChestDesc"), itemCfgDataHelper.data.name_);
            }
            else if (fateintroduction.target_type_ == 8)
            {
                // The VIP and sign-in templates take the raw related_data_ number as their
                // argument.
                strDes = string.Format(Localization.Get("FateIntroduction_VipGiftPackageDesc"), fateintroduction.related_data_);
            }
            else if (fateintroduction.target_type_ == 9)
            {
                strDes = string.Format(Localization.Get("FateIntroduction_SignGiftPackageDesc"), fateintroduction.related_data_);
            }
            else if (fateintroduction.target_type_ == 10)
            {
                strDes = Localization.Get("FateIntroduction_GameShopDesc");
            }
            else if (fateintroduction.target_type_ == 11)
            {
                ItemCfgDataHelper itemCfgDataHelper = ItemCfgHelper.Instance.Get(fateintroduction.related_data_);

                strDes = string.Format(Localization.Get("FateIntroduction_BuyGiftPackageDesc"), itemCfgDataHelper.data.name_);
            }
            else if (fateintroduction.target_type_ == 12)
            {
                strDes = Localization.Get("FateIntroduction_EmperorTaskDesc");
            }
            else if (fateintroduction.target_type_ == 13)
            {
                strDes = Localization.Get("FateIntroduction_SecretShopDesc");
            }

            return strDes;
        }


        /// <summary>
        /// 检查此缘分引导是否开启
        /// </summary>
        bool CheckThisTargetIsOpen(FateIntroduction fateintroduction)
        {
           

            // The player is fetched once here and used by the story-level check and by the
            // game-function checks.
            LocalPlayer player = DataProvider.SceneObjProvider.GetRealLocalPlayer();

            // A story level is open only if its battle is enabled, the player has a record for the
            // battle and the level's position is reached.
            if (fateintroduction.target_type_ == 0)    //关卡
            {
                MissionBattleData missionBattleData;
                missionBattleData = new MissionBattleData();

                ChapterCfgHelper.Instance.missiondataList.TryGetValue((short)fateintroduction.related_data_, out missionBattleData);
                BattleCfgData tempDataPro = ChapterCfgHelper.Instance.battleList[missionBattleData.battle_index];

                ///首先判断此战役是否开启，如果没开启直接返回false
                if (tempDataPro.open_flag_ == 0)
                {
                    // A battle with open_flag_ 0 is disabled, so none of its levels count as open.
                    DebugHelper.Log("此战役在此版本中没有被开启");
                    return false;
                }




                FullPlayerInfo tempFull = player.FullPlayerData;

                MissionRecord strongMissionInfo = null;

                // If the player has no mission record for the battle, the battle is treated as not
                // yet reached.
                tempFull.mission_track_.mission_data_.TryGetValue(missionBattleData.battle_no_, out strongMissionInfo);


                if (strongMissionInfo == null)
                {
                    DebugHelper.Log("没有找到此战役所对应的过关记录信息：此战役没有被开启");
                    return false;
                }

                #region
                ///首先判断是否为精英关卡关卡还是普通关卡
                ///如果是精英关卡，就需要进行普通关卡通过的判断
                int isIndex = -1;
                if (missionBattleData.types_ == BattleLevelTypes.ELITE)
                {
                    // An elite level needs every normal level of the battle passed. This is
                    // checked by comparing the count of passed normal levels with the number of
                    // configured normal levels.
                    if (tempDataPro.normal_level_.Count != strongMissionInfo.level_general_.Count)
                    {
                        DebugHelper.Log("此关卡是精英关卡，但是普通关卡未全部通过，无法开启");
                        return false;
                    }
                    DebugHelper.Log("对精英场景的成绩进行处理:已通过关卡数 = " + strongMissionInfo.level_elite_.Count);

                    // isIndex is the 0-based position of the scene among the elite levels.
                    for (int i = 0; i < tempDataPro.elite_level_.Count; i++)
                    {
                        if (fateintroduction.related_data_ == tempDataPro.elite_level_[i].scene_id_)
                        {
                            isIndex = i;
                            break;
                        }
                    }
                    if (isIndex == -1)
                    {
                        DebugHelper.Log("精英关卡中：未能在此战役中找到此关卡ID");
                        return false;
                    }

                    // A level is open when its 0-based position is at most the number already
                    // passed. For example, with 2 elite levels passed, positions 0 to 2 are open:
                    // the two cleared levels plus the next one.
                    if (isIndex <= strongMissionInfo.level_elite_.Count)
                    {
                        return true;
                    }

                    // Falling out of this block ends at the method's final return false.
                    DebugHelper.Log("精英关卡中：此关卡前面还有未开启或者未过关的关卡，所以不能开启");

                }

                // Normal levels use the same position rule against level_general_, with no
                // precondition.
                if (missionBattleData.types_ == BattleLevelTypes.GENERAL)
                {
                    for (int i = 0; i < tempDataPro.normal_level_.Count; i++)
                    {
                        if (fateintroduction.related_data_ == tempDataPro.normal_level_[i].scene_id_)
                        {
                            isIndex = i;
                            break;
                        }
                    }

                    if (isIndex <= strongMissionInfo.level_general_.Count)
                    {
                        return true;
                    }

                    DebugHelper.Log("普通关卡中：此关卡前面还有未开启或者未过关的关卡，所以不能开启");

                }

                // HERO-typed missions are only logged and then reach the final return false.
                if (missionBattleData.types_ == BattleLevelTypes.HERO)
                {
                    DebugHelper.Log("对英雄关卡场景的成绩进行处理");
                }
                #endregion
            }
            else if (fateintroduction.target_type_ == 1)                   //英雄关卡需要判断在末日之战是否通关
            {
                // Type 1 finds the hero mission by scene number and, as in GetTargetDesStr, keeps
                // the last match.
                HeroMissionInfo tempHero = null;


                ChapterCfg tempch = (ChapterCfg)ChapterCfgHelper.Instance;
               

                tempch.hero_missions_.Begin();
                while (tempch.hero_missions_.Next())
                {
                    if (fateintroduction.related_data_ == tempch.hero_missions_.Value.scene_no_)
                        tempHero = tempch.hero_missions_.Value;
                }

                if (tempHero == null)
                {
                    DebugHelper.Log("緣分引导配档错误，沒有找到此英雄关卡ID：" + fateintroduction.related_data_);
                    return false;
                }

         


                /// 判定英雄关卡的条件；如果将来英雄关卡修改了，直接在这里修改就好了
                int curStar = DataProvider.LocalFullPlayerData.mission_track_.stars_count_;

                // The hero level opens once the player's total stars reach need_stars_, so 30
                // needed with 30 owned passes. The star count comes from
                // DataProvider.LocalFullPlayerData, not from the player fetched above.
                if (tempHero.need_stars_ > curStar)
                {
                    return false;
                }

                return true;


            }
            else if (fateintroduction.target_type_ == 2)                   //英雄挑战兑换
            {
                // Types 2 and 7 to 12 are always open and type 3 is always closed. Types 4, 5, 6
                // and 13 are open when the matching game function is enabled for the player.
                return true;
            }
            else if (fateintroduction.target_type_ == 3)                   //赌斗（擂台）兑换，此版本暂时取消
            {
                return false;
            }
            else if (fateintroduction.target_type_ == 4)                   ///掠夺系统
            {
                return player.IsGameFunctionEnable(GameFunctionTypes.HEGEMONY);
            }
            else if (fateintroduction.target_type_ == 5)                   ///拼酒（招募系统）
            {
                return player.IsGameFunctionEnable(GameFunctionTypes.RECRUIT);
            }
            else if (fateintroduction.target_type_ == 6)                    ///苍龙塔
            {
                return player.IsGameFunctionEnable(GameFunctionTypes.GREEN_DRAGON);
            }
            else if (fateintroduction.target_type_ == 7)                    ///宝箱开出
            {
                return true;
            }
            else if (fateintroduction.target_type_ == 8)                   ///VIP礼包
            {
                return true;
            }
            else if (fateintroduction.target_type_ == 9)                    ///签到礼包
            {
                return true;
            }
            else if (fateintroduction.target_type_ == 10)                   ///商城购买
            {
                return true;
            }
            else if (fateintroduction.target_type_ == 11)                   ///礼包购买
            {
                return true;
            }
            else if (fateintroduction.target_type_ == 12)                    ///皇榜任务
            {
                return true;
            }
            else if (fateintroduction.target_type_ == 13)                    ///秘宝商店
            {
                return player.IsGameFunctionEnable(GameFunctionTypes.ARCANA_SHOP);
            }
            


            // Unknown target types, and story levels that fail the position checks, are reported
            // as locked.
            return false;
        }




        /// <summary>
        /// Binds one target row: the lock is shown for a locked target and the skip texture for an
        /// open one.
        /// </summary>
        bool FillTargetData(UIListView sender, GameObject go, int index)
        {
            AtlasTargetTemplate template = go.GetComponent<AtlasTargetTemplate>();

            bool isOpen = curSelectIconTargetList[index].isOpenTarget;
            template.lockObj.SetActive(!isOpen);
            template.skipTexture.SetActive(isOpen);

            
            // Both branches set the skip button's collider explicitly, so a locked row takes no
            // clicks and no earlier state carries over.
            if(!isOpen)
            {
                template.skipBtn.collider.enabled = false;
            }
            else
            {
                template.skipBtn.collider.enabled = true;
            }

            // The description is rebuilt on every bind through GetTargetDesStr, which repeats its
            // config lookups each time.
            template.desLabel.text = GetTargetDesStr(curSelectIconTargetList[index].curTargeFateIntroduction);
            
            return true;
        }

        /// <summary>
        /// Binds one fate row from atlasHandBookFate.related_ids_ as a servant icon with fate
        /// display switched on.
        /// </summary>
        bool FillFateData(UIListView sender, GameObject go, int index)
        {
            AtlasFateTemplate template = go.GetComponent<AtlasFateTemplate>();

            // Only class_id_ is set, and the ID is narrowed to short.
            ServantItemData tempServantItem = new ServantItemData();

            tempServantItem.class_id_ = (short)atlasHandBookFate.related_ids_[index];
            template.fateIcon.SetWindow(this);
            template.fateIcon.ShowServantInfo( tempServantItem, 0);
            template.fateIcon.ShowFate(true);
            
            return true;
        }



        /// <summary>
        /// Sends the player to the source of the selected target. target_type_ chooses the window
        /// or event, and related_data_ is passed where a window takes an argument.
        /// </summary>
        void OnClickTargetButton(GameObject obj, int index)
        {
           
            // related_data_ is read once and reused by the cases below.
            int relatedData =  curSelectIconTargetList[index].curTargeFateIntroduction.related_data_;
            switch (curSelectIconTargetList[index].curTargeFateIntroduction.target_type_ )
            {
                case 0:
                    DebugHelper.Log("跳转到关卡掉落:关卡ID = "+ curSelectIconTargetList[index].curTargeFateIntroduction.related_data_);
                    MissionBattleData missionBattleData;
                    missionBattleData = new MissionBattleData();
                    // Story levels open MissionSelectWindow with the battle index and level type
                    // taken from the mission lookup.
                    ChapterCfgHelper.Instance.missiondataList.TryGetValue((short)relatedData, out missionBattleData);
                    UIManager.Show<MissionSelectWindow>(missionBattleData.battle_index, (int)missionBattleData.types_);
                    break;
                case 1:
                    DebugHelper.Log("跳转到英雄关卡掉落");
                    UIManager.Show<HeroMissionSelectWindow>(relatedData);
                    break;
                case 2:
                    DebugHelper.Log("跳转到英雄挑战兑换");
                    UIManager.Show<HeroShopWindow>(relatedData);
                    break;
                case 3:
                    DebugHelper.Log("跳转到擂台（赌斗）兑换商店");
                    UIManager.Show<PvpShopWindow>(relatedData);
                    break;
                case 4:
                    DebugHelper.Log("跳转到掠夺");
                    UIManager.Show<HegemonyWindow>();
                    break;
                case 5:
                    DebugHelper.Log("跳转到拼酒（招募）");
                    
                    // Recruit is reached by raising a UI event instead of showing a window.
                    UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.FLUSH_RECRUIT);
                    break;
                case 6:
                    DebugHelper.Log("跳转到苍龙塔");
                    UIManager.Show<ActivityWindow>((short)ActivityTypes.GREEN_DRAGON);
                    break;
                case 7:
                    DebugHelper.Log("跳转到宝箱开出");
                    UIManager.Show<ShopWindow>(relatedData);
                    break;
                case 8:
                    DebugHelper.Log("跳转到VIP礼包");
                    UIManager.Show<VipWindow>(relatedData);
                    break;
                case 9:
                    DebugHelper.Log("跳转到签到礼包");
                    UIManager.Show<ActivityWindow>((short)ActivityTypes.SIGN_IN);
                    break;
                case 10:
                    DebugHelper.Log("跳转到商城购买");  
                    // The game shop is opened with fixed arguments and ignores related_data_.
                    UIManager.Show<ShopWindow>((sbyte)1, 0);
                    break;
                case 11:
                    DebugHelper.Log("跳转到礼包购买");
                    UIManager.Show<ShopWindow>(relatedData);
                    break;
                case 12:
                    DebugHelper.Log("跳转到皇榜任务");
                    UIManager.Show<EmperorTaskWindow>(relatedData);
                    break;
                case 13:
                    DebugHelper.Log("跳转到秘宝商店");
                    // _index is set to 2 before the enter event is raised, and the player's
                    // commodity_update_time_ goes with the event as its argument.
                    MysteryShopWindow._index = 2;
                    long update_time = DataProvider.SceneObjProvider.GetRealLocalPlayer().FullPlayerData.commodity_update_time_;
                    UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.MYSTERY_ENTER_SHOP, update_time);
                    break;
                default:
                    break;
            }
          
            // This pop-up is hidden after every click, including unknown types that open nothing.
            UIManager.Hide<AtlasPopUpWindow>();


        }
    }
}
