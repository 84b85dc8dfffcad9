/*
 * A mission settlement window that reads a SceneMissionReward from requestData and presents it in
 * stages. FillWindowData picks the win or loss effect, sets the star count (the reward level on a
 * pass, 0 on a fail), fills experience, item and servant rewards, and starts the star, experience
 * and button tweeners. The servant and item panels are hidden in OnPreShow and revealed in a
 * chain: OnEXPAnimationFinished shows the servants, then OnServantRewardElementAnimationFinished
 * shows the items. Reward cells are registered through the duplicator-complete callbacks and must
 * exist before filling. On hide it raises LEAVE_ROOM outside a town scene and clears level-up
 * markers.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using CoreSystem;
using CoreSystem.Assistant;
using GameObj;
using GameObj.Configs;
using UserInterface.Data;
using UserInterface.Events;
using UserInterface.Basis;
using UserInterface.Controls;

namespace UserInterface.Windows
 {
    [AddComponentMenu("SylaNo/UIWindows/MissionRewardWindow")]
    public class MissionRewardWindow : UIWindow
    {
        [HideInInspector]
        [Serializable]
        private sealed class BackEffectElement
        {
            /// <summary>
            /// Background effect node. It is hidden at init and on hide, and shown at the end of
            /// FillWindowData.
            /// </summary>
            [SerializeField] private GameObject nodeGo = null;

            public void InitElement()
            {
                // Every method here does nothing when no node is assigned, so the background
                // effect is optional.
                if (null == nodeGo) return;
                if (nodeGo.activeSelf) nodeGo.SetActive(false);
            }

            public void ShowElement()
            {
                if (null == nodeGo) return;
                if (!nodeGo.activeSelf) nodeGo.SetActive(true);
            }

            public void HideElement()
            {
                if (null == nodeGo) return;
                if (nodeGo.activeSelf) nodeGo.SetActive(false);
            }
        }

        #region Model:结果特效

        [HideInInspector]
        [Serializable]
        private sealed class ResultEffectElement
        {
            [SerializeField] private GameObject lostNode = null;
            [SerializeField] private GameObject winNode = null;
            
            /// <summary>
            /// Sound components are optional; a node without UITouchSound simply plays no sound.
            /// </summary>
            private UITouchSound winTouchSound = null;
            private UITouchSound lostTouchSound = null;
            private List<UITweener> lostTweenerList = new List<UITweener>();
            private List<UITweener> winTweenerList = new List<UITweener>();

            public void InitElement()
            {
                // Tweeners are gathered with inactive children included because the win and loss
                // nodes may be inactive when the window initializes.
                UITweener[] winTweenerArr = winNode.GetComponentsInChildren<UITweener>(true);
                winTweenerList.AddRange(winTweenerArr);
                winTouchSound = winNode.GetComponent<UITouchSound>();
                UITweener[] lostTweenerArr = lostNode.GetComponentsInChildren<UITweener>(true);
                lostTweenerList.AddRange(lostTweenerArr);
                lostTouchSound = lostNode.GetComponent<UITouchSound>();
            }

            public void ResetElement()
            {
                if (lostNode.activeSelf) lostNode.SetActive(false);
                if (winNode.activeSelf) winNode.SetActive(false);
            }

            /// <summary>
            /// Win and loss are mutually exclusive: the other node is deactivated first. The
            /// tweeners are rewound before playing, so each showing starts from the beginning.
            /// </summary>
            public void ShowWin()
            {
                if (lostNode.activeSelf) lostNode.SetActive(false);
                if (!winNode.activeSelf) winNode.SetActive(true);

                for (int cnt = 0; cnt < winTweenerList.Count; cnt++)
                {
                    winTweenerList[cnt].ResetToBeginning();
                    winTweenerList[cnt].Play(true);
                }
                if (null != winTouchSound) winTouchSound.Play();
            }

            public void ShowLost()
            {
                if (winNode.activeSelf) winNode.SetActive(false);
                if (!lostNode.activeSelf) lostNode.SetActive(true);

                for (int cnt = 0; cnt < lostTweenerList.Count; cnt++)
                {
                    lostTweenerList[cnt].ResetToBeginning();
                    lostTweenerList[cnt].Play(true);
                }
                if (null != lostTouchSound) lostTouchSound.Play();
            }
        }

        #endregion

        #region Model:经验元素

        [HideInInspector]
        [Serializable]
        private sealed class EXPElement
        {
            [SerializeField] private GameObject elementNode = null;
            [SerializeField] private UILabel expLabel = null;
            [SerializeField] private UISlider mSlider = null;

            private List<UITweener> tweenerList = new List<UITweener>();

            public void InitElement()
            {
                UITweener[] tweenerArr = elementNode.GetComponentsInChildren<UITweener>(true);
                tweenerList.AddRange(tweenerArr);
            }

            public void FillData(int addExp)
            {
                // Label reads " + N" for the experience gained, for example " + 150".
                expLabel.text = " + " + addExp.ToString();
                // The bar shows the local player's current experience over the amount needed for
                // their level. For example, 50 of 200 sets the slider to 0.25.
                float exp = DataProvider.LocalFullPlayerData.exp_;
                float maxExp = LevelExpCfgHelper.Instance.GetPlayerExp(DataProvider.LocalFullPlayerData.level_);
                mSlider.value = exp / maxExp;
            }

            public void PlayTweeners()
            {
                for (int cnt = 0; cnt < tweenerList.Count; cnt++)
                {
                    tweenerList[cnt].ResetToBeginning();
                    tweenerList[cnt].Play(true);
                }
            }
        }

        #endregion

        #region Model:按钮元素

        [HideInInspector]
        [Serializable]
        private sealed class ButtonElement
        {
            [SerializeField] private GameObject elementNode = null;

            private List<UITweener> tweenerList = new List<UITweener>();

            public void InitElement()
            {
                // GetComponents only reads tweeners on the button node itself, not on its
                // children.
                UITweener[] tweenerArr = elementNode.GetComponents<UITweener>();
                tweenerList.AddRange(tweenerArr);
            }

            public void PlayTweeners()
            {
                for (int cnt = 0; cnt < tweenerList.Count; cnt++)
                {
                    tweenerList[cnt].ResetToBeginning();
                    tweenerList[cnt].Play(true);
                }
            }
        }

        #endregion

        #region Model: 副将奖励元素

        /// <summary>
        /// Servant reward panel. It holds the servant cells registered by the duplicator callback
        /// and fills them from the local player's servant bag.
        /// </summary>
        [HideInInspector]
        [Serializable]
        public class ServantReawrdElement
        {
            [SerializeField] protected GameObject mNodeGo = null;
            [SerializeField] protected UITable mTable = null;
            [SerializeField] protected UITweener mTweener = null;
            private List<MissionRewardServantCell> servantCells = new List<MissionRewardServantCell>();            

            public void HideElement()
            {
                // This element does not null-check its node, so mNodeGo must be assigned in the
                // Inspector.
                mNodeGo.SetActive(false);
            }

            public void ShowElement()
            {
                if (null != mTweener)
                {
                    // Scale is set to zero before activation, so the panel appears from zero size
                    // and then grows as the restarted tweener plays.
                    mTweener.gameObject.transform.localScale = Vector3.zero;
                    mNodeGo.SetActive(true);
                    mTweener.ResetToBeginning();
                    mTweener.Play(true);
                }
                else mNodeGo.SetActive(true);
            }

            public int FillData(UIWindow win, int exp)
            {
                // Servants come from the real local player's bag, and level-ups from the servant
                // component's levelup map, keyed by servant guid.
                GameObj.LocalPlayer player = DataProvider.SceneObjProvider.GetRealLocalPlayer();
                List<ServantItemData> servantItemDatas = player.FullPlayerData.servant_bag_data_.items_;

                CoreSystem.Basis.Map<long, short> levelUps = player.GetServantComponent().levelup;            //提升等级的副将
                int currCount = 0;
                for (int cnt = 0; cnt < servantItemDatas.Count; cnt++)
                {
                    // Stops once every cell is used, so servants beyond the cell count are not
                    // shown.
                    if (currCount >= servantCells.Count) break;

                    // Only servants in battle or ready status get a cell. For example, with 3
                    // cells and a bag of 5 servants of which 2 qualify, cells 0 and 1 are filled,
                    // cell 2 is hidden, and 2 is returned.
                    if (servantItemDatas[cnt].status_ == CreatureStatus.SERVANT_STATUS_BATTLE ||
                        servantItemDatas[cnt].status_ == CreatureStatus.SERVANT_STATUS_READY)
                    {
                        bool isLevelup = levelUps.ContainsKey(servantItemDatas[cnt].guid_);
                        servantCells[currCount].FillData(win, servantItemDatas[cnt], exp, isLevelup);
                        currCount++;
                    }
                }
                // Cells left over after filling are hidden through the parameterless FillData.
                for (int cnt = currCount; cnt < servantCells.Count; cnt++) servantCells[cnt].FillData();
                return currCount;
            }

            public void InitServantCell(GameObject[] cells)
            {
                // Cells are appended to the existing list, so each duplicator call adds more cells
                // rather than replacing them.
                if (cells.Length <= 0) return;
                for (int index = 0; index < cells.Length; index++)
                {
                    MissionRewardServantCell modelItem = cells[index].GetComponent<MissionRewardServantCell>();
                    servantCells.Add(modelItem);
                }
            }

            /// <summary>
            /// Called on window hide so a level-up marker from this result does not stay visible
            /// the next time a cell is shown.
            /// </summary>
            public void ResetLevelUpAnimation()
            {
                for (int cnt = 0; cnt < servantCells.Count; cnt++)
                {
                    servantCells[cnt].ResetLevelUpGo();
                }
            }
        }

        #endregion

        #region Model: 物品奖励元素

        [HideInInspector]
        [Serializable]
        private sealed class ItemRewardElement
        {
            [SerializeField] private GameObject mNodeGo = null;
            [SerializeField] private UITable mTable = null;
            [SerializeField] private UITweener mTweener = null;
            private List<MissionRewardItemCell> itemCells = new List<MissionRewardItemCell>();
            
            public void HideElement()
            {
                if (null == mNodeGo) return;
                if (mNodeGo.activeSelf) mNodeGo.SetActive(false);
            }

            public void ShowElement()
            {
                // Unlike the servant panel, this panel tolerates an unassigned node.
                if (null == mNodeGo) return;
                if (null != mTweener)
                {
                    mTweener.gameObject.transform.localScale = Vector3.zero;
                    if (!mNodeGo.activeSelf) mNodeGo.SetActive(true);
                    mTweener.ResetToBeginning();
                    mTweener.Play(true);
                }
                else
                {
                    if (!mNodeGo.activeSelf) mNodeGo.SetActive(true);
                }
            }

            public void FillData(UIWindow win, SceneMissionReward reward)
            {
                // cellIndex counts the cells used so far. Money takes the first slots, in the
                // order gold then silver, followed by items in map order.
                int cellIndex = 0;
                //现在所使用的是场景的奖励
                if (0 != reward.rewards_.gold_)
                {
                    itemCells[cellIndex].FillMoney(win, (sbyte)RESOURCE_TYPE.RT_GOLD, reward.rewards_.gold_);
                    cellIndex++;
                }

                if (0 != reward.rewards_.silver_)
                {
                    itemCells[cellIndex].FillMoney(win, (sbyte)RESOURCE_TYPE.RT_SILVER, reward.rewards_.silver_);
                    cellIndex++;
                }

                // The reward map is walked with Begin/Next, and Key/Value give the item id and its
                // reward info for each entry.
                reward.rewards_.reward_items_.Begin();
                while (reward.rewards_.reward_items_.Next())
                {
                    itemCells[cellIndex].FillItemData(win, reward.rewards_.reward_items_.Key, reward.rewards_.reward_items_.Value);
                    cellIndex++;
                }
                // Every cell after the last reward is hidden so earlier results do not remain.
                for (int index = cellIndex; index < itemCells.Count; index++ )      //隐藏没有使用到的物品
                {
                    itemCells[index].FillData();
                }
            }

            public void InitItemCell(GameObject[] cells)
            {
                if (cells.Length <= 0) return;
                for (int index = 0; index < cells.Length; index++)
                {
                    MissionRewardItemCell modelItem = cells[index].GetComponent<MissionRewardItemCell>();
                    itemCells.Add(modelItem);
                }
            }		
        }

        #endregion

        #region Model: 星级元素

        [HideInInspector]
        [Serializable]
        private sealed class StartElement
        {
            /// <summary>
            /// Star controller. FillData resets its stars and stores how many to play.
            /// </summary>
            [SerializeField] private StartsEffectControl control = null;         //用于控制星星动画播放

            private List<UITweener> tweenerList = new List<UITweener>();

            public void InitElement()
            {
                // Only tweeners on the controller's own object are collected, not those on the
                // individual stars.
                UITweener[] tweenerArr = control.gameObject.GetComponents<UITweener>();
                tweenerList.AddRange(tweenerArr);
            }

            public void FillData(int cnt)
            {
                control.FillData(cnt);
            }

            public void PlayTweeners()
            {
                for (int cnt = 0; cnt < tweenerList.Count; cnt++)
                {
                    tweenerList[cnt].ResetToBeginning();
                    tweenerList[cnt].Play(true);
                }
            }
        }

        #endregion

        // 状态面板结构对象：

        [SerializeField] private BackEffectElement backEffectElement = null;

        /// <summary>
        /// 结果变化特效
        /// </summary>
        [SerializeField] private ResultEffectElement resultEffectElement = null;

        /// <summary>
        /// 经验变化的背景和特效
        /// </summary>
        [SerializeField] private EXPElement expElement = null;

        /// <summary>
        /// 按钮元素
        /// </summary>
        [SerializeField] private ButtonElement buttonElement = null;

        /// <summary>
        /// 副将奖励属性的元素
        /// </summary>
        [SerializeField] private ServantReawrdElement ServantRewardElement = null;

        /// <summary>
        /// 物品奖励属性元素
        /// </summary>
        [SerializeField] private ItemRewardElement itemRewardElement = null;

        /// <summary>
        /// 星级
        /// </summary>
        [SerializeField] private StartElement startElement = null;


        //--------------------------------------初始化--------------------------------------
        public MissionRewardWindow() { }

        #region Event

        /// <summary>
        /// Starts the reveal chain: once the experience bar finishes, the servant panel appears.
        /// </summary>
        public void OnEXPAnimationFinished()                    //经验条动画播放完毕
        {
            ServantRewardElement.ShowElement();
        }

        private void OnServantCellDuplicatorComplete(GameObject[] gos)      //副将格子创建完成
        {
            ServantRewardElement.InitServantCell(gos);
        }

        public void OnServantRewardElementAnimationFinished()               //副将奖励动画播放完成后
        {
            // Second step of the chain: the item panel appears after the servant panel animation,
            // if an item element is assigned.
            if (null != itemRewardElement) itemRewardElement.ShowElement();
        }

        /// <summary>
        /// 当物品格子创建完成后
        /// </summary>
        /// <param name="gos"></param>
        private void OnRewardItemCellDuplicatorComplete(GameObject[] gos)
        {
            itemRewardElement.InitItemCell(gos);
        }

        #endregion

        protected override bool OnPrepared()
        {
            return base.OnPrepared();
        }

        /// <summary>
        /// Each element collects its tweeners once here, and backEffectElement starts hidden. The
        /// servant and item elements are not initialized here; their cells arrive through the
        /// duplicator callbacks.
        /// </summary>
        protected override bool OnInitialized()
        {
            resultEffectElement.InitElement();
            expElement.InitElement();
            startElement.InitElement();
            buttonElement.InitElement();
            backEffectElement.InitElement();

            return base.OnInitialized();
        }

        protected override void OnRefresh()
        {
            // When requestData is missing or not a SceneMissionReward, the window only logs and
            // runs the base refresh, leaving the previous content in place.
            SceneMissionReward scenemissionReward = requestData as SceneMissionReward;
            if (null == scenemissionReward)
            {
                DebugHelper.Log("关卡结算数据错误，没有结算数据!!!");
                base.OnRefresh();
                return;
            }
            FillWindowData(scenemissionReward);
            base.OnRefresh();
        }

        protected override void OnCommand() 
        {
            base.OnCommand();
        }

        protected override void OnPreShow()
        {
            // Both reward panels start hidden so the reveal chain can show them one after the
            // other.
            ServantRewardElement.HideElement();
            itemRewardElement.HideElement();
            base.OnPreShow();
        }

        protected override void OnPostShow()
        {
            base.OnPostShow();
        }

        protected override void OnPostHide()
        {
            // Outside a town scene, closing the results raises LEAVE_ROOM; in town, nothing is
            // raised.
            if (DataProvider.SceneObjProvider.GetRealLocalPlayer().CurrScene.GetSceneType() != (sbyte)SceneTypes.SCENE_TYPE_TOWN)
                UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.LEAVE_ROOM);
            // Clears the servant level-up markers and the background effect so the next showing
            // starts clean.
            ServantRewardElement.ResetLevelUpAnimation();
            backEffectElement.HideElement();
            base.OnPostHide();
        }

        #region 辅助函数

        /// <summary>
        /// 填充窗口数据
        /// </summary>
        /// <param name="rewardData">关卡奖励数据</param>
        private void FillWindowData(SceneMissionReward rewardData)
        {
            // A pass shows the win effect with the reward level as the star count. A fail shows
            // the loss effect with zero stars.
            if (rewardData.is_passed_)          //如果是玩家胜利
            {
                resultEffectElement.ShowWin();
                startElement.FillData(rewardData.rewards_.level_);
                // The power-up tips flag is turned on only after a loss, and off after a win.
                DataProvider.EnvDataMgr.ShowUpPowerTips = false;
            }
            else                                //玩家失败
            {
                resultEffectElement.ShowLost();
                startElement.FillData(0);
                DataProvider.EnvDataMgr.ShowUpPowerTips = true;
            }
            // All data is filled before any tweener starts, so the animations reveal finished
            // labels and bars.
            expElement.FillData(rewardData.rewards_.exp_);
            itemRewardElement.FillData(this, rewardData);
            ServantRewardElement.FillData(this, rewardData.rewards_.servant_exp_);
            startElement.PlayTweeners();
            expElement.PlayTweeners();
            buttonElement.PlayTweeners();
            // The background effect is switched on last, after every other element has been filled
            // and started.
            backEffectElement.ShowElement();
        }

        #endregion
    }
 }
