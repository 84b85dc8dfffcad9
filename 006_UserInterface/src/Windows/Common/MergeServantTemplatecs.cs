/*
 * Lets the player raise a main servant's gradation by spending either other servants from the bag
 * (tab 0) or covenant entries (tab 1), and previews the result. RefreshData drives each redraw: it
 * stores the main servant, rebuilds both candidate lists from the local player data, fills the
 * main servant's stats, then UpdateMergeInfo computes experience, cost and next-gradation stats
 * and refills the slots. The static beSelectItem holds positions into whichever candidate list the
 * current tab uses. The list view, slot, auto-fill, cancel and tab handlers change that list and
 * call RefreshData again. OnPressInherit sends the core guid and the chosen entries as a
 * dispatcher event; Init binds the handlers and ShutdownEvent unbinds them.
 */
using System.Collections.Generic;
using UnityEngine;
using UserInterface.Events;
using GameCommon.Serialize;
using System;
using UserInterface;
using UserInterface.Basis;
using UserInterface.Data;
using CoreSystem.Assistant;
using UserInterface.Controls;
using GameObj;
using GameObj.Configs;
using GameCommon;
using CoreSystem.Basis;
using UserInterface.Assistant;
using GameObj.Assistant;
namespace UserInterface.Windows.Common
{
    [AddComponentMenu("SylaNo/UIElement/MergeServantTemplatecs")]
    public class MergeServantTemplatecs : UIDataSource
    {
        #region EventBinder Delegates================================================
        public UILabel servantName = null;
        public UISprite servantRate = null;
        public GameObject servantSpriteContainer = null;
        /// <summary>
        /// These hidden serialized strings are written as text by SetMainServant and
        /// UpdateMergeInfo, and RefreshDataBinders runs after they are set; the "After" ones hold
        /// the next-gradation preview, or the limit text once no further gradation row exists.
        /// </summary>
        [SerializeField, HideInInspector]
        protected string servantGradation = string.Empty;
        [SerializeField, HideInInspector]
        protected string servantActtack = string.Empty;
        [SerializeField, HideInInspector]
        protected string servantDefend = string.Empty;
        [SerializeField, HideInInspector]
        protected string servantHP = string.Empty;
        [SerializeField, HideInInspector]
        protected string servantHPRate = string.Empty;
        [SerializeField, HideInInspector]
        protected string servantAfterGradation = string.Empty;
        [SerializeField, HideInInspector]
        protected string servantAfterActtack = string.Empty;
        [SerializeField, HideInInspector]
        protected string servantAfterDefend = string.Empty;
        [SerializeField, HideInInspector]
        protected string servantAfterHP = string.Empty;
        [SerializeField, HideInInspector]
        protected string servantAfterHPRate = string.Empty;
        [SerializeField, HideInInspector]
        protected string gradationTanlentName = string.Empty;
        public UILabel servantProgress = null;
        public GameObject beServantListContainer = null;
        /// <summary>
        /// Slot items that show the chosen consumables, gathered by Init from
        /// beServantListContainer; each slot's Solt is its position here, and OnPressBeSelectList
        /// receives that position.
        /// </summary>
        public List<UIGridItem> beServantList = new List<UIGridItem>();
        public UILabel beExp = null;
        public UILabel beCost = null;
        /// <summary>
        /// Silver cost worked out by the last UpdateMergeInfo call; OnPressInherit compares it with
        /// the player's silver, so it is only current after a refresh.
        /// </summary>
        int costMoney = 0;
        public UILabel playerMoney = null;
        public GameObject levelUpTex = null;
        public UIListView beServantListView = null;
		public GameObject errorInfo = null;
        public delegate void ClearServantEquip();
        /// <summary>
        /// Init adds SelectAddItem to this static delegate, so invoking it adds the servant that
        /// was waiting for its equipment to be removed and then redraws.
        /// </summary>
        public static ClearServantEquip clearServantEquip = null;
        #endregion
        #region EventHandlers * Methods===============================================
		/// <summary>
		/// Rebuilt on every RefreshData; on tab 0 the values in beSelectItem are positions in this
		/// list, so they only keep their meaning while each rebuild gives the same order.
		/// </summary>
		public static List<ServantItemData> remoteServantList = new List<ServantItemData>();
		/// <summary>
		/// Static selection of up to five positions into remoteServantList (tab 0) or
		/// remoteCovenantList (tab 1); the limit of five is enforced by OnItemSelectListView,
		/// SelectAddItem, OnAutoInherit and OnAutoAddInherit.
		/// </summary>
		public static List<int> beSelectItem = new List<int>();
		/// <summary>
		/// Maps a slot position to the list position shown in that slot; UpdateMergeInfo rebuilds
		/// it and OnPressBeSelectList reads it.
		/// </summary>
		public static Map<int,int> beSelectMap = new Map<int, int>();
        [HideInInspector]
        public bool isOpen = false;
        private long coreGuid = 0;                                            //触发升阶英雄guid
        private ServantItemData coreData = null;                              //保留原始数据
        /// <summary>
        /// One covenant candidate: the servant class id taken from the bag's covenant map key, and
        /// how many the player owns.
        /// </summary>
        public struct ServantCovenant
        {
            public short servantID;
            public int covenantNum;
        }
        public static List<ServantCovenant> remoteCovenantList = new List<ServantCovenant>();
        /// <summary>
        /// sliderExp shows current progress inside the current gradation span; sliderExpWill shows
        /// the projected progress once the selected experience is added.
        /// </summary>
        public UISlider sliderExp = null;
        public UISlider sliderExpWill = null;
        /// <summary>
        /// Holds a UIPlayTween and UITexture children; OnPressInherit turns on one texture per
        /// selected entry before playing the tween.
        /// </summary>
        public GameObject effect = null;
        /// <summary>
        /// Set to true when the player confirms removing a servant's equipment so it can be
        /// selected.
        /// </summary>
        public static bool isClearEquip = false;
        /// <summary>
        /// Call before use: it collects the slots (including inactive ones), numbers them and
        /// subscribes the handlers. Calling it twice subscribes twice, so it should be paired with
        /// one ShutdownEvent.
        /// </summary>
        public void Init()
        {
			// Passing true also returns inactive slot items, so hidden slots still get a Solt and
			// a click handler.
			UIGridItem[] gridArray = beServantListContainer.GetComponentsInChildren<UIGridItem>(true);
			beServantList.Clear();
			beServantList.AddRange(gridArray);
			for (int i = 0; i < beServantList.Count; i++)
			{
                beServantList[i].Solt = i;
				beServantList[i].onClickEvent += OnPressBeSelectList;
			}
			beServantListView.selectItemEvent += OnItemSelectListView;
            clearServantEquip += SelectAddItem;
        }
        public void ShutdownEvent()
        {
			if (beServantList.Count > 0)
			{
				for (int i = 0; i < beServantList.Count; i++)
				{
					beServantList[i].onClickEvent -= OnPressBeSelectList;
				}
			}
            if (clearServantEquip != null)
            {
                clearServantEquip -= SelectAddItem;
            }
			// Unsubscribes the same handlers that Init added; the list view handler is removed
			// without a count check because Init always adds it.
			beServantListView.selectItemEvent -= OnItemSelectListView;
        }
        /// <summary>
        /// Fills the header and the current-stat strings for the main servant. The current HP rate
        /// comes from inheritance row gradation-1, because row g describes the step to gradation
        /// g+1; at gradation 0 no row is read and "0%" is shown.
        /// </summary>
        private void SetMainServant(ServantItemData data)
        {
            Map<sbyte, ServantInheritanceData> inheritanceDataMap = new Map<sbyte, ServantInheritanceData>();

			if (data.gradation_ > 0)
			{
				// At gradation 0 this lookup is skipped and the empty map is left unused.
				inheritanceDataMap = ServantCfgHelper.Instance.servant_inheritance_.servant_inheritance_[(sbyte)(data.gradation_ - 1)];
			}

			ServantAttrCfg servantAttrCfg = ServantCfgHelper.Instance.GetAttrCfg(data.class_id_);
			ServantMiscData miscData = ServantCfgHelper.Instance.servant_misc_cfg_;

			// Example: quality colour prefix, name, gradation 3 and a configured maximum of 10
			// give "<colour>Name +3(10)".
			servantName.text = string.Format("{0}{1} +{2}({3})", ColorCfgHelper.Instance.GetQualityColor(servantAttrCfg.quality_),
				servantAttrCfg.name_, data.gradation_, miscData.max_servant_inheritance_gradation_);

			// The sprite name is a fixed prefix followed by the quality number.
			string spriteName = "T_UI_Text_3" + servantAttrCfg.quality_;
			servantRate.spriteName = spriteName;
            servantGradation = data.gradation_.ToString();
            servantActtack = data.atk_.ToString();
            servantDefend = data.def_.ToString();
            servantHP = data.hp_.ToString();
			             
            if(data.gradation_ > 0)
            {
                // hp_rate_ is stored as hundredths of a percent, so 250 shows as "2.5%".
                servantHPRate = (inheritanceDataMap[data.quality_].hp_rate_ / 100f).ToString() + "%";
            }
            else if(data.gradation_ == 0)
            {
                servantHPRate = "0%";
            }           

			ServantInfoWindow window = UIManager.Window<ServantInfoWindow>();

			// Without the true argument only active children are returned; the first one shows the
			// main servant's portrait.
			UIGridItem[] gridArray = servantSpriteContainer.GetComponentsInChildren<UIGridItem>();
			if (gridArray != null && gridArray.Length > 0)
			{
				gridArray[0].SetWindow(window);
				gridArray[0].ShowServantInfo(data, 0);
			}
        }
        /// <summary>
        /// 判断是否是战争中的英雄
        /// </summary>
        /// <param name="guid"></param>
        /// <returns></returns>
        private bool IsHegemonyHero(long guid)
        {
            // Walks every hegemony build and each of its defender servants using the map's
            // Begin/Next cursor; the first guid match returns true, and no match returns false.
            var hegemonyBuildAssignments = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetHegemonyComponent().hegemony_data.builds_;
            hegemonyBuildAssignments.Begin();
            while (hegemonyBuildAssignments.Next())
            {
                var buildInfo = hegemonyBuildAssignments.Value;
                buildInfo.defend_servants_.Begin();
                while (buildInfo.defend_servants_.Next())
                {
                    var sv = buildInfo.defend_servants_.Value;
                    if (guid == sv.guid_)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
		/// <summary>
		/// Rebuilds both candidate lists. A bag servant qualifies unless it is the main servant
		/// itself, has the resolve, build-defender or historical status, or is a defender in a
		/// hegemony build. Each remaining candidate adds one full scan of the hegemony builds.
		/// </summary>
		private void LoadServantList(ServantItemData data)
		{
			// 加载副将列表
			remoteServantList.Clear();
			FullPlayerInfo playerInfo = DataProvider.LocalFullPlayerData;
			for (int i = 0; i < playerInfo.servant_bag_data_.items_.Count; i++)
			{
				if (playerInfo.servant_bag_data_.items_[i].guid_ != data.guid_ && 
                    playerInfo.servant_bag_data_.items_[i].status_ != (sbyte)ServantItemStatus.STATUS_RESOLVE && 
                    playerInfo.servant_bag_data_.items_[i].status_ != (sbyte)ServantItemStatus.STATUS_BUILD_DEFENDER &&
                    playerInfo.servant_bag_data_.items_[i].status_ != (sbyte)ServantItemStatus.STATUS_HISTORical &&
                    !IsHegemonyHero(playerInfo.servant_bag_data_.items_[i].guid_))
				{
					remoteServantList.Add(playerInfo.servant_bag_data_.items_[i]);
				}
			}
			// SortServantList drains the list passed in and returns a new one, so the static field
			// now refers to the reordered list.
			remoteServantList = SortServantList(remoteServantList);

            //加载盟约列表
            remoteCovenantList.Clear();
            Map<short, int> convantList = DataProvider.LocalFullPlayerData.servant_bag_data_.covenant_;
            convantList.Begin();
            while (convantList.Next())
            {
                // Covenant entries are kept only when the owned count covers the configured cost,
                // as checked by IsUserforConvant.
                if (!IsUserforConvant(convantList.Key))
                {
                    continue;
                }
                ServantCovenant newConvant = new ServantCovenant();
                newConvant.servantID = convantList.Key;
                newConvant.covenantNum = convantList.Value;
                remoteCovenantList.Add(newConvant);
            }
            // Ascending by quality, then by class id: quality 2/class 5 comes before quality
            // 3/class 1, and at equal quality class 4 comes before class 7; equal pairs compare as
            // 0.
            remoteCovenantList.Sort((ServantCovenant a, ServantCovenant b) =>
            {
                ServantAttrCfg aSevantCfg = ServantCfgHelper.Instance.GetAttrCfg(a.servantID);
                ServantAttrCfg bSevantCfg = ServantCfgHelper.Instance.GetAttrCfg(b.servantID);
                int top = aSevantCfg.quality_.CompareTo(bSevantCfg.quality_);
                int top2 = aSevantCfg.class_id_.CompareTo(bSevantCfg.class_id_);
                if (top != 0)
                {
                    return top;
                }
                if (top2 != 0)
                {
                    return top2;
                }
                return 0;
            });
		}
        /// <summary>
        /// 采集盟约中是否可用
        /// </summary>
        /// <param name="servantid"></param>
        /// <returns></returns>
        private bool IsUserforConvant(short servantid)
        {
            //取出拥有的盟约
            int num = 0;
            // A class missing from the covenant map counts as 0 owned. Example: owning 3 with
            // expend_covenant_ 2 returns true, owning 1 returns false, and a cost of 0 always
            // passes.
            int req = 0;
            Map<short, int> convantList = DataProvider.LocalFullPlayerData.servant_bag_data_.covenant_;
            ServantAttrCfg cof = ServantCfgHelper.Instance.GetAttrCfg(servantid);
            if (convantList.ContainsKey(servantid))
            {
                num = convantList[servantid];
            }
            req = cof.expend_covenant_;
            if (num >= req)
            {
                return true;
            }
            return false;
        }
		/// <summary>
		/// With two or more entries it starts from the first and switches only to an entry whose
		/// quality and class id are both strictly lower, then removes and returns that entry. With
		/// one entry it returns that entry but leaves it in the list, and with none it returns
		/// null.
		/// </summary>
		private ServantItemData GetMinGeServantAndRemove(List<ServantItemData> data)
		{
			if (data.Count >= 2)
			{
				int cout = data.Count;
				ServantItemData findData = data[0];
				for (int i = 0; i < cout; i++)
				{
					if (findData.quality_ > data[i].quality_ && findData.class_id_ > data[i].class_id_)
					{
						findData = data[i];
					}
				}
				data.Remove(findData);
				return findData;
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
        private ServantItemData GetMaxGeServantAndRemove(List<ServantItemData> data)
        {
            if (data.Count >= 2)
            {
                int cout = data.Count;
                ServantItemData findData = data[0];
                for (int i = 0; i < cout; i++)
                {
                    if (findData.quality_ < data[i].quality_)
                    {
                        findData = data[i];
                    }
                }
                data.Remove(findData);
                return findData;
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
		/// Calls GetMinGeServantAndRemove once per original entry, so target is emptied as it goes
		/// except for the last entry, which is returned without removal. Example: with three
		/// entries, two are removed and the third is read in place. The output order is the order
		/// in which the entries were picked.
		/// </summary>
		private List<ServantItemData> SortServantList(List<ServantItemData> target)
		{
			List<ServantItemData> sortServantList = new List<ServantItemData>();
			int sourseCount = target.Count;
			for (int i = 0; i < sourseCount; i++)
			{
				ServantItemData data = GetMinGeServantAndRemove(target);
				sortServantList.Add(data);
			}
			return sortServantList;
		}
        /// <summary>
        /// Sums, for each selected servant, the quality's base experience times breakthrough_const_
        /// raised to its grade, plus its own gradation_expr_. Example: base 100, constant 1.5 and
        /// grade 2 give 225, and adding 40 gives 265. The double sum is truncated to long.
        /// </summary>
        private long GetServantConvertExp()
        {
            long totalExp = 0;
            ServantMiscData miscData = ServantCfgHelper.Instance.servant_misc_cfg_;
            for (int i = 0; i < beSelectItem.Count; i++)
            {
                totalExp += (long)(miscData.servant_quality_expr_[remoteServantList[beSelectItem[i]].quality_] * Math.Pow(miscData.breakthrough_const_, remoteServantList[beSelectItem[i]].grade_) + (long)remoteServantList[beSelectItem[i]].gradation_expr_);
            }
            return totalExp;
        }
        /// <summary>
        /// 获取盟约升阶所获经验
        /// </summary>
        private long GetConvantConvertExp()
        {
            long totalExp = 0;
            ServantMiscData miscData = ServantCfgHelper.Instance.servant_misc_cfg_;
            List<ServantItemData> servantList = DataProvider.LocalFullPlayerData.servant_bag_data_.items_;
            for (int i = 0; i < beSelectItem.Count; i++)
            {
                ServantAttrCfg sacfg = ServantCfgHelper.Instance.GetAttrCfg(remoteCovenantList[beSelectItem[i]].servantID);
                totalExp += miscData.servant_quality_expr_[sacfg.quality_];             
            }
            return totalExp;
        }
        /// <summary>
        /// Returns the first talent position enabled by inheritance row gradation_ for the
        /// servant's quality that the servant has not learned yet, or -1 when all are learned. The
        /// learned talents come from the first bag servant with the same class id.
        /// </summary>
        private sbyte GetConvantTanlentPos(ServantItemData data)
        {
            sbyte tanlentPos = -1;
            List<ServantItemData> servantList = DataProvider.LocalFullPlayerData.servant_bag_data_.items_;
            ServantItemData sharedData = null;
            for (int i = 0; i < servantList.Count; i++)
            {
                if (data.class_id_ == servantList[i].class_id_)
                {
                    sharedData = servantList[i];
                    break;
                }
            }
            Map<sbyte, TalentPosData> learnedTanlent = sharedData.talents_.learned_talents_pos_;
            ServantInheritanceCfg servantInheriCfg = ServantCfgHelper.Instance.servant_inheritance_;
            Map<sbyte, ServantInheritanceData> servantInheri = servantInheriCfg.servant_inheritance_[data.gradation_];
            Map<sbyte, sbyte> enableTanlent = servantInheri[data.quality_].enable_talent_;
            enableTanlent.Begin();
            while (enableTanlent.Next())
            {
                TalentPosData talentnum = null;
                if (learnedTanlent.TryGetValue(enableTanlent.Key, out talentnum) == false)
                {
                    tanlentPos = enableTanlent.Key;
                    break;
                }
            }
            return tanlentPos;
        }
        /// <summary>
        /// Redraws every value that depends on the selection: experience from the active tab,
        /// progress bars, cost, next-gradation stats and talent, the money label, the five slots
        /// and beSelectMap; at the end it pushes the bound strings with RefreshDataBinders.
        /// </summary>
        private void UpdateMergeInfo(ServantItemData data)
        {
            ServantInheritanceCfg servantInheriCfg = ServantCfgHelper.Instance.servant_inheritance_;

            Map<sbyte, ServantInheritanceData> servantInheri = servantInheriCfg.servant_inheritance_[data.gradation_];
            long totalExpr = 0;
            if(m_UITabControl.selectIndex == 0)
            {
                totalExpr = GetServantConvertExp();               
            }
            else if (m_UITabControl.selectIndex == 1)
            {
                totalExpr = GetConvantConvertExp();
            }
            beExp.text = "可获得经验值 : " + totalExpr.ToString();
            // The last inheritance row index is the maximum gradation, so no next step exists; the
            // list is hidden, errorInfo is shown and the bar is drawn as full.
            if (data.gradation_ == servantInheriCfg.servant_inheritance_.Count - 1)
            {
                beCost.text = ("已达上限");
                servantProgress.text = ("已达上限");
                servantAfterGradation = ("已达上限");
                servantAfterActtack = ("已达上限");
                servantAfterDefend = ("已达上限");
                servantAfterHP = ("已达上限");
                servantAfterHPRate = ("已达上限");
                gradationTanlentName = ("暂无天赋位开启");
                beServantListView.gameObject.SetActive(false);
                levelUpTex.SetActive(false);
				errorInfo.SetActive(true);
                sliderExp.value = 1f;
                sliderExpWill.value = 0f;              
            }
            else
            {              
                long lastSourseExpr = 0;
                long maxExpr = 0;
                if (data.gradation_ > 0)
                {
                    // Row expr_ values are cumulative thresholds, so the span of the current
                    // gradation is the difference of two rows. Example: row0 100 and row1 250 at
                    // gradation 1 give a span of 150 and lastSourseExpr 100.
                    maxExpr = servantInheriCfg.servant_inheritance_[(sbyte)data.gradation_][data.quality_].expr_ - servantInheriCfg.servant_inheritance_[(sbyte)(data.gradation_ - 1)][data.quality_].expr_;
                }
                else
                {
                    maxExpr = servantInheriCfg.servant_inheritance_[(sbyte)data.gradation_][data.quality_].expr_;
                }
                if (data.gradation_ > 0)
                {
                    lastSourseExpr = servantInheriCfg.servant_inheritance_[(sbyte)(data.gradation_ - 1)][data.quality_].expr_;
                }
                Map<sbyte, ServantInheritanceData> afterServanti = servantInheriCfg.servant_inheritance_[(sbyte)(data.gradation_ + 1)];

                beServantListView.gameObject.SetActive(true);            
				errorInfo.SetActive(false);
                // Continuing the example, gradation_expr_ 130 gives (130-100)/150 = 0.2 on the
                // current bar.
                float optprogressValue = ((float)(data.gradation_expr_ - lastSourseExpr) / (float)maxExpr);
                sliderExp.value = optprogressValue;
                // Projected progress in the span: selected 200 plus 30 already earned gives 230,
                // which is at least 150, so the level-up marker shows and the projected bar is
                // full.
                long willProgressValue = (long)totalExpr + (long)data.gradation_expr_ - (long)lastSourseExpr;
                if (willProgressValue >= maxExpr)
                {
                    levelUpTex.SetActive(true);
                    sliderExpWill.value = 1f;
                }
                else
                {
                    levelUpTex.SetActive(false);
                    float liveProgressValue = (float)willProgressValue / (float)maxExpr;
                    sliderExpWill.value = liveProgressValue;
                }
                short servantAttack = 0;
                short servantDef = 0;
                short servantHP = 0;
                // The stat preview is computed on a copy with gradation raised by one, so the
                // shown servant's data is not changed; the results are cast to short.
                ServantItemData copyData = new ServantItemData(data);
                copyData.gradation_++;
                servantAttack = (short)CalcFunctionHelper.Instance.CalcAtkAttrInherit(copyData, 0,0);
                servantDef = (short)CalcFunctionHelper.Instance.CalcDefAttrInherit(copyData,0,0);
                servantHP = (short)CalcFunctionHelper.Instance.CalcHpAttrInherit(copyData,0, 0);
                servantAfterGradation = string.Format("→    +{0}", data.gradation_ + 1);
                servantAfterActtack = string.Format("→    {0}", servantAttack);
                servantAfterDefend = string.Format("→    {0}", servantDef);
                servantAfterHP = string.Format("→    {0}", servantHP);
                servantAfterHPRate = string.Format("→    {0}%", servantInheri[data.quality_].hp_rate_ / 100f);
                if (data.gradation_ == 0)
                {
                    // Cost is the row's cost_ scaled by the share of the span that the selected
                    // experience covers: 200/150 of a cost of 60 gives 80. At gradation 0 the span
                    // is row0's threshold itself.
                    costMoney = (int)(((float)totalExpr / (float)servantInheri[data.quality_].expr_) * servantInheri[data.quality_].cost_);
                }
                else
                {
                    Map<sbyte, ServantInheritanceData> lastServantI = servantInheriCfg.servant_inheritance_[(sbyte)(data.gradation_ - 1)];
                    costMoney = (int)(((float)totalExpr / (float)(servantInheri[data.quality_].expr_ - lastServantI[data.quality_].expr_)) * servantInheri[data.quality_].cost_);
                }
                beCost.text = costMoney.ToString();
                // Shows unclamped projected progress over the span, so the example reads
                // "230/150".
                servantProgress.text = (totalExpr + (long)data.gradation_expr_ - (long)lastSourseExpr).ToString() + "/" + maxExpr.ToString();
                sbyte restTanlentNum = GetConvantTanlentPos(data);
                if (restTanlentNum == -1)
                {
                    gradationTanlentName = ("暂无天赋位开启");
                }
                else
                {
                    // The talent name comes from the localization key "TanlentPos" plus the
                    // position number, followed by the unlock text.
                    gradationTanlentName = Localization.Get(string.Format("TanlentPos{0}", restTanlentNum)) + ("解锁");
                }
            }
            playerMoney.text = DataProvider.LocalFullPlayerData.silver_money_.ToString();
            // First resets every slot to empty with tags and counts hidden, so slots beyond the
            // selection stay blank.
            for (int i = 0; i < beServantList.Count; i++)
            {
                ServantInfoWindow window = UIManager.Window<ServantInfoWindow>();
                beServantList[i].SetWindow(window);
                beServantList[i].gameObject.SetActive(true);
				beServantList[i].ShowServantInfo(null, 0);
				beServantList[i].ShowConvantTag(false);
				beServantList[i].ShowNum(false);
            }
            beSelectMap.Clear();
            // Fills one slot per selected entry in selection order; this assumes there are at
            // least as many slot items as selected entries.
            for (int i = 0; i < beSelectItem.Count; i++)
            {
                ServantItemData newdata = new ServantItemData();
                ServantInfoWindow window = UIManager.Window<ServantInfoWindow>();

                beServantList[i].SetWindow(window);
                beServantList[i].gameObject.SetActive(true);
                if (m_UITabControl.selectIndex == 0)
                {
                    newdata = remoteServantList[beSelectItem[i]];
                    beServantList[i].ShowServantInfo(newdata, 0);                    
                }
                else if (m_UITabControl.selectIndex == 1)
                {
                    // A covenant is shown through a placeholder servant carrying only the class
                    // id, with a count such as "x3" from the configured covenant cost.
                    newdata.class_id_ = remoteCovenantList[beSelectItem[i]].servantID;
                    ServantAttrCfg sac = ServantCfgHelper.Instance.GetAttrCfg(newdata.class_id_);
                    beServantList[i].ShowConvantTag(true);
                    beServantList[i].ShowNum(true);
                    beServantList[i].ShowServantInfo(newdata, 0);
                    beServantList[i].Num = ("x" + sac.expend_covenant_); 
                }
                beSelectMap.Add(i, beSelectItem[i]);                
            }
            RefreshDataBinders(UIDataRefreshRate.WindowRefresh);
        }
        /// <summary>
        /// Checks in order for an empty selection, the maximum gradation and enough silver for the
        /// last computed costMoney, and shows a tip and stops on the first failure. It then plays
        /// the effect and raises the inherit event with coreGuid and the selected servant guids
        /// (tab 0) or covenant class ids (tab 1).
        /// </summary>
        private void OnPressInherit(UIEventDispatcher sender)
        {
            if (beSelectItem.Count == 0)
            {
                FlyTipsWindow.PushFlyTips(("请选择升阶副将"));
                return;
            }
            ServantInheritanceCfg servantInheriCfg = ServantCfgHelper.Instance.servant_inheritance_;
            if (coreData.gradation_ == servantInheriCfg.servant_inheritance_.Count - 1)
            {              
                FlyTipsWindow.PushFlyTips(("副将升阶已达上限"));
                return;
            }
            else if (DataProvider.LocalFullPlayerData.silver_money_ < costMoney)
            {               
                FlyTipsWindow.PushFlyTips(("金钱不足"));
                return;
            }
            UIPlayTween playTween = effect.GetComponent<UIPlayTween>();
			if(playTween != null)
			{
				UITexture[] tureArray = effect.GetComponentsInChildren<UITexture>(true);

				// Hides all textures except the last two, then turns on the first one for each
				// selected entry.
				for (int i = 0; i < tureArray.Length - 2; i++)
				{
					tureArray[i].gameObject.SetActive(false);
				}

				for (int i = 0; i < beSelectItem.Count; i++)
				{
					tureArray[i].gameObject.SetActive(true);
				}
			}
            playTween.Play(true);
            if (m_UITabControl.selectIndex == 0)
            {
                VarParamList inheritSvList = new VarParamList();
                for (int i = 0; i < beSelectItem.Count; i++)
                {
                    ServantItemData data = remoteServantList[beSelectItem[i]];
                    inheritSvList.Add(data.guid_);                   
                }
                UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.SERVANT_INHENIT, new object[] { coreGuid, inheritSvList });
            }
            else if (m_UITabControl.selectIndex == 1)
            {
                VarParamList inheritList = new VarParamList();
                for (int i = 0; i < beSelectItem.Count; i++)
                {
                    ServantCovenant sacfg = remoteCovenantList[beSelectItem[i]];
                    inheritList.Add(sacfg.servantID);
                }
                UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.CONVANT_INHENIT, new object[] { coreGuid, inheritList });
            }    
        }
        /// <summary>
        /// Toggles a list entry: selecting it again removes it. A new entry is refused once five
        /// are chosen.
        /// </summary>
        private void OnItemSelectListView(GameObject obj, int index)
        {
            for (int i = 0; i < beSelectItem.Count; i++)
            {
                if (beSelectItem[i] == index)
                {
                    beSelectItem.RemoveAt(i);
                    RefreshData(coreData);
                    return;
                }
            }
            if(beSelectItem.Count == 5)
            {
                FlyTipsWindow.PushFlyTips("升阶槽已满");
                return;
            }
            if (m_UITabControl.selectIndex == 0)
            {
                // A servant with equipment is not added yet. Its position waits in selectItemIndex
                // while the player confirms removing the equipment, and SelectAddItem adds it
                // later through clearServantEquip.
                if (remoteServantList[index].equips_.Count != 0)
                {
                    selectItemIndex = index;
                    MsgBoxInfo info = new MsgBoxInfo();
                    info.message = "MsgBox_Message_Unload_AllEquip";
                    info.type = MsgBoxInfo.ButtonType.OkCancel;
                    MsgBoxWindow.OnOkEvent += ((itemObject, itemData) =>
                    {
                        isClearEquip = true;
                        UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.SERVANT_INHENIT_DOWNEQUIP, remoteServantList[index].guid_);
                    });
                    MsgBoxWindow.Show("HOkCanel", "Warning", info);                  
                }
                else
                {
                    beSelectItem.Add(index);
                    RefreshData(coreData);
                }
            }
            else
            {
                beSelectItem.Add(index);
                RefreshData(coreData);
            }
        }
        /// <summary>
        /// Adds the waiting position only if it is set, not already chosen and there is room. It
        /// then always clears the waiting position and redraws.
        /// </summary>
        private void SelectAddItem()
        {
            if (selectItemIndex >= 0 && !beSelectItem.Contains(selectItemIndex) && beSelectItem.Count < 5)
            {
                beSelectItem.Add(selectItemIndex);
            }
            selectItemIndex = -1;
            RefreshData(coreData);
        }
        /// <summary>
        /// Collects every candidate of the active tab (positions matching the list) and the ones
        /// not yet selected, and notes whether any candidate is below Green quality. If none is
        /// below Green but a Green one exists and there is room, it asks for confirmation before
        /// filling, because Green entries then become eligible.
        /// </summary>
        private void OnAutoInherit(UIEventDispatcher sender)
        {
            // Remembers the selection size so OnAutoAddInherit can skip the redraw when nothing
            // was added.
            int averbg = beSelectItem.Count;
            List<ServantItemData> tempServantItemData = new List<ServantItemData>();
            List<ServantItemData> tempFilterData = new List<ServantItemData>();
            bool ishaveOherColor = false;
            if (beSelectItem.Count == 5)
            {
                FlyTipsWindow.PushFlyTips("升阶槽已满");
                return;
            }
            if(m_UITabControl.selectIndex == 0)
            {
                for (int i = 0; i < remoteServantList.Count; i++)
                {
                    if(remoteServantList[i].quality_ < (short)UIColor.Green)
                    {
                        ishaveOherColor = true;
                    }
                    bool isRefon = false;
                    for (int count = 0; count < beSelectItem.Count; count++)
                    {
                        if (i == beSelectItem[count])
                        {
                            isRefon = true;
                        }
                    }
                    if (isRefon == false)
                    {
                        tempFilterData.Add(remoteServantList[i]);
                    }
                    tempServantItemData.Add(remoteServantList[i]);
                }
            }
            else if (m_UITabControl.selectIndex == 1)
            {
                for (int i = 0; i < remoteCovenantList.Count; i++)
                {
                    bool isRefon = false;
                    // Covenant candidates are turned into placeholder servants carrying only the
                    // configured class id and quality, so both tabs share the same filtering.
                    ServantItemData serData = new ServantItemData();
                    ServantAttrCfg sacfg = ServantCfgHelper.Instance.GetAttrCfg(remoteCovenantList[i].servantID);
                    serData.class_id_ = sacfg.class_id_;
                    serData.quality_ = sacfg.quality_;
                    if (serData.quality_ < (short)UIColor.Green)
                    {
                        ishaveOherColor = true;
                    }
                    for (int count = 0; count < beSelectItem.Count; count++)
                    {
                        if (i == beSelectItem[count])
                        {
                            isRefon = true;
                        }
                    }
                    if (isRefon == false)
                    {
                        tempFilterData.Add(serData);
                    }
                    tempServantItemData.Add(serData);
                }
            }            
			if (ishaveOherColor == false && IsAppearMessageBox(tempServantItemData))
			{
				MsgBoxInfo info = new MsgBoxInfo();
				info.message = "MsgBox_Message_Add_ServantConvant";
				info.type = MsgBoxInfo.ButtonType.OkCancel;
				MsgBoxWindow.OnOkEvent += ((itemObject, itemData) =>
                {
                    OnAutoAddInherit(averbg, tempServantItemData, tempFilterData, ishaveOherColor);
                });
                MsgBoxWindow.Show("HOkCanel", "Warning", info);
			}
			else
			{
				OnAutoAddInherit(averbg, tempServantItemData, tempFilterData, ishaveOherColor);
			}                    
        }
		/// <summary>
		/// Returns true when fewer than five are selected and at least one candidate, selected or
		/// not, is Green.
		/// </summary>
		private bool IsAppearMessageBox(List<ServantItemData> tempServantItemData)
		{
			bool isFlag = false;
			List<int> temp = new List<int>();
			for (int i = 0; i < tempServantItemData.Count; i++)
			{
				if (tempServantItemData[i].quality_ == (short)UIColor.Green)
				{
					temp.Add(i);
				}
			}
			if (beSelectItem.Count < 5 && temp.Count > 0)
			{
				return true;
			}
			return isFlag;
		}
		/// <summary>
		/// Skips unselected candidates that are Blue, Purple, Orange or equipped, and skips Green
		/// ones when lower qualities exist, because &amp;&amp; binds tighter than ||. It then adds
		/// eligible positions in list order until the selection holds five.
		/// </summary>
		private void OnAutoAddInherit(int averbg, List<ServantItemData> tempServantItemData, List<ServantItemData> tempFilterData, bool ishaveOherColor)
		{
			List<int> tempIntArry = new List<int>();
			for (int i = 0; i < tempFilterData.Count; i++)
			{
				ServantItemData tempData = tempFilterData[i];
				if (tempData.quality_ == (short)UIColor.Green && ishaveOherColor == true ||
					tempData.quality_ == (short)UIColor.Blue || tempData.quality_ == (short)UIColor.Purple ||
                    tempData.quality_ == (short)UIColor.Orange || tempData.equips_.Count != 0)
				{
					continue;
				}
				for (int j = 0; j < tempServantItemData.Count; j++)
				{
					// The index is looked up by the entry itself, so it is the position of this
					// entry in the full list.
					if (object.ReferenceEquals(tempServantItemData[j], tempData))
					{
						tempIntArry.Add(j);
                        break;
					}
				}
			}
			int m = 0;
			// Example: with 3 already selected and 4 eligible, m = 2, so only the first two
			// eligible positions are added.
			if ((tempIntArry.Count + beSelectItem.Count) >= 5)
			{
				m = 5 - beSelectItem.Count;
			}
			else
			{
				m = tempIntArry.Count;
			}

			for (int i = 0; i < m; i++)
			{
				beSelectItem.Add(tempIntArry[i]);
			}
			if (averbg != beSelectItem.Count)
			{
				RefreshData(coreData);
			}
		}
        /// <summary>
        /// Acts only for the tab toggle that became active while the panel is open. The selection
        /// is cleared because its positions belong to the other tab's list.
        /// </summary>
        public void OnTabChange()
        {
            if (UITabControl.current.value && m_UITabControl != null && isOpen)
            {
				beServantListView.Refresh(0, 0);
                beSelectItem.Clear();
                beSelectMap.Clear();
                RefreshData(coreData);
                if (m_UITabControl.selectIndex == 0)
                {
                    DebugHelper.Log("选择副将升阶");
                }
                else if (m_UITabControl.selectIndex == 1)
                {
                    DebugHelper.Log("选择盟约升阶");
                }
            }
        }
        private void InitMisc()
        {
        }
        [SerializeField]
        private UITabControl m_UITabControl = null;
        /// <summary>
        /// Position waiting for equipment removal before it is selected; -1 means none.
        /// </summary>
        int selectItemIndex = -1;
        /// <summary>
        /// The order matters: the lists must be rebuilt before UpdateMergeInfo reads selected
        /// positions from them. coreData is stored first because every handler redraws with it, and
        /// coreGuid is taken from the same data for the inherit event.
        /// </summary>
        public void RefreshData(ServantItemData data)
        {           
            coreData = data;            
            this.LoadServantList(data);           
            SetMainServant(data);
            this.UpdateMergeInfo(data);
            coreGuid = data.guid_;
            if(m_UITabControl.selectIndex == 0)
            {
                // The list view count is set to one more than the number of candidates of the
                // active tab.
                beServantListView.Count = remoteServantList.Count + 1;
            }
            else if (m_UITabControl.selectIndex == 1)
            {                                                
                beServantListView.Count = remoteCovenantList.Count + 1;
            }

        }
        /// <summary>
        /// Clears the whole selection and redraws; with nothing selected it shows a tip and skips
        /// the redraw.
        /// </summary>
        public void CancelSelect(UIEventDispatcher sender)
        {
            if (beSelectItem.Count != 0)
            {
                beSelectItem.Clear();                
            }
            else
            {
                FlyTipsWindow.PushFlyTips("无选择副将");
              
                return;
            }
            RefreshData(coreData);     
        }
        //合成完成跳转到副将招募界面
		private void GoToRcruitWindow(UIEventDispatcher sender)
		{
			// If recruiting is unlocked it raises FLUSH_RECRUIT. Otherwise it shows the unlock
			// condition as a localized "Level_Limit_Text" format chosen by open_type_ and filled
			// with the limit value text, and shows nothing when no limit config exists.
			LocalPlayer player = DataProvider.SceneObjProvider.GetRealLocalPlayer();

			if (player.IsGameFunctionEnable(GameFunctionTypes.RECRUIT_OPEN))
			{
				UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.FLUSH_RECRUIT);
			}
			else
			{
				FuncLimitData data = FuncLimitCfgHelper.Instance.Get((short)GameFunctionTypes.RECRUIT_OPEN);

				if (data != null)
				{
					string formatString = Localization.Get("Level_Limit_Text" + data.open_type_);
					string text = FuncLimitCfgHelper.Instance.GetVauleText(GameFunctionTypes.RECRUIT_OPEN);
					FlyTipsWindow.PushFlyTips(string.Format(formatString, text));
				}
			}
		}

        /// <summary>
        /// Only switches when the state differs, and then resets the tab to 0 both on showing and
        /// on hiding.
        /// </summary>
        public void Show(bool flag)
        {
            if (gameObject.activeSelf != flag)
            {
                gameObject.SetActive(flag);
				m_UITabControl.selectIndex = 0;
            }
        }
		#endregion
		#region Controls Handlers=====================================================
		//点击物品列表
		private void OnPressBeSelectList(int slot)
		{
			int index = 0;

			if (beSelectMap.TryGetValue(slot, out index) == false)
			{
				return;
			}

			beSelectItem.Remove(index);
            RefreshData(coreData);
		}
		/// <summary>
		/// Same unlock check as GoToRcruitWindow: raises FLUSH_RECRUIT when recruiting is enabled,
		/// otherwise shows the configured level-limit tip.
		/// </summary>
		private void OnPressRcruitBtn(UIEventDispatcher sender)
		{
			LocalPlayer player = DataProvider.SceneObjProvider.GetRealLocalPlayer();

			if (player.IsGameFunctionEnable(GameFunctionTypes.RECRUIT_OPEN))
			{
				UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.FLUSH_RECRUIT);
			}
			else
			{
				FuncLimitData data = FuncLimitCfgHelper.Instance.Get((short)GameFunctionTypes.RECRUIT_OPEN);

				if (data != null)
				{
					string formatString = Localization.Get("Level_Limit_Text" + data.open_type_);
					string text = FuncLimitCfgHelper.Instance.GetVauleText(GameFunctionTypes.RECRUIT_OPEN);
					FlyTipsWindow.PushFlyTips(string.Format(formatString, text));
				}
			}
		}
		#endregion
		#region Fight Formation Templatecs Model======================================
		#endregion
	}
}
