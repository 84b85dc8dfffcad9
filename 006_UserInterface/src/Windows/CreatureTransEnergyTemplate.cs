/*
 * Drives the energy-transfer panel. RefreshData takes the servant that will inherit, builds a
 * sorted list of other servants that can give up experience, and resets the chosen transfer type
 * and pick. Picking a row, clearing it via the icon, or switching the type all end in
 * UpdataConsequentInfo, which recomputes item counts, the inheritor's experience gain and
 * resulting level, and the player's returns from config percentages. OnClickTransBtn checks the
 * pick, the inheritor's level cap and any item shortage left by the last recompute, then raises a
 * TRANSENERGY event with both guids and the type. Init hooks the list callbacks and the cancel
 * icon.
 */
using System.Collections.Generic;
using UnityEngine;
using GameObj;
using GameObj.Configs;
using GameObj.Assistant;
using CoreSystem.Assistant;
using UserInterface.Basis;
using UserInterface.Controls;
using UserInterface.Data;
using UserInterface.Events;
using GameData;
using GameObj.Components;
using GameObj.Interfaces;

namespace UserInterface.Windows
{
    /// <summary>
    /// 模块简介:传功界面界面逻辑
    /// 建立形式:代码建立
    /// </summary>
    ///     
    [AddComponentMenu("SylaNo/UIElement/CreatureTransEnergyTemplate")]
    class CreatureTransEnergyTemplate : UIDataSource
    {
        [SerializeField] private UIListView m_UIListView = null;                    // 仆从列表
        [SerializeField] private UILabel selectServantNameLabel = null;             // 散功选择物品名称
        [SerializeField] private GameObject transServantIcon = null;                // 继承选择仆从icon
        [SerializeField] private GameObject inheritServantIcon = null;              // 继承仆从icon
        [SerializeField] private UILabel inheritServantNameLabel = null;            // 继承仆从name
        private List<ServantItemData> servantList = new List<ServantItemData>();    // 仆从数据列表
        private ServantItemData currentSelectServant = null;                        // 当前选择仆从数据

        [SerializeField] private UIEventDispatcher defaultSelectTransType = null;   // 默认传功方式
        /// <summary>
        /// Holds the dispatcher currently showing the selected look. RefreshData resets it to
        /// defaultSelectTransType, and OnUnSelectTransType replaces it.
        /// </summary>
        private UIEventDispatcher beforeSelectTransType = null;                     // 前一次选择的传功方式
        /// <summary>
        /// Indexed in the same order as servant_transpower_data, so there must be at least one
        /// label per config entry.
        /// </summary>
        [SerializeField] private List<UILabel> transTypeBtnCountLabel = new List<UILabel>();    // 传功方式
        /// <summary>
        /// Its integer value indexes servant_transpower_data, is compared with each loop index, and
        /// is sent as the event argument.
        /// </summary>
        private TransType transType = TransType.OrdinaryTrans;                      // 选择传功方式
        /// <summary>
        /// Cleared at the start of every UpdataConsequentInfo, where only a shortage of the chosen
        /// type's item sets it. OnClickTransBtn then adds its own checks on top.
        /// </summary>
        private TransError transError = TransError.Null;                            // 传功错误类型

		[SerializeField] private UILabel inheritExpGetLabel = null;                 // 被传功者获得经验
		[SerializeField] private UILabel inheritLvBeforeLabel = null;               // 被传功者传功前等级
        [SerializeField] private UILabel inheritLvAfterLabel = null;                // 被传功者传功后等级
        [SerializeField] private UILabel playerGetGemsLabel = null;                 // 玩家最多获得宝石
        [SerializeField] private UILabel playerGetKillLabel = null;                 // 玩家获得绝学书
        [SerializeField] private UILabel playerGetTrainLabel = null;                // 玩家获得练点

        [SerializeField] private UILabel playerMoneyLabel = null;                   // 玩家当前金钱
        private ServantItemData inheritServantData = null;                          // 传功者传功数据

        #region 生命周期
        public void Init()
        {
            // The list calls OnClickListViewItem on selection and FillBindData for each row index
            // it draws.
            m_UIListView.selectItemEvent += OnClickListViewItem;
            m_UIListView.dataBinder += FillBindData;

            UIGridItem[] grids = transServantIcon.GetComponentsInChildren<UIGridItem>(true);
            if (grids[0]  != null)
            {
                // Solt is set to 0 on the chosen-giver icon, and clicking that icon clears the
                // current pick.
                grids[0].Solt = 0;
                grids[0].onClickEvent += OnClickCancelSelectServantIcon;
            }

            // Draws as many rows as servantList holds, which is none until RefreshData fills it.
            m_UIListView.Refresh(0, servantList.Count);
        }

        public void Show(bool flag)
        {
            // SetActive is called only when the state actually differs.
            if (gameObject.activeSelf != flag)
            {
                gameObject.SetActive(flag);
            }
        }

        /// <summary>
        /// 刷新数据
        /// </summary>
        public void RefreshData(ServantItemData servantdata)
        {
            // A null servant leaves the panel exactly as it was.
            if (servantdata == null) 
                return;
            
            // Must be set before GetServantList, which excludes this servant by guid.
            inheritServantData = servantdata;
            servantList.Clear();
            servantList.AddRange(GetServantList(servantdata));
            m_UIListView.Refresh(0, servantList.Count);
            
            UIGridItem[] grids = inheritServantIcon.GetComponentsInChildren<UIGridItem>(true);
            if (grids[0] != null)
            {
                grids[0].SetWindow(UIManager.Window<ServantInfoWindow>());
                grids[0].ShowServantInfo(servantdata, 0);
            }
            ServantAttrCfg attrcfg = ServantCfgHelper.Instance.GetAttrCfg(servantdata.class_id_);
            string colorStr = ColorCfgHelper.Instance.GetQualityColor((short)attrcfg.quality_);

            if (inheritServantNameLabel != null)
            {
                // The quality colour string is prefixed, then " +" and gradation_. Example: name A
                // with gradation 3 shows colour + "A +3".
                inheritServantNameLabel.text = colorStr + attrcfg.name_ + " +" + servantdata.gradation_;
            }

            // Each type button alternates with its paramGo partner. This step puts the previous
            // choice back to its partner and shows the default's own object instead of its
            // partner, matching transType being reset to OrdinaryTrans below.
            if(beforeSelectTransType != null && beforeSelectTransType != defaultSelectTransType)
			{
				beforeSelectTransType.gameObject.SetActive(false);
				beforeSelectTransType.paramGo.SetActive(true);
				defaultSelectTransType.gameObject.SetActive(true);
				defaultSelectTransType.paramGo.SetActive(false);
			}
            beforeSelectTransType = defaultSelectTransType;

            transType = TransType.OrdinaryTrans;
            transError = TransError.Null;
            // Clears any earlier pick and recomputes, so the labels show the new inheritor with no
            // giver.
            CancelSelectSavantItem();
        }


        /// <summary>
        /// 判断传功者是否可传功
        /// </summary>
        /// <returns></returns>
        private bool isInheritServantCanTrans()
        {
            // The level cap is servant_float_level_ times the player's level; for example, 2 and
            // 30 give 60. Transfer is allowed only while the inheritor's total experience is below
            // the total needed for that capped level.
            int maxLevel = GlobalConstCfgHelper.Instance.servant_float_level_ * DataProvider.LocalFullPlayerData.level_;
            long maxExp = LevelExpCfgHelper.Instance.GetServantAllExpFromLevel((short)maxLevel, inheritServantData);
            if (maxExp > CalcFunctionHelper.Instance.GetServantAllExp(inheritServantData))
            {
                return true;
            }
            return false;
        }

        private void OnClickListViewItem(GameObject go, int index)
        {
            bool isUnSelect = false;
            // Clicking the row already selected while a giver is picked toggles the pick off. Any
            // other click picks the servant at that index.
            if (m_UIListView.SelectIndex == index && currentSelectServant != null)
            {
                isUnSelect = true;
            }

            if (!isUnSelect)
            {
                currentSelectServant = servantList[index];
                if (currentSelectServant != null)
                {
                    ServantAttrCfg attrcfg = ServantCfgHelper.Instance.GetAttrCfg(currentSelectServant.class_id_);
                    string colorStr = ColorCfgHelper.Instance.GetQualityColor((short)attrcfg.quality_);
                    selectServantNameLabel.text = colorStr + attrcfg.name_ + " +" + currentSelectServant.gradation_;

                    UIGridItem[] grids = transServantIcon.GetComponentsInChildren<UIGridItem>(true);
                    if (grids[0] != null)
                    {
                        grids[0].SetWindow(UIManager.Window<ServantInfoWindow>());
                        grids[0].ShowServantInfo(currentSelectServant, 0);
                    }
                }
                // Redraws the rows so FillBindData moves the selected look, then recomputes the
                // results for the new giver.
                m_UIListView.Refresh();
                // 刷新传功结果
                UpdataConsequentInfo();
            }
            else
            {
                CancelSelectSavantItem();
            }

        }

        // 填充数据
        bool FillBindData(UIListView sender, GameObject obj, int index)
        {
            DebugHelper.Log("数据填充" + index);
            TransEnergyListItemProvider dataProvider = obj.GetComponent<TransEnergyListItemProvider>();
            // Rows index servantList directly, so the count given to Refresh must equal
            // servantList.Count.
            ServantItemData data = servantList[index];
            ServantAttrCfg attrcfg = ServantCfgHelper.Instance.GetAttrCfg(data.class_id_);

            bool isSelect = false;
            // Selection is matched by reference against the object picked in OnClickListViewItem.
            if (currentSelectServant != null && currentSelectServant == data)
            {
                isSelect = true;
            }

            dataProvider.statusSelect.SetActive(isSelect);
            dataProvider.statusUnSelect.SetActive(!isSelect);
            dataProvider.statusBackgroundSelect.SetActive(isSelect);
            dataProvider.statusBackgroundUnSelect.SetActive(!isSelect);

            // 名字
            string colorStr = ColorCfgHelper.Instance.GetQualityColor((short)attrcfg.quality_);
            dataProvider.nameLabel.text = colorStr + attrcfg.name_ + " +" + data.gradation_;

            ServantInfoWindow.ShowStar(data.grade_, dataProvider.starList);

			// 品质框
			string qualityStr = "T_UI_Text_3" + attrcfg.quality_;
			// The sprite name is a fixed prefix followed by the servant's quality number.
			dataProvider.qualitySprite.spriteName = qualityStr;

            UIGridItem[] grids = dataProvider.servantIcon.GetComponentsInChildren<UIGridItem>(true);
            grids[0].SetWindow(UIManager.Window<ServantInfoWindow>());

            if (grids[0]  != null)
            {
                grids[0].ShowServantInfo(data, 0);
                // The level appears as the icon's number text, for example "Lv.12".
                grids[0].Num = "Lv." + data.level_;
                grids[0].ShowNum(true);
            }

            return true;
        }

        private void OnClickCancelSelectServantIcon(int index)
        {
            CancelSelectSavantItem();
            DebugHelper.Log("点击取消" + index);
        }

        private List<ServantItemData> GetServantList(ServantItemData data)
        {
            FullPlayerInfo info = DataProvider.LocalFullPlayerData;
            List<ServantItemData> result = new List<ServantItemData>();
            // Works on a new list holding the bag's items, so filtering leaves the bag list itself
            // untouched.
            result.AddRange(info.servant_bag_data_.items_);
            List<ServantItemData> tempList = new List<ServantItemData>();
            for (int i = 0; i < result.Count; ++i)
            {
                // Keeps servants other than inheritServantData that are in neither the OUT nor the
                // WATER status and have nonzero total experience to give.
                if (result[i].guid_ != inheritServantData.guid_ &&
                    result[i].status_ != (int)ServantStatusTypes.SERVANT_STATUS_OUT && 
                    result[i].status_ != (int)ServantStatusTypes.SERVANT_STATUS_WATER &&
                    CalcFunctionHelper.Instance.GetServantAllExp(result[i]) != 0)
                {
                    tempList.Add(result[i]);
                }
            }

            // 排序
            for (int i = 0; i < tempList.Count; ++i)
            {
                // Bubble sort working from the end toward i. The order is level descending, then
                // quality ascending, then guid ascending. Example: levels 10, 20 become 20, 10,
                // and two level-20 servants with qualities 3, 1 become 1, 3.
                for (int j = tempList.Count - 1; j > i; --j)
                {
                    if (tempList[j].level_ > tempList[j - 1].level_)
                    {
                        ServantItemData temp = tempList[j];
                        tempList[j] = tempList[j - 1];
                        tempList[j - 1] = temp;
                    }
                    else if(tempList[j].level_ == tempList[j - 1].level_)
                    {
                        if (tempList[j].quality_ < tempList[j - 1].quality_)
                        {
                            ServantItemData temp = tempList[j];
                            tempList[j] = tempList[j - 1];
                            tempList[j - 1] = temp;
                        }
                        else if (tempList[j].quality_ == tempList[j - 1].quality_)
                        {
                            if (tempList[j].guid_ < tempList[j - 1].guid_)
                            {
                                ServantItemData temp = tempList[j];
                                tempList[j] = tempList[j - 1];
                                tempList[j - 1] = temp;
                            }
                        }
                    }
                }
            }

            return tempList;
        }

        // 取消选择仆从Item
        private void CancelSelectSavantItem()
        {
            UIGridItem[] grids = transServantIcon.GetComponentsInChildren<UIGridItem>(true);
            if (grids[0] != null)
            {
                grids[0].SetWindow(UIManager.Window<ServantInfoWindow>());
                grids[0].ShowServantInfo(null, 0);
            }
            selectServantNameLabel.text = "";
            // The list is redrawn only when a pick existed, to remove its highlight.
            if (currentSelectServant != null)
            {
                currentSelectServant = null;
                m_UIListView.Refresh();
            }

            // With no giver, the recompute takes the zero-result branch.
            UpdataConsequentInfo();
        }

        // 选择传功方式
        private void OnSelectTransType(UIEventDispatcher sender)
        {
            // Clicking the type that is already current does nothing. Otherwise the button swaps
            // to its partner without changing transType.
            if (beforeSelectTransType == sender)
                return;

            sender.gameObject.SetActive(false);
            sender.paramGo.SetActive(true);
        }

        // 不选择传功方式
        private void OnUnSelectTransType(UIEventDispatcher sender)
        {
            // paramStr holds the type's integer as text; int.Parse throws if it is not numeric.
            transType = (TransType)int.Parse(sender.paramStr);

            sender.gameObject.SetActive(false);
            sender.paramGo.SetActive(true);
            if (beforeSelectTransType != null)
            {
                beforeSelectTransType.gameObject.SetActive(false);
                beforeSelectTransType.paramGo.SetActive(true);
            }

            // The partner's dispatcher is stored, so the next switch hides that partner and shows
            // its paramGo.
            beforeSelectTransType = sender.paramGo.GetComponent<UIEventDispatcher>();

            UpdataConsequentInfo();
        }
        #endregion

        #region 基础事件响应

        private void OnClickTransBtn(UIEventDispatcher sender)
        {
            // 错误判断
            if(currentSelectServant == null)
            {
                // transError may already hold TransItemNotEnough from the last recompute. When
                // both of these checks fail, DontTrans, set second, is the one reported.
                transError = TransError.NotSelectTrans;
            }
            if(!isInheritServantCanTrans())
            {
                transError = TransError.DontTrans;
            }

            // 错误原因
            if(transError != TransError.Null)
            {
                // Only the first error is shown, and the method returns before any event is
                // raised.
                switch(transError)
                {
                    // 还没有选择传功仆从
                    case TransError.NotSelectTrans:
                        FlyTipsWindow.PushFlyTips("未选择散功者，不能传功");
                        break;

                    // 散功物品不足
                    case TransError.TransItemNotEnough:
                        FlyTipsWindow.PushFlyTips("所需物品不足，不能传功");
                        break;

                    // 不可以被传功（仆从满级）
                    case TransError.DontTrans:
                        FlyTipsWindow.PushFlyTips("继承者不能再接受传功了");
                        break;
                }

                return;
            }

            if(currentSelectServant != null)
            {
                // Sends the inheritor guid, then the giver guid, then the type as an int; the
                // TRANSENERGY handler receives them in this order.
                UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.TRANSENERGY, inheritServantData.guid_, currentSelectServant.guid_, (int)transType);
            }
        }
        #endregion


        /// <summary>
        /// 刷新传功结果
        /// </summary>
        private void UpdataConsequentInfo()
        {
            // 错误判断
            transError = TransError.Null;
            // Each servant_transpower_data entry describes one transfer type: its item and its per
            // percentages.
            ServantMiscData data = ServantCfgHelper.Instance.servant_misc_cfg_;

            // Colour string placed before the count when the player lacks the item.
            string colorStr = ColorCfgHelper.Instance.Get("条件不足");

            // 计算 散功减仆从等级
            for (int i = 0; i < data.servant_transpower_data.Count; ++i)
            {
                string name = ItemCfgHelper.Instance.Get(data.servant_transpower_data[i].item_id).data.name_;
                int num = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetItemCount(data.servant_transpower_data[i].item_id);
                if (num >= 1)
                {
                    // Each type needs one item. Example: item X with 4 owned shows "X 1/4". With
                    // none owned the colour is inserted, and if this entry is the chosen type,
                    // transError becomes TransItemNotEnough.
                    transTypeBtnCountLabel[i].text = name + " 1/" + num;
                }
                else
                {
                    transTypeBtnCountLabel[i].text = name + colorStr + " 1/" + num;
                    if (transType == (TransType)i)
                    {
                        transError = TransError.TransItemNotEnough;
                    }
                }
            }

            // 计数清零
            if (inheritServantData == null || currentSelectServant == null)
            {
                // Without both servants, results show zeros, and the inheritor's level, when set,
                // appears unchanged on both sides.
                inheritExpGetLabel.text = "+0";
                if (inheritServantData != null)
                {
                    inheritLvBeforeLabel.text = inheritServantData.level_.ToString();
                    inheritLvAfterLabel.text = string.Format("→  {0}", inheritServantData.level_);
                }

                playerGetGemsLabel.text = "0";
                playerGetKillLabel.text = "0";
                playerGetTrainLabel.text = "0";
                playerMoneyLabel.text = DataProvider.LocalFullPlayerData.silver_money_.ToString();
                return;
            }

            // Ordinary and strengthen points come from the STRENGTH, SKILL and INNERKNOW training
            // records. A missing record counts as zero.
            int ordinaryPoint = 0; // 锻炼练点
            int strengthenPoint = 0; // 强化练点
            int ordinaryPoint1 = 0;
            int strengthenPoint1 = 0;
            int ordinaryPoint2 = 0;
            int strengthenPoint2 = 0;

            // 计算 练点
            if (currentSelectServant.train_record_.ContainsKey((sbyte)TrainType.STRENGTH))
            {
                TrainRecord trainRecord = currentSelectServant.train_record_[(sbyte)TrainType.STRENGTH];
                ordinaryPoint = trainRecord.ordinary_point_;
                strengthenPoint = trainRecord.strengthen_point_;
            }

            if (currentSelectServant.train_record_.ContainsKey((sbyte)TrainType.SKILL))
            {
                TrainRecord trainRecord = currentSelectServant.train_record_[(sbyte)TrainType.SKILL];
                ordinaryPoint1 = trainRecord.ordinary_point_;
                strengthenPoint1 = trainRecord.strengthen_point_;
            }

            if (currentSelectServant.train_record_.ContainsKey((sbyte)TrainType.INNERKNOW))
            {
                TrainRecord trainRecord = currentSelectServant.train_record_[(sbyte)TrainType.INNERKNOW];
                ordinaryPoint2 = trainRecord.ordinary_point_;
                strengthenPoint2 = trainRecord.strengthen_point_;
            }

            // Totals of the three records.
            int offlineOrdinaryPoint = ordinaryPoint + ordinaryPoint1 + ordinaryPoint2;
            int offlineStrengthenPoint = strengthenPoint + strengthenPoint1 + strengthenPoint2;

            // Base returns are gifts = train_item_count_ × (ordinary + strengthen points) and gems
            // = strengthen_train_cost_ × strengthen points. Example: 2 per point with 5 ordinary
            // and 3 strengthen points gives 16 gifts; a cost of 10 gives 30 gems.
            short offOrdinaryConsumePoint = ServantCfgHelper.Instance.servant_misc_cfg_.train_item_count_; // 消耗一个练点消耗的锻炼礼包
            int strengthenConsumeGems = ServantCfgHelper.Instance.servant_misc_cfg_.strengthen_train_cost_; // 一个强化练点消耗的宝石

            // 最多获得锻炼礼包
            int getOrdinaryGifts = offOrdinaryConsumePoint * (offlineOrdinaryPoint + offlineStrengthenPoint);
            // 最多获得宝石是
            int getStrengthenGems = strengthenConsumeGems * offlineStrengthenPoint;

            // 计算绝学
            int getReinforceTexts = 0; // 被散功者绝学书
            // Starts as the giver's total experience and is scaled below to the inheritor's gain.
            long killSilverMoney = CalcFunctionHelper.Instance.GetServantAllExp(currentSelectServant); // 被散功者经验
            // 遍历仆从绝学大于1级
            int skillIndex = 0;
            // Books count only skills above level 1, summing j × need_item_count_ for j from 1 to
            // level − 1. Example: level 4 at 2 items per step gives (1+2+3) × 2 = 12.
            foreach (KeyValuePair<int, LearnedSkill> kv in currentSelectServant.learned_skills_)
            {
                if (kv.Value.skill_level_ > 1)
                {
                    SkillLearnCfgData cfgData = SkillLearnCfgHelper.Instance.Get(kv.Key);
                    int needItemCount = cfgData.need_item_count_;
                    for (int j = 1; j < kv.Value.skill_level_; ++j)
                        getReinforceTexts += j * needItemCount;
                }
                ++skillIndex;
            }

            // 计算系数  注：PER是100% per[0]被散功者经验  per[1]宝石  per[2]锻炼礼包个数  per[3]绝学书
            int ordinaryPointCost = data.servant_transpower_data[(int)transType].per[1];
            // The transType index picks the percentages: per[1] scales gems, per[3] books, per[2]
            // gifts and per[0] experience.
            int strengthenPointCost = data.servant_transpower_data[(int)transType].per[3];
            int pointPer = data.servant_transpower_data[(int)transType].per[2];
            int expPer = data.servant_transpower_data[(int)transType].per[0];

            // Integer division truncates: 16 at 50 percent gives 8, 15 at 50 percent gives 7.
            getOrdinaryGifts = getOrdinaryGifts * pointPer / 100; // 玩家获得 锻炼礼包个数
            getStrengthenGems = getStrengthenGems * ordinaryPointCost / 100; //玩家获得 宝石个数
            getReinforceTexts = getReinforceTexts * strengthenPointCost / 100; // 玩家获得 绝学书个数
            killSilverMoney = killSilverMoney * expPer / 100;   // 继承者获得的经验

            // Ui 显示
            inheritExpGetLabel.text = "+" + killSilverMoney;
            inheritLvBeforeLabel.text = inheritServantData.level_.ToString();

            int maxLevel = GlobalConstCfgHelper.Instance.servant_float_level_ * DataProvider.LocalFullPlayerData.level_;
            // The resulting level is worked out from the inheritor's current total experience plus
            // the scaled gain.
            int level = CalcFunctionHelper.Instance.GetServantLevelFromAllExp(CalcFunctionHelper.Instance.GetServantAllExp(inheritServantData) + killSilverMoney, inheritServantData);
            // The shown level is capped at servant_float_level_ × player level, the same cap
            // isInheritServantCanTrans checks.
            if (level > maxLevel)
            {
                inheritLvAfterLabel.text = string.Format("→  {0}", maxLevel);
            }
            else
            {
                inheritLvAfterLabel.text = string.Format("→  {0}", level);
            }

            playerGetGemsLabel.text = getStrengthenGems.ToString();
            playerGetKillLabel.text = getReinforceTexts.ToString();
            playerGetTrainLabel.text = getOrdinaryGifts.ToString();
            // Silver money is read fresh on every recompute.
            playerMoneyLabel.text = DataProvider.LocalFullPlayerData.silver_money_.ToString();
        }
        
    }
}
