/*
 * Shows one of the local player's servants in a tabbed window, with a header (portrait, status
 * badge, name, level, job, experience bar, fight point, stars) and six tab panels. The servant
 * comes in as the first request item. RefreshData fills the header, and UpdateFunPart refreshes
 * and shows the panel for the chosen tab; both work from the servant re-read from the local player
 * by guid. OnUpdate watches the player data dirty flags and pushes fresh data into the panels. A
 * horizontal drag on the portrait steps to the neighbouring servant in the player's list. The
 * panel fields are filled by the *Init methods, and later calls use them without null checks, so
 * those methods must have run before tabs switch or updates arrive.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UserInterface.Basis;
using UserInterface.Data;
using GameObj;
using GameObj.Assistant;
using UserInterface.Controls;
using GameObj.Configs;
using CoreSystem;
using UserInterface.Windows.Common;

namespace UserInterface.Windows
{
    [AddComponentMenu("SylaNo/UIWindows/ServantInfoWindow")]
    public class ServantInfoWindow : UIWindow
    {
        #region 成员变量

        /// <summary>
        /// Its child UISprites, inactive ones included, are restyled by ShowStar to show the
        /// servant's grade.
        /// </summary>
        [SerializeField]
        protected GameObject starRoot = null;               // 星级根节点

        [SerializeField]
        private GameObject funBtnRoot = null;               // 功能按钮根节点

        /// <summary>
        /// Gets the servant's portrait and is also the drag and press target used to switch to a
        /// neighbouring servant.
        /// </summary>
        [SerializeField]
        private UITexture servantIcon = null;               // 武将头标
        [SerializeField]
        private UITexture servantStateFlag = null;          // 武将状态

        //信息
        [SerializeField]
        private GameObject showPart = null;                 // 显示部分

        //经验槽
        [SerializeField]
        private UIProgressBar expProgress = null;

        //转正三角
        [SerializeField]
        GameObject jobTips = null;

        /// <summary>
        /// Two arrow sprites. RefreshData hides index 0 when the servant is first in the player's
        /// list and index 1 when it is last, so this list needs at least two entries.
        /// </summary>
        [SerializeField]
        List<UISprite> dragObject = new List<UISprite>();

        //属性信息
        [SerializeField, HideInInspector]
        protected string servantName = string.Empty;         // 名字

        [SerializeField, HideInInspector]
        protected string servantLevel = string.Empty;       // 等级

        [SerializeField, HideInInspector]
        protected string servantJob = string.Empty;         // 职业

        [SerializeField, HideInInspector]
        protected string servantExp = string.Empty;         // 武将经验

        //战斗力
        [SerializeField, HideInInspector]
        protected string servantFightPoint = string.Empty;

        //功能标签
        UITabControl tabControl = null;

        /// <summary>
        /// The panel components stay null until their Init method below assigns them.
        /// </summary>
        CreatureInfoTemplate creatureInfoPart = null;       //武将信息界面
        CreatureSkillTemplate creatureSkillPart = null;     //武将技能界面
        CreatureFateTemplate creatureFatePart = null;       //武将羁绊界面
        CreaturePromoteTemplate creaturePromotePart = null; //武将飞升界面
        CreatureTransEnergyTemplate creatureTransEnergyPart = null; //武将能量转移界面

        /// <summary>
        /// Hidden on every tab switch and on every guard check.
        /// </summary>
        LimitWarning limitWarningPart = null;   //限制警告界面

        /// <summary>
        /// isOpen on this part is true only while tab index 4 is active.
        /// </summary>
        [HideInInspector]
        public MergeServantTemplatecs mergeServantPart = null;     //武将继承界面

        /// <summary>
        /// Prefix joined with the head resource name from HeadResCfgHelper to form the portrait
        /// texture path.
        /// </summary>
        private string iconPath = "Textures/UI/Head/";
        /// <summary>
        /// Running sum of horizontal drag deltas on the portrait; its sign picks the direction of
        /// the servant switch.
        /// </summary>
        private float dragdelta = 0;

        /// <summary>
        /// Servant currently shown; its guid_ is the key every refresh uses to fetch fresh data
        /// from the local player.
        /// </summary>
        public ServantItemData servantItemData = null;

        /// <summary>
        /// Hash of the window name, passed to GuideManager on both show and hide so both calls use
        /// the same key.
        /// </summary>
        private int GuideWindowID = ("ServantInfoWindow".GetHashCode());

        #endregion

        #region 系统函数

        /// <summary>
        /// tabControl is only assigned here, and only when funBtnRoot is set; OnPreShow and
        /// OnPostHide both rely on it.
        /// </summary>
        protected override bool OnInitialized()
        {
            if (funBtnRoot != null)
            {
                tabControl = funBtnRoot.GetComponent<UITabControl>();
                tabControl.onSwitchGuard += OnSwitchGuard;
            }

            if (servantIcon != null)
            {
                // Drag and press are on the same object, so on release OnChangeServantInfo sees
                // the drag sum built up by OnDragServantIcon.
                UIEventListener.Get(servantIcon.gameObject).onDrag = this.OnDragServantIcon;
                UIEventListener.Get(servantIcon.gameObject).onPress = this.OnChangeServantInfo;
            }

            return base.OnInitialized();
        }

        protected override void OnPreShow()
        {
            // Selecting the tab refreshes its part with servantItemData, so it must be the servant
            // this show is for, not the one shown last.
            servantItemData = requestDataArray[0] as ServantItemData;
            // Start from the default tab so an earlier show's tab does not carry over when no
            // index is requested.
            tabControl.selectIndex = tabControl.defaultSelect;
            
            // The optional second request item must be a boxed int. A positive value selects that
            // tab (for example 5 opens the experience transfer tab); zero or a negative value
            // keeps the default.
            if (requestDataArray.Length > 1 && requestDataArray[1] != null)
            {
                int setType = (int)requestDataArray[1];
                if (setType != 0)
                {
                    if (setType > 0)
                    {
                        tabControl.selectIndex = setType;
                    }
                }
            }

            base.OnPreShow();
        }

        protected override void OnPostShow()
        {
            // Tells the guide system the window is up before the base post-show step.
            GuideManager.Instance.OnWindowShow(GuideWindowID);
            base.OnPostShow();
        }

        protected override void OnRefresh()
        {
            // Reads the first request item again rather than using servantItemData.
            var value = requestDataArray[0] as ServantItemData;

            RefreshData(value);

            base.OnRefresh();
        }

        protected override void OnUpdate()
        {
            
            // Either the servant data or the money data being dirty triggers a refresh. The
            // servant is fetched again by guid; if it is no longer found, nothing is refreshed.
            if (DataProvider.LocalPlayerDataMgr != null)
            {
                if( DataProvider.LocalPlayerDataMgr.ServantDataDirty ||
                    DataProvider.LocalPlayerDataMgr.MoneyDataDirty )
                {
                    ServantItemData item = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetServantData(servantItemData.guid_);
                    if(item != null)
                    {
                        creatureSkillPart.RefreshData(item);
                        creatureInfoPart.RefreshData(item);

                        // When isClearEquip is false, the inherit selection is cleared. When it is
                        // true, clearing is skipped once and the flag is reset, so the next dirty
                        // pass clears again.
                        if(MergeServantTemplatecs.isClearEquip == false)
                        {
                            MergeServantTemplatecs.beSelectItem.Clear();
                        }

                        MergeServantTemplatecs.isClearEquip = false;

                        mergeServantPart.RefreshData(item);
                        creatureFatePart.RefreshData(item);
                        creaturePromotePart.RefreshData(item);
                        // The energy transfer panel refreshes only on servant changes, not on
                        // money-only changes.
                        if( DataProvider.LocalPlayerDataMgr.ServantDataDirty )
                            creatureTransEnergyPart.RefreshData(item);
                        // The header is updated after the panels.
                        RefreshData(item);
                    }
                }
            }

            // The promote flag is consumed here: the effect plays once, then the flag is cleared
            // so the next frame does not replay it.
            if (DataProvider.EnvDataMgr.UpdateSourceFlag[(int)UpdateSourceType.Promote])
            {
                creaturePromotePart.PlayEffect();
                DataProvider.EnvDataMgr.UpdateSourceFlag[(int)UpdateSourceType.Promote] = false;
            }

            base.OnUpdate();
        }

        protected override void OnPreHide()
        {
            base.OnPreHide();
        }

        protected override void OnPostHide()
        {
            GuideManager.Instance.OnWindowHide(GuideWindowID);

            // Leaves no tab selected while hidden; the next OnPreShow sets the default or the
            // requested tab.
            tabControl.selectIndex = -1;
            
            base.OnPostHide();
        }

        protected override object OnRequestShowByRollback()
        {
            // Builds a one-element array holding the servant re-read by guid, so a restored window
            // shows current data in the same shape OnPreShow reads.
            ServantItemData item = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetServantData(servantItemData.guid_);
            return new object[1] {item};
        }

        protected override Transform DoSearch(string conditionType, object conditionValue)
        {
            // conditionValue is cast with as, so it is null when it is some other type. "Info"
            // with "Equip" returns an equipment guide object, and "Talent" returns a talent cell;
            // other combinations fall through to the base search.
            ServantInfoDoSearchData value = conditionValue as ServantInfoDoSearchData;
            if(conditionType == "Info")
            {
                if (value._search_type == "Equip")
                {
                    return creatureInfoPart.GetGuideObj(value._search_value).transform;
                }
                else if (value._search_type == "Talent")
                {
                    return creatureInfoPart.GetTalentCellTransform(value._search_value);
                }
            }
            return base.DoSearch(conditionType, conditionValue);
        }

        protected override void OnShutdown()
        {
            if(mergeServantPart != null)
            {
                // The inherit panel gets its shutdown call before the base shutdown.
                mergeServantPart.ShutdownEvent();
            }

            base.OnShutdown();
        }

        #endregion

        #region 公开函数

        /// <summary>
        /// Rebuilds the header for the given servant and makes it the current one. Texture requests
        /// are queued with RequestLoad and started together by BeginLoad further down.
        /// </summary>
        public void RefreshData(ServantItemData servantItemData)
        {
            this.servantItemData = servantItemData;
            
            ServantAttrCfg config = ServantCfgHelper.Instance.GetAttrCfg(servantItemData.class_id_);
            string path = "";
            if (config != null)
            {
                string head = HeadResCfgHelper.Instance.Get(config.portrait_id_);
                // With no head resource name, no portrait request is made and the previous texture
                // stays.
                if (head != string.Empty)
                {
                    RequestLoad(iconPath + head, servantIcon);
                }
            }

            // Status 1 and status 2 each load a different text texture into the badge; any other
            // status hides the badge.
            if (servantItemData.status_ == 1)       //阵上
            {
                servantStateFlag.gameObject.SetActive(true);
                path = "Textures/UI/Text/T_UI_Text_06.png";
                RequestLoad(path, servantStateFlag);
            }
            else if (servantItemData.status_ == 2)
            {
                servantStateFlag.gameObject.SetActive(true);
                path = "Textures/UI/Text/T_UI_Text_05.png";
                RequestLoad(path, servantStateFlag);
            }
            else
            {
                servantStateFlag.gameObject.SetActive(false);
            }

            // Shows current experience over the amount needed for the level, for example "30/120".
            servantExp = servantItemData.level_expr_ + "/" + LevelExpCfgHelper.Instance.GetServantExp(servantItemData);

            LocalPlayer player = DataProvider.SceneObjProvider.GetRealLocalPlayer();
            // Totals are recomputed over every servant in the bag first, because the fight point
            // below is computed from those totals.
            CalcFunctionHelper.Instance.CalcTotalAssistData(player.FullPlayerData.servant_bag_data_.items_, (player).TotalAssistAttrs);
            servantFightPoint = CalcFunctionHelper.Instance.GetServantFightPoint(servantItemData, player.TotalAssistAttrs).ToString();

            servantJob = Localization.Get("JobName" + config.job_);

            servantLevel = "Lv. " + servantItemData.level_;

            // A nonzero gradation is appended, for example 3 gives name+"+3"; 0 gives the plain
            // name. Both forms start with the quality colour prefix.
            if (servantItemData.gradation_ != 0)
            {
                servantName = ColorCfgHelper.Instance.GetQualityColor(config.quality_) + config.name_ + "+" + servantItemData.gradation_;
            }
            else
            {
                servantName = ColorCfgHelper.Instance.GetQualityColor(config.quality_) + config.name_;
            }

            ShowStar(servantItemData.grade_, starRoot);

            // The arrows compare class_id_ against the first and last entries of GetAllServant.
            List<ServantItemData> list = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetAllServant();
            dragObject[0].gameObject.SetActive(true);
            dragObject[1].gameObject.SetActive(true);
             
            if (list[0].class_id_ == servantItemData.class_id_)
            {
                dragObject[0].gameObject.SetActive(false);
            }
            
            if (list[list.Count - 1].class_id_ == servantItemData.class_id_)
            {
                dragObject[1].gameObject.SetActive(false);
            }

            // Starts loading the portrait and badge textures queued above.
            BeginLoad();

            // Convert.ToSingle forces float division: 30 of 120 gives 0.25 rather than integer 0.
            expProgress.value = servantItemData.level_expr_ / Convert.ToSingle(LevelExpCfgHelper.Instance.GetServantExp(servantItemData));

            RefreshDataBinders(UIDataRefreshRate.WindowRefresh);
        }

        /// <summary>
        /// Lets guide steps reach an equipment slot on the info panel by position.
        /// </summary>
        public GameObject GetGuideEquipByPos(int index)
        {
            return creatureInfoPart.GetGuideObj(index);
        }

        /// <summary>
        /// Lets guide steps reach a skill slot on the skill panel by position.
        /// </summary>
        public GameObject GetGuideSkillByPos(int index)
        {
            return creatureSkillPart.GetGuideObj(index);
        }

        /// <summary>
        /// Acts only when the current tab's value is true, so the tab being deselected does not
        /// trigger a panel update.
        /// </summary>
        public void OnTabChanged()
        {
            if (UITabControl.current.value == true)
            {
                UpdateFunPart(tabControl.selectIndex);
            }
        }

        #endregion

        #region 内部函数

        /// <summary>
        /// Every path closes the window. When the first request item is an array of exactly three
        /// elements, the UIManager rollback is cleared first.
        /// </summary>
        void OnClickClose(UIEventDispatcher sender)
        {
            if(requestDataArray[0].GetType().IsArray)
            {
                Array items = (Array)requestDataArray[0];
                if (items.Length == 3)
                {
                    UIManager.ClearRollback();
                    DefaultClose(sender, null);
                }
                else
                {
                    DefaultClose(sender, null);
                }
            }
            else
            {
                DefaultClose(sender, null);
            }
        }

        // 转页修正
        private bool OnSwitchGuard(UITabItem item, int index)
        {
            LocalPlayer player = DataProvider.SceneObjProvider.GetRealLocalPlayer();

            limitWarningPart.gameObject.SetActive(false);
            if (index == 4)
            {
                if (player.IsGameFunctionEnable(GameFunctionTypes.GameFunctionType_Promote))
                {
                    showPart.SetActive(true);
                    creaturePromotePart.Show(true);
                }
                else
                {
                    FuncLimitData fl_currData = FuncLimitCfgHelper.Instance.Get((int)GameFunctionTypes.GameFunctionType_Promote);
                    if (fl_currData != null)
                    {
                        string OpenHintStr = Localization.Get("Level_Limit_Text" + fl_currData.open_type_);
                        string str1 = FuncLimitCfgHelper.Instance.GetVauleText(GameFunctionTypes.GameFunctionType_Promote);
                        FlyTipsWindow.PushFlyTips(string.Format(OpenHintStr, str1));
                    }
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Shows the job tips object; OnCloseJobTips hides it again.
        /// </summary>
        void OnOpenJobTips(UIEventDispatcher sender)
        {
            jobTips.SetActive(true);
        }

        void OnCloseJobTips(UIEventDispatcher sender)
        {
            jobTips.SetActive(false);
        }

        /// <summary>
        /// Each non-null GameObject entry supplies its component, so with several entries the last
        /// one wins; a null array leaves the field unchanged. The info and skill panels also get
        /// Init and a link back to this window.
        /// </summary>
        void CreatureInfoInit(UnityEngine.Object[] items)
        {
            if (items == null)
            {
                return;
            }

            for (int i = 0; i < items.Length; i++)
            {
                GameObject item = items[i] as GameObject;
                if (item == null)
                {
                    continue;
                }

                creatureInfoPart = item.GetComponent<CreatureInfoTemplate>();
                creatureInfoPart.Init();
                creatureInfoPart.SetWindow(this);
            }
        }

        void CreatureSkillInit(UnityEngine.Object[] items)
        {
            if (items == null)
            {
                return;
            }

            for (int i = 0; i < items.Length; i++)
            {
                GameObject item = items[i] as GameObject;
                if (item == null)
                {
                    continue;
                }

                creatureSkillPart = item.GetComponent<CreatureSkillTemplate>();
                creatureSkillPart.Init();
                creatureSkillPart.SetWindow(this);
            }
        }

        /// <summary>
        /// The fate panel is only fetched, with no Init call or window link.
        /// </summary>
        void CreatureFateInit(UnityEngine.Object[] items)
        {
            if (items == null)
            {
                return;
            }

            for (int i = 0; i < items.Length; i++)
            {
                GameObject item = items[i] as GameObject;
                if (item == null)
                {
                    continue;
                }

                creatureFatePart = item.GetComponent<CreatureFateTemplate>();
            }
        }

        /// <summary>
        /// The promote panel is only fetched, like the fate panel.
        /// </summary>
        void CreaturePromoteInit(UnityEngine.Object[] items)
        {
            if (items == null)
            {
                return;
            }

            for (int i = 0; i < items.Length; i++)
            {
                GameObject item = items[i] as GameObject;
                if (item == null)
                {
                    continue;
                }

                creaturePromotePart = item.GetComponent<CreaturePromoteTemplate>();
            }
        }

        /// <summary>
        /// The inherit panel is initialised but not linked back to this window.
        /// </summary>
        void CreatureInheritInit(UnityEngine.Object[] items)
        {
            if (items == null)
            {
                return;
            }

            for (int i = 0; i < items.Length; i++)
            {
                GameObject item = items[i] as GameObject;
                if (item == null)
                {
                    continue;
                }

                mergeServantPart = item.GetComponent<MergeServantTemplatecs>();
                mergeServantPart.Init();
            }
        }

        /// <summary>
        /// Unlike the others, this one also returns early on an empty array.
        /// </summary>
        void CreatureTransEnergyInit(UnityEngine.Object[] items)
        {
            if (items == null || items.Length == 0 )
            {
                return;
            }

            for (int i = 0; i < items.Length; i++)
            {
                GameObject item = items[i] as GameObject;
                if (item != null)
                {
                    creatureTransEnergyPart = item.GetComponent<CreatureTransEnergyTemplate>();
                    creatureTransEnergyPart.Init();
                }
            }
        }

        /// <summary>
        /// Only fetched; OnSwitchGuard and UpdateFunPart hide it.
        /// </summary>
        void LimitWarningInit(UnityEngine.Object[] items)
        {
            if (items == null)
            {
                return;
            }

            for (int i = 0; i < items.Length; i++)
            {
                GameObject item = items[i] as GameObject;
                if (item == null)
                {
                    continue;
                }

                limitWarningPart = item.GetComponent<LimitWarning>();
            }
        }
        /// <summary>
        /// Indices 0 to 5 map to info, skill, fate, promote, inherit and experience transfer. The
        /// chosen panel is refreshed with the servant re-read by guid and shown, and the other five
        /// are hidden. showPart stays visible for 0 to 3 and is hidden for 4 and 5. Any other index
        /// only hides the limit warning.
        /// </summary>
        void UpdateFunPart(int index)
        {
            LocalPlayer player = DataProvider.SceneObjProvider.GetRealLocalPlayer();
            ServantItemData item = player.GetServantData(servantItemData.guid_);

            limitWarningPart.gameObject.SetActive(false);
            if (index == 0)         // 武将信息
            {
                mergeServantPart.isOpen = false;
                showPart.SetActive(true);
                creatureInfoPart.RefreshData(item);
                creatureInfoPart.Show(true);
                creatureSkillPart.Show(false);
                mergeServantPart.Show(false);
                creatureFatePart.Show(false);
                creaturePromotePart.Show(false);
                creatureTransEnergyPart.Show(false);

            }
            else if (index == 1)    // 武将技能
            {
                mergeServantPart.isOpen = false;
                showPart.SetActive(true);
                creatureSkillPart.RefreshData(item);
                creatureInfoPart.Show(false);
                creatureSkillPart.Show(true);
                mergeServantPart.Show(false);
                creatureFatePart.Show(false);
                creaturePromotePart.Show(false);
                creatureTransEnergyPart.Show(false);
            }
            else if (index == 2)    // 羁绊
            {
                mergeServantPart.isOpen = false;
                showPart.SetActive(true);
                creatureFatePart.RefreshData(item);
                creatureInfoPart.Show(false);
                creatureSkillPart.Show(false);
                mergeServantPart.Show(false);
                creatureFatePart.Show(true);
                creaturePromotePart.Show(false);
                creatureTransEnergyPart.Show(false);
            }
            else if (index == 3)    // 飞升
            {
                mergeServantPart.isOpen = false;
                showPart.SetActive(true);
                creaturePromotePart.RefreshData(item);
                creatureInfoPart.Show(false);
                creatureSkillPart.Show(false);
                mergeServantPart.Show(false);
                creatureFatePart.Show(false);
                creaturePromotePart.Show(true);
                creatureTransEnergyPart.Show(false);
            }
            else if (index == 4)    //继承
            {
                // Opening the inherit tab marks it open and empties the static selection, so picks
                // from an earlier visit do not carry over.
                mergeServantPart.isOpen = true;
                MergeServantTemplatecs.beSelectItem.Clear();
                showPart.SetActive(false);
                creatureInfoPart.Show(false);
                creatureSkillPart.Show(false);
                mergeServantPart.Show(true);
                creatureFatePart.Show(false);
                // The inherit panel is refreshed after it is shown, unlike the other tabs.
                mergeServantPart.RefreshData(item);
                creaturePromotePart.Show(false);
                creatureTransEnergyPart.Show(false);
            }
            else if( index == 5)  // 经验转移
            {
                mergeServantPart.isOpen = false;
                showPart.SetActive(false);
                creatureTransEnergyPart.RefreshData(item);
                creatureInfoPart.Show(false);
                creatureSkillPart.Show(false);
                mergeServantPart.Show(false);
                creatureFatePart.Show(false);
                creaturePromotePart.Show(false);
                creatureTransEnergyPart.Show( true );
            }
        }

        /// <summary>
        /// Adds only the horizontal component, so three moves of +5 give 15.
        /// </summary>
        void OnDragServantIcon(GameObject go, Vector2 delta)
        {
            this.dragdelta += delta.x;
        }

        /// <summary>
        /// flag false means the press was released. If the window has not finished loading, the
        /// drag is dropped. Past 10 in magnitude, a positive sum moves to the previous servant and
        /// a negative sum to the next one; at either end of the list nothing changes. For example,
        /// a sum of 15 at index 2 shows index 1. A switch updates the header and the info, skill,
        /// fate and promote panels.
        /// </summary>
        void OnChangeServantInfo(GameObject go, bool flag)
        {
            if(flag == false)
            {
                if(!IsCompleted())
                {
                    dragdelta = 0;
                    return;
                }

                if(Mathf.Abs(dragdelta) > 10)
                {
                    List<ServantItemData> list = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetAllServant();
                    for(int i = 0; i < list.Count; ++i)
                    {
                        if(list[i].guid_ == servantItemData.guid_)
                        {
                            if(dragdelta > 0 && i - 1 >= 0)
                            {
                                RefreshData(list[i - 1]);
                                creatureInfoPart.RefreshData(list[i - 1]);
                                creatureSkillPart.RefreshData(list[i - 1]);
                                creatureFatePart.RefreshData(list[i - 1]);
                                creaturePromotePart.RefreshData(list[i - 1]);
                            }
                            else if (dragdelta < 0 && i + 1 < list.Count)
                            {
                                RefreshData(list[i + 1]);
                                creatureInfoPart.RefreshData(list[i + 1]);
                                creatureSkillPart.RefreshData(list[i + 1]);
                                creatureFatePart.RefreshData(list[i + 1]);
                                creaturePromotePart.RefreshData(list[i + 1]);
                            }
                            break;
                        }
                    }

                    dragdelta = 0;
                }
            }
        }

        /// <summary>
        /// 星级
        /// </summary>
        /// <param name="num"></param>
        /// <param name="starRoot"></param>
        public static void ShowStar(int num, GameObject starRoot)
        {
            if(starRoot == null)
            {
                return;
            }


            // Stars come in tiers of five; max_servant_grade_ / 5 gives the number of tiers.
            ServantMiscData miscData = ((ServantCfg)ServantCfgHelper.Instance).servant_misc_cfg_;
            UISprite[] starGo = starRoot.GetComponentsInChildren<UISprite>(true);

            string name = string.Empty;
            string backname = string.Empty;

            int type = 0;
            // Picks the first tier whose upper bound reaches num. For num 7, tier 0 (up to 5)
            // fails and tier 1 (up to 10) matches, giving background "UI_Common_Star_02", lit
            // "UI_Common_Star_03" and type 1. If no tier matches, both names stay empty and type
            // stays 0.
            for (int i = 0; i < miscData.max_servant_grade_ / 5; ++i)
            {
                if (num <= i * 5 + 5)
                {
                    backname = "UI_Common_Star_0" + (i + 1);
                    name = "UI_Common_Star_0" + (i + 2);

                    type = i;
                    break;
                }
            }


            
            // Stars below num minus the tier base are lit. For num 7 and type 1, i + 5 < 7 lights
            // sprites 0 and 1, and the rest use the background sprite.
            for (int i = 0; i < starGo.Length; ++i)
            {
                if ((i  + type * 5) < num)
                {
                    starGo[i].spriteName = name;
                }
                else
                {
                    starGo[i].spriteName = backname;
                }
            }
        }

        #endregion
    }
}
