/*
 * Runs a HUD window that owns a HeadTipsManager: it is created in OnPrepared, refreshed on every
 * frame that is not paused, and shut down in OnShutdown, and the public head-tip methods forward
 * to it. It also drives a top-right panel described by the nested TopRightElement. Buttons found
 * under that panel's grid during preparation are switched on before each show, badge objects
 * follow flags in DataProvider.UsableDataMgr every frame, and one slot shows either a loaded NPC
 * head texture or a task point name and icon. A PvP clock ticks a seconds counter into a label,
 * and a static ChatWindow event rebuilds a chat-review label.
 */
using Data;
using System;
using System.Collections.Generic;
using GameObj;
using UnityEngine;
using GameData;
using UserInterface.Basis;
using UserInterface.Controls;
using UserInterface.Common;
using UserInterface.Events;
using UserInterface.Data;
using CoreSystem.Asset;
using GameObj.Configs;

namespace UserInterface.Windows
{
    /// <summary>
    /// 安全HUD窗口
    /// </summary>
    [AddComponentMenu("SylaNo/UIWindows/SafeHUDWindow")]
    public sealed class SafeHUDWindow : UIWindow
    {
        #region 属性
        
        /// <summary>
        /// 头部提示信息
        /// </summary>
        [SerializeField]
        private HeadTipsObject headTipsTemplate = null;

        /// <summary>
        /// 头部提示信息缓存器大小
        /// </summary>
        [SerializeField]
        private int headTipsPoolSize = 20;

        /// <summary>
        /// 头部提示框生存时间(秒)
        /// </summary>
        public float headTipsLifeTime = 3.00f;

        /// <summary>
        /// Stays null until OnPrepared runs InitHeadTips; the forwarding methods below dereference
        /// it without a check, so they must not be called before preparation.
        /// </summary>
        private HeadTipsManager m_HeadTipsMgr = null;

        /// <summary>
        /// 右上角的图标(用于记录一些右悬的按钮和挂任务相关的按钮)
        /// </summary>
        [SerializeField]
        private TopRightElement topRightElement = null;
        
        /// <summary>
        /// 头部提示
        /// </summary>
        public HeadTipsManager HeadTips
        {
            get { return m_HeadTipsMgr; }
        }

        #endregion
        
        #region 方法

        /// <summary>
        /// 产生头部提示
        /// </summary>
        private void GenerateHeadTips(GameObject go)
        {
            m_HeadTipsMgr.GenerateHeadTips(go);
        }

        /// <summary>
        /// 产生头部提示
        /// </summary>
        private void GenerateHeadTips(GameObject go, int contentMask)
        {
            m_HeadTipsMgr.GenerateHeadTips(go, contentMask);
        }

        /// <summary>
        /// This overload and the ones below pass straight through to the manager, so all head-tip
        /// behaviour lives in HeadTipsManager.
        /// </summary>
        public void GenerateHeadTips(GameObject go, int contentMask, bool alwaysDisplay)
        {
            m_HeadTipsMgr.GenerateHeadTips(go, contentMask, alwaysDisplay);
        }

        /// <summary>
        /// 收集头部提示
        /// </summary>
        public void CollectHeadTips(GameObject go)
        {
            m_HeadTipsMgr.CollectHeadTips(go);
        }

        /// <summary>
        /// 收集所有头部提示
        /// </summary>
        public void CollectHeadTipsAll()
        {
            m_HeadTipsMgr.CollectHeadTipsAll();
        }

        /// <summary>
        /// 激活头部提示
        /// </summary>
        public void TouchHeadTips(GameObject go)
        {
            m_HeadTipsMgr.TouchHeadTips(go);
        }

        /// <summary>
        /// 改变名称
        /// </summary>
        public bool ChangeName(GameObject go, string showName)
        {
            // The overloads without a colour default to white.
            return ChangeName(go, showName, Color.white);
        }
        
        /// <summary>
        /// 改变名称
        /// </summary>
        public bool ChangeName(GameObject go, string showName, Color color)
        {
            return m_HeadTipsMgr.ChangeName(go, showName, color);
        }

        /// <summary>
        /// 改变生命值
        /// </summary>
        public bool ChangeHP(GameObject go, float hp)
        {
            return ChangeHP(go, hp, Color.white);
        }

        /// <summary>
        /// 改变生命值
        /// </summary>
        public bool ChangeHP(GameObject go, float hp, Color color)
        {
            return m_HeadTipsMgr.ChangeHP(go, hp, color);
        }

        /// <summary>
        /// 初始化头部提示信息
        /// </summary>
        private void InitHeadTips()
        {
            m_HeadTipsMgr = new HeadTipsManager();
            if (m_HeadTipsMgr != null)
            {
                // The lifetime is copied before Initialize so the manager has it from the start.
                m_HeadTipsMgr.headTipsLifeTime = headTipsLifeTime;
                m_HeadTipsMgr.Initialize(transform, headTipsTemplate, headTipsPoolSize);
            }
        }
        
        /// <summary>
        /// 更新头部提示信息
        /// </summary>
        private void UpdateHeadTips()
        {
            if (m_HeadTipsMgr != null)
            {
                // The lifetime is copied again every frame, so a change to the public
                // headTipsLifeTime field takes effect at runtime.
                m_HeadTipsMgr.headTipsLifeTime = headTipsLifeTime;
                m_HeadTipsMgr.Update();
            }
        }

        /// <summary>
        /// 释放头部提示信息
        /// </summary>
        private void ShutdownHeadTips()
        {
            if (m_HeadTipsMgr != null)
            {
                m_HeadTipsMgr.Shutdown();
            }
        }
        
        protected override bool OnInitialized()
        {
            // The event is static, so it is removed again in OnShutdown; otherwise it would keep
            // calling this window after shutdown.
            ChatWindow.ReviewChatMessageHander += UpdataReviewChatMessage;
            return base.OnInitialized();
        }

        /// <summary>
        /// 初始化时调用
        /// </summary>
        protected override bool OnPrepared()
        {
            // Head tips and the top-right button list are built here, before the first show,
            // because OnPreShow's RefreshTopRightToolButton reads buttonList.
            InitHeadTips();
            InitTopRightElement();
            return base.OnPrepared();
        }

        /// <summary>
        /// Formats seconds as mm:ss with two-digit padding, e.g. 75 gives m=1, se=15 and "01:15".
        /// Minutes are not wrapped at 60, so 3725 gives "62:05", and zero or negative input gives
        /// "00:00".
        /// </summary>
        private string ConvertTimeFormatCustom(int t)
        {
            if (t <= 0) return "00:00";
            var s = "";
            int m = t / 60;
            if (m < 10)
            {
                s = s + "0" + m.ToString();
            }
            else {
                s += m.ToString();
            }
            s += ":";
            int se = t % 60;
            if (se < 10)
            {
                s = s + "0" + se.ToString();
            }
            else {
                s += se.ToString();
            }
            return s;
        }

        /// <summary>
        /// 每帧更新时调用
        /// </summary>
        protected override void OnUpdate()
        {
            base.OnUpdate();

            // base.OnUpdate still runs while paused, but the clock, head tips and badges all stop
            // when timeScale is 0.
            if (Time.timeScale == 0)
            {
                return;
            }

            if (isClock)
            {
                tempTime += Time.deltaTime;
                // Once at least one second has built up, the accumulator is reset to 0 rather than
                // reduced by 1. For frame deltas 0.4, 0.4 and 0.3 it reaches 1.1, curTime goes up
                // by one, and the extra 0.1 is dropped.
                if (tempTime >= 1)
                {
                    tempTime = 0f;
                    curTime++;
                    pvpFloatTime.text = ConvertTimeFormatCustom(curTime);
                }
            }

            UpdateHeadTips();
            this.UpDateUseableTag();
        }

        /// <summary>
        /// Sets the counter that OnUpdate increments once per second. isClock is never cleared
        /// here, so the clock keeps running once it has started.
        /// </summary>
        public void StartClock(int valTime)
        {
            curTime = valTime;
            isClock = true;
        }

        protected override void OnPreShow()
        {
            // The first five top-right buttons are switched on before each show, and the grid is
            // repositioned after each one.
            RefreshTopRightToolButton();
            
            base.OnPreShow();
        }

        /// <summary>
        /// 释放时调用
        /// </summary>
        protected override void OnShutdown()
        {
            // Unsubscribes the handler that OnInitialized added, then releases the head-tip
            // manager.
            ChatWindow.ReviewChatMessageHander -= UpdataReviewChatMessage;
            ShutdownHeadTips();
            base.OnShutdown();
        }

        private void OnOpenPvpWindow(UIEventDispatcher sender)
        {
            // The elapsed clock value is handed to PvpWindow only when its curType is not 0.
            // Either way, the floating PvP widget is hidden and PvpWindow is shown.
            if (PvpWindow.curType != 0)
                PvpWindow.pvpTime = UIManager.Window<SafeHUDWindow>().curTime;

            UIManager.Window<SafeHUDWindow>().pvpFloatWindow.SetActive(false);
            UIManager.Show<PvpWindow>();
        }

        /// <summary>
        /// Calls SetActive only when the state actually changes.
        /// </summary>
        private void ChangeTagActive(UISprite sp, bool bol)
        {
            if (sp.gameObject.activeSelf != bol)
                sp.gameObject.SetActive(bol);
        }
        
        private void InitTopRightElement()
        {
            if (topRightElement == null)
                return;
            
            if (topRightElement.mGrid != null)
            {
                // Passing true includes inactive buttons, so buttons that start hidden are still
                // collected. The list order follows the child order and gives the indices AddBtn
                // uses.
                var btns = topRightElement.mGrid.GetComponentsInChildren<UIButton>(true);
                topRightElement.buttonList.AddRange(btns);
            }
        }

        private void RefreshTopRightToolButton()
        {
            // Indices 0 to 4 are activated in turn; AddBtn skips any index that buttonList does
            // not reach.
            this.AddBtn(0);
            this.AddBtn(1);
            this.AddBtn(2);
            this.AddBtn(3);
            this.AddBtn(4);
        }

        /// <summary>
        /// Runs every unpaused frame. recruitTag follows tagServantRcruitFree and activeTag follows
        /// tagActivity, while battleSelectTag and shopTag are always forced hidden. Each one is
        /// touched only when its state differs.
        /// </summary>
        public void UpDateUseableTag()
        {
            if (topRightElement == null)
                return;

            if (topRightElement.recruitTag != null)
            {
                if (topRightElement.recruitTag.activeSelf != DataProvider.UsableDataMgr.tagServantRcruitFree)
                {
                    topRightElement.recruitTag.SetActive(DataProvider.UsableDataMgr.tagServantRcruitFree);
                }
            }

            if (topRightElement.activeTag != null)
            {
                if (DataProvider.UsableDataMgr.tagActivity)
                {
                    if (!topRightElement.activeTag.activeSelf)
                        topRightElement.activeTag.SetActive(true);
                }
                else
                {
                    if (topRightElement.activeTag.activeSelf)
                        topRightElement.activeTag.SetActive(false);
                }
            }

            if (topRightElement.battleSelectTag != null)
            {
                if (topRightElement.battleSelectTag.activeSelf)
                    topRightElement.battleSelectTag.SetActive(false);
            }

            if (topRightElement.shopTag != null)
            {
                if (topRightElement.shopTag.activeSelf)
                    topRightElement.shopTag.SetActive(false);
            }
        }

        /// <summary>
        /// The bounds check works as follows: with three buttons collected, index 4 changes
        /// nothing, but the grid is still repositioned.
        /// </summary>
        public void AddBtn(byte index)
        {
            if (topRightElement == null)
                return;

            if (topRightElement.buttonList.Count > index)
                topRightElement.buttonList[index].gameObject.SetActive(true);

            topRightElement.mGrid.Reposition();
        }

        public void SetNpcHeadTexture(string path)
        {
            if (topRightElement == null)
                return;

            if (topRightElement.mNpcHead == null)
            {
                return;
            }

            // A repeat of the last requested path returns at once, so the same texture is not
            // requested twice.
            if (topRightElement.lastHeadPath == path)
            {
                return; //避免重复打开
            }
            
            // The path is stored before loading starts, so a second call with the same path while
            // the load is pending also returns early. A null or empty path hides the head image.
            topRightElement.lastHeadPath = path;
            if (string.IsNullOrEmpty(path))
            {
                if (topRightElement.mNpcHead.gameObject.activeSelf)
                {
                    topRightElement.mNpcHead.gameObject.SetActive(false);
                }
            }
            else
            {
                // The texture is requested under HEAD_PATH plus the given path, and then BeginLoad
                // is called. The callback switches the top-right slot from the points panel to the
                // NPC head.
                RequestLoad(TopRightElement.HEAD_PATH + path, 1, (AssetEventArgs args) =>
                {
                    if (topRightElement.mPointsParent.activeSelf)
                        topRightElement.mPointsParent.SetActive(false);

                    if (!topRightElement.mNpcHead.gameObject.activeSelf)
                        topRightElement.mNpcHead.gameObject.SetActive(true);
            
                    // The cast with as yields null when the loaded source is not a Texture.
                    topRightElement.mNpcHead.mainTexture = args.source as Texture;
                });
                BeginLoad();
            }
        }

        /// <summary>
        /// This is the reverse of the head display: it hides the NPC head, shows the points panel,
        /// and fills in its label and sprite name.
        /// </summary>
        public void SetTaskSceneName(string str, string spName)
        {
            if (topRightElement.mNpcHead.gameObject.activeSelf)
                topRightElement.mNpcHead.gameObject.SetActive(false);
            if (!topRightElement.mPointsParent.activeSelf)
                topRightElement.mPointsParent.SetActive(true);
            topRightElement.mPointName.text = str;
            topRightElement.mPointIcon.spriteName = spName;
        }

        private void OnFindWayButtonClick(UIEventDispatcher sender)
        {
            // The path-finding target comes from the local player and the currently active
            // servant.
            LocalPlayer player = DataProvider.SceneObjProvider.GetRealLocalPlayer();
            LocalServant actived = DataProvider.SceneObjProvider.GetActivedServant();
            List<TaskStateInfo> taskStates = player.GetAllObtainedTaskByType((sbyte)TaskTypes.TASK_TYPE_MAIN);

            // If the first main-task query returns any entries, path-finding uses the task_id_ of
            // the first entry.
            if (taskStates.Count > 0)//任务中
            {
                player.OnTaskFindWay(actived, taskStates[0].task_id_);
            }
            else//非任务中
            {
                // Otherwise the second query is used: its first entry's data.id_ becomes the
                // target, and nothing happens when that list is empty.
                List<TaskDataHelper> tasks = player.GetAllObtainTaskByType((sbyte)TaskTypes.TASK_TYPE_MAIN);
                if (tasks.Count <= 0) return;

                TaskDataHelper task = tasks[0] as TaskDataHelper;
                if (task != null)
                    player.OnTaskFindWay(actived, task.data.id_);
            }
        }


        private void OnPointsButtonClick(UIEventDispatcher sender)
        {
            UIManager.Show<BattleSelectWindow>();
        }
        /// <summary>
        /// The activity remark type is passed as a boxed int inside the event's argument array.
        /// </summary>
        private void OnActivityButtonClick(UIEventDispatcher sender)
        {
            UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.OPEN_REMARK, new object[] { (int)RemarkType.REMARK_TYPE_ACTIVITY });
        }
        private void OnRecruitButtonClick(UIEventDispatcher sender)
        {
            LocalPlayer player = DataProvider.SceneObjProvider.GetRealLocalPlayer();
            // When recruiting is enabled, the handler only raises FLUSH_RECRUIT; other listeners
            // handle the rest.
            if (player.IsGameFunctionEnable(GameFunctionTypes.RECRUIT_FUNC))
            {
                UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.FLUSH_RECRUIT);
            }
            else
            {
                // When recruiting is disabled, a tip is shown only if a limit config exists for
                // the function; otherwise the click does nothing.
                FuncLimitData funcData = FuncLimitCfgHelper.Instance.Get((int)GameFunctionTypes.RECRUIT_FUNC);

                if (funcData != null)
                {
                    // The localization key ends with the config's open_type_, e.g. open_type_ 1
                    // looks up "Level_Limit_Text1". The limit value text is then formatted into
                    // that string's {0}.
                    string str = Localization.Get("Level_Limit_Text" + funcData.open_type_.ToString());
                    var limitLevel = FuncLimitCfgHelper.Instance.GetVauleText(GameFunctionTypes.RECRUIT_FUNC);

                    FlyTipsWindow.PushFlyTips(string.Format(str, limitLevel));
                }
            }
        }

        private void OnShopButtonClick(UIEventDispatcher sender)
        {
            // The shop type is narrowed to sbyte before being passed, together with 0, to
            // ShopWindow.
            UIManager.Show<ShopWindow>((sbyte)(int)NewShopType.FEAT_EXCHANGE, 0);
        }

        private void OnHeroMissionButtonClick(UIEventDispatcher sender)
        {
            UIManager.Show<HeroMissionSelectWindow>();
        }

        private void OnChatButtonClick(UIEventDispatcher sender)
        {
            UIManager.Show<ChatWindow>();
        }

        /// <summary>
        /// The text is rebuilt from scratch on every event, walking the list from last to first.
        /// For entries [A, B, C] it produces "C\nB\nA", with no newline after the final entry.
        /// </summary>
        private void UpdataReviewChatMessage(List<ChatInfo> reviewchatlist)
        {
            chatReviewMessage = string.Empty;
            for (int i = reviewchatlist.Count - 1; i >= 0; i--)
            {
                // Each sender name is wrapped in the label's colour markup, which the [-] tag
                // closes before the message text.
                chatReviewMessage += "[00cc33]" + reviewchatlist[i].sender_name_ + "：[-]" + reviewchatlist[i].msg_content_;
                if (i != 0)
                {
                    chatReviewMessage += "\n";
                }
            }
            // The message string is updated even when no label is assigned.
            if (chatReviewLabel != null)
            {
                chatReviewLabel.text = chatReviewMessage;
            }
        }

        /// <summary>
        /// This widget is hidden in OnOpenPvpWindow, which reaches it through the window instance
        /// that UIManager returns.
        /// </summary>
        [SerializeField]
        public GameObject pvpFloatWindow = null;

        [SerializeField]
        private UILabel pvpFloatTime = null;


        /// <summary>
        /// The seconds counter shown by the PvP clock; it is public because OnOpenPvpWindow reads
        /// it.
        /// </summary>
        public int curTime = 0;
        private bool isClock = false;

        /// <summary>
        /// Holds the fraction of a second built up between clock ticks.
        /// </summary>
        private float tempTime = 0f;
        #endregion

        #region 聊天消息回顾
        
        [SerializeField]
        private UILabel chatReviewLabel = null;
        /// <summary>
        /// Holds the last text built by UpdataReviewChatMessage.
        /// </summary>
        public string chatReviewMessage = string.Empty;
        
        #endregion

        #region 右上角按钮
        
        /// <summary>
        /// 右上角内部按钮的跳转功能
        /// </summary>
        [Serializable]
        public sealed class TopRightElement
        {
            /// <summary>
            /// HEAD_PATH is the folder prefix that SetNpcHeadTexture puts in front of each head
            /// path.
            /// </summary>
            [HideInInspector]
            public static string HEAD_PATH = "Textures/UI/Head/";
            
            public UIGrid mGrid = null;

            public GameObject mPointsParent = null;
            public UILabel mPointName = null;
            public UISprite mPointIcon = null;

            public UITexture mNpcHead = null;
            public GameObject battleSelectTag = null;
            public GameObject activeTag = null;
            public GameObject recruitTag = null;
            public GameObject shopTag = null;
            
            /// <summary>
            /// buttonList is filled at runtime by InitTopRightElement, not set in the inspector.
            /// </summary>
            [HideInInspector]
            public List<UIButton> buttonList = new List<UIButton>();
            /// <summary>
            /// lastHeadPath records the most recent path passed to SetNpcHeadTexture and is used
            /// for its repeat check.
            /// </summary>
            [HideInInspector]
            public string lastHeadPath = string.Empty;
        }
        #endregion
    }
}
