/*
 * Runs a toolbar made of two button grids that fold and unfold through play-tweens on a switch
 * button. Each refresh shows only the buttons whose bit is set in two masks passed as request
 * data. Each update sets marker tags from flags on DataProvider.UsableDataMgr. Tags on grid
 * buttons are forced off while their grid is hidden, and the main tag shows only while the bar is
 * folded and any tracked flag is set. On preparation it also fills a debug scene popup from the
 * scene config table and raises OnSceneSelect when a different scene is picked.
 */
using UnityEngine;
using CoreSystem.Asset;
using GameObj;
using GameObj.Configs;
using CoreSystem.Basis;
using UnityEngine.SceneManagement;
using GameData;
using System.Collections.Generic;
using UserInterface.Basis;
using UserInterface.Controls;
using UserInterface.Data;
using UserInterface.Events;

namespace UserInterface.Windows
{
    [AddComponentMenu("SylaNo/UIWindows/ToolBarWindow")]

    public class ToolBarWindow : UIWindow
    {
        #region window event
        /// <summary>
        /// Raised with the newly picked scene name, such as "level_1001", but never for the first
        /// selection the popup reports.
        /// </summary>
        public event Param1Handler<string> OnSceneSelect;
        #endregion
         
        /// <summary>
        /// When false, InitComponent collapses both grids at initialization; when true they stay as
        /// laid out in the scene.
        /// </summary>
        [SerializeField]
        private bool m_StartSwitchOn=true;
        [SerializeField]
        private UIGrid m_HorizontalGrid = null;
        [SerializeField]
        private UIGrid m_VerticalGrid = null;
        [SerializeField]
        private Transform m_SwitchButton = null;
        /// <summary>
        /// Turned into a scene number by SceneIDPolicy.GetSceneNo to choose the popup's default
        /// entry; read only once, during OnPrepared.
        /// </summary>
        [SerializeField]
        [HideInInspector]
        public int currentSceneID = -1;

        [SerializeField]
        private Transform debuggerToolsRoot = null;//调试工具根节点
        [SerializeField]
        private UIPopupList levelPopupList = null;//场景列表

        /// <summary>
        /// Starts empty and is set only by OnSceneSelection, which uses the empty value to tell the
        /// first selection apart from later ones.
        /// </summary>
        private string selectName = string.Empty;//选择的场景名

        [SerializeField]private GameObject mainTag = null;
        [SerializeField]private GameObject talentPackTag = null;
        [SerializeField]private GameObject bagPackTag = null;
        [SerializeField]private GameObject servantPackTag = null;
        [SerializeField]private GameObject equipmentPackTag = null;
        [SerializeField]private GameObject taskTag = null;
        [SerializeField]private GameObject fightTag = null;
        [SerializeField]private GameObject jianghuTag = null;
        [SerializeField]private GameObject competitiveTag = null;
        [SerializeField]private GameObject pvpTag = null;
        #region window req fun override
        /// <summary>
        /// The debug popup is filled before base preparation runs, so currentSceneID must already
        /// hold its value by this point.
        /// </summary>
        protected override bool OnPrepared()
        {
            InitializeDebuggerTools();
            return base.OnPrepared();
        }

        protected override bool OnInitialized()
        {
            InitComponent();
            return base.OnInitialized();
        }
        /// <summary>
        /// Every button is hidden first, so without request data the bar refreshes with both grids
        /// empty.
        /// </summary>
        protected override void OnRefresh()
        {
            DisableAllButton();
            if (requestDataArray != null)
            {
                // Element 0 is handed to EnableHButton and element 1 to EnableVButton; both must
                // be boxed ints or the casts throw.
                var vMask = (int)requestDataArray[0];
                var hMask = (int)requestDataArray[1];

                EnableHButton(vMask);
                EnableVButton(hMask);
            }

            base.OnRefresh();
        }

        /// <summary>
        /// Runs every tag check on each update; each check writes only its own tag, so their order
        /// does not matter.
        /// </summary>
        protected override void OnUpdate()
        {
            CycleDetectionTalentPackTag();
            CycleDetectionBagPackTag();
            CycleDetectionEquipmentPackTag();
            CycleDetectionServantPackTag();
            CycleDetectionTaskTag();
            CycleDetectionFightConfigTag();
            CycleDetectionMainTag();
            CycleDetectionJianghuTag();
            CyclecompetitiveTag();
            CyclePVPTag();

            base.OnUpdate();
        }
        #endregion

        #region window logic fun

        public bool IsOpen
            {
            // Reads as open only when both grids are active, so a half-collapsed bar counts as
            // closed.
            get { return m_HorizontalGrid.gameObject.activeSelf && m_VerticalGrid.gameObject.activeSelf; }
            set
            {
                // Setting the value to its current state does nothing, which keeps the switch
                // tweens from running twice.
                if (m_SwitchButton == null) return;

                if (value == IsOpen) return;

                // Plays every play-tween on the switch button forward; the same tweens are played
                // in InitComponent to collapse the bar.
                UIPlayTween[] comps = m_SwitchButton.GetComponents<UIPlayTween>();
                for (int i = 0; i < comps.Length; ++i)
                {
                    comps[i].Play(true);
                }
                // Only unfolding notifies the guide manager; folding raises nothing.
                if (value)//工具菜单打开
                {
                    GuideManager.Instance.OnToolBarUnfold();
                }
            }
        }
        /// <summary>
        /// 控制它下面哪几个按钮启用
        /// </summary>
        public void EnableHButton(int mask)
        {
            Transform root = m_HorizontalGrid.transform;
            UIGridAutoTween tween = root.GetComponent<UIGridAutoTween>();

            // Buttons are indexed after the tween's origin child is skipped, so the origin never
            // takes a bit of the mask.
            List<Transform> child = new List<Transform>();
            int count = root.childCount;
            for (int i = 0; i < count; ++i)
            {
                Transform trans = root.GetChild(i);

                if (tween != null && tween.origin.transform == trans) continue;

                child.Add(trans);
            }

            // For mask 5 (binary 101), buttons 0 and 2 are shown and button 1 is hidden; buttons
            // past the mask's highest set bit are hidden.
            for (int i = 0; i < child.Count; ++i)
            {
                // Each button at index i is tested against bit 1 << i of the mask.
                if ((mask & (1 << i)) == 0)
                {
                    child[i].gameObject.SetActive(false);
                }
                else
                {
                    child[i].gameObject.SetActive(true);
                }
            }
            // A zero mask hides every button and leaves the grid layout as it was.
            if (mask != 0)
            {
                m_HorizontalGrid.repositionNow = true;
            }
        }

        /// <summary>
        /// 控制它下面哪几个按钮启用
        /// </summary>
        public void EnableVButton(int mask)
        {
             // Works like EnableHButton, but on the vertical grid.
             Transform root = m_VerticalGrid.transform;
             UIGridAutoTween tween = root.GetComponent<UIGridAutoTween>();

             List<Transform> child = new List<Transform>();
             int count = root.childCount;
             for (int i = 0; i < count; ++i)
             {
                 Transform trans = root.GetChild(i);

                 if (tween != null && tween.origin.transform == trans) continue;

                 child.Add(trans);
             }

             for (int i = 0; i < child.Count; ++i)
             {
                 // Same 1 << i test as EnableHButton: a button at index i shows when its bit is
                 // set in mask.
                 if ((mask & (1 << i)) == 0)
                 {
                     child[i].gameObject.SetActive(false);
                 }
                 else
                 {
                     child[i].gameObject.SetActive(true);
                 }
             }
             if (mask != 0)
             {
                 m_VerticalGrid.repositionNow = true;
             }
         }

        /// <summary>
        /// 禁用所有按钮
        /// </summary>
        public void DisableAllButton()
        {
            // The tween origin is skipped here as well, so it keeps whatever active state it had.
            UIGridAutoTween tween = m_HorizontalGrid.GetComponent<UIGridAutoTween>();
            Transform root = m_HorizontalGrid.transform;
            int count = root.childCount;
            for (int i = 0; i < count; ++i)
            {
                Transform trans = root.GetChild(i);

                if (tween != null && tween.origin.transform == trans) continue;
                trans.gameObject.SetActive(false);
            }

            root = m_VerticalGrid.transform;
            tween = m_VerticalGrid.GetComponent<UIGridAutoTween>();
            count = root.childCount;
            for (int i = 0; i < count; ++i)
            {
                Transform trans = root.GetChild(i);

                if (tween != null && tween.origin.transform == trans) continue;
                 trans.gameObject.SetActive(false);
            }
        }

        protected void InitComponent()
        {
            // With the switch starting on, the grids keep their authored state and none of the
            // tweens are touched.
            if (m_StartSwitchOn) return;

            // Plays the switch tweens, resets every grid tweener, including those on inactive
            // children, to its start, and then hides both grids, so IsOpen reads false afterwards.
            UIPlayTween[] comps = m_SwitchButton.GetComponents<UIPlayTween>();
            for (int i = 0; i < comps.Length; ++i)
            {
                comps[i].Play(true);
            }

            UITweener[] tweens = null;
            tweens = m_HorizontalGrid.GetComponentsInChildren<UITweener>(true);
            for (int i = 0; i < tweens.Length; ++i)
            {
                tweens[i].ResetToBeginning();
            }

            tweens = m_VerticalGrid.GetComponentsInChildren<UITweener>(true);
            for (int i = 0; i < tweens.Length; ++i)
            {
                tweens[i].ResetToBeginning();
            }

            m_HorizontalGrid.gameObject.SetActive(false);
            m_VerticalGrid.gameObject.SetActive(false);

        }
        private void OnTalentPackClick(UIEventDispatcher sender)
        {
            UIManager.Show<TalentWindow>(new TalentWindowLevelUpData(1));
        }

        private void OnBackPackClick(UIEventDispatcher sender)
        {
            UIManager.Show<BackPackWindow>(false);
        }

        private void OnServantClick(UIEventDispatcher sender)
        {
            UIManager.Show<ServantPackWindow>(MESSAGE_TYPE.NONE, -1, -1, EXE_TYPE.NORMAL);
        }

        private void OnStorePackClick(UIEventDispatcher sender)
        {
            UIManager.Show<StorePackWindow>();
        }

        private void OnTaskClick(UIEventDispatcher sender)
        {
            UIManager.Show<TaskWindow>(0);
        }

        private void OnSystemClick(UIEventDispatcher sender)
        {
            UIManager.Show<SettingConfigWindow>();
        }

        private void OnFightConfigClick(UIEventDispatcher sender)
        {
            UIManager.Show<FightConfigWindow>();
        }
        
        private void OnPvpClick(UIEventDispatcher sender)
        {
            FlyTipsWindow.PushFlyTips("暂未开放，敬请期待");
            
            AssetManager.LoadObjectWrapper("", 0, null, (AssetEventArgs args) =>
            {
                var id = args.handleId;
                Debug.Log(id.ToString());
            });
        }

        private void OnSocialClick(UIEventDispatcher sender)
        {
            // When the hegemony function is enabled, the click only raises the update event and
            // opens nothing here.
            var localPlayerObj = DataProvider.SceneObjProvider.GetRealLocalPlayer();
            if (localPlayerObj.IsGameFunctionEnable(GameFunctionTypes.HEGEMONY))
            {
                UiEventsDispatcher.Instance.RaiseEvent(Events.UiEventTypes.HEGEMONY_UPDATE_DATA);
            }
            else
            {
                // With no config entry for the function, the click gives no feedback at all.
                FuncLimitData cfgData = FuncLimitCfgHelper.Instance.Get((int)GameFunctionTypes.HEGEMONY);
                if (cfgData != null)
                {
                    // The localized key is built from the config's open type; for open type 1 it
                    // is "Level_Limit_Text1", and its format slot receives the helper's value
                    // text.
                    string levelLimitStr = Localization.Get("Level_Limit_Text" + cfgData.open_type_);
                    string formatStr = FuncLimitCfgHelper.Instance.GetVauleText(GameFunctionTypes.HEGEMONY);
                    FlyTipsWindow.PushFlyTips(string.Format(levelLimitStr, formatStr));
                }
            }
        }

        private void OnJianghuClick(UIEventDispatcher sender)
        {
            UIManager.Show<JianghuWindow>();
        }
        #endregion

        #region Debugger

        /// <summary>
        /// 初始化调试工具：收集场景列表并默认选中当前场景
        /// </summary>
        private void InitializeDebuggerTools()
        {
            // Config keys become names like "level_1001" by casting each key to ushort, in the
            // order the table's Begin/Next walk returns them.
            List<string> sceneList = new List<string>();
            var map = SceneCfgHelper.Instance.Datas;
            map.Begin();
            while (map.Next())
            {
                sceneList.Add("level_" + ((ushort)map.Key).ToString());
            }
                
            string defaultSceneName = string.Empty;

            // If the current scene has no config entry, the default stays empty and InitSceneList
            // falls back to the list's first name.
            var sceneNo = SceneIDPolicy.GetSceneNo(currentSceneID);
            var sceneCfgData = SceneCfgHelper.Instance.Get(sceneNo);
            if (sceneCfgData != null)
            {
                defaultSceneName = "level_" + ((ushort)sceneNo).ToString();
            }

            //Init Data
            InitSceneList(sceneList.ToArray(), defaultSceneName);
            // Toggling here flips the authored state once, so tools placed active in the scene
            // start hidden.
            ToggleDebuggerDisplay();
            }

        /// <summary>
        /// 从调试器获取可选择的场景加载
        /// </summary>
        /// <param name="sceneList">场景名的字符串数组，包含"level_"</param>
        /// <param name="selectName">默认选中的场景名，为空时选中第一个</param>
        private void InitSceneList(string[] sceneList, string selectName)
        {
            // A missing popup or an empty scene list skips everything, including handler
            // registration, so OnSceneSelect can never fire.
            if (levelPopupList == null ||
                sceneList == null || sceneList.Length == 0) return;

            levelPopupList.items.Clear();
            levelPopupList.items.AddRange(sceneList);
            // The handler is added on each call, so calling this again would register
            // OnSceneSelection a second time.
            EventDelegate.Add(levelPopupList.onChange, OnSceneSelection);

            // This parameter hides the selectName field, so assigning it leaves the field empty.
            if (selectName == string.Empty)
                selectName = sceneList[0];

            levelPopupList.value = selectName;
        }


        /// <summary>
        /// 场景选择
        /// </summary>
        private void OnSceneSelection()
        {
            // Empty values and a repeat of the current name are ignored.
            string level = levelPopupList.value;
            if (level != null && level != string.Empty &&
                level != selectName)
            {
                // With the field still empty, the first selection is only recorded; later picks of
                // a different name raise OnSceneSelect before being stored.
                if (selectName != string.Empty)
                {
                    if (OnSceneSelect != null)
                    {
                        OnSceneSelect(level);
                    }
                }

                this.selectName = level;
            }
        }

        /// <summary>
        /// 调试器开关
        /// </summary>
        private void ToggleDebuggerDisplay()
        {
            GameObject tools = debuggerToolsRoot.gameObject;
            if (tools != null)
            {
                //调试器非本地模式无法使用
                if (!((LocalPlayerCfgData)LocalPlayerCfgHelper.Instance).localMode)
                {
                    tools.SetActive(false);
                    return;
                }

                tools.SetActive(!tools.activeSelf);
            }
        }

        //主菜单检测
        private void CycleDetectionMainTag()
        {
            

            // Passes no parent, so the main tag is never hidden by a grid being inactive.
            if (mainTag == null) return;
            // An open bar already shows the individual tags on its buttons, so the main tag is
            // cleared then.
            if (this.IsOpen)
            {
                ChangeTagActive(null,mainTag,false);
            }else{
                // The fourteen flags are the union of those the talent, bag, equipment, servant,
                // task and fight checks read; the tagEmail flag behind the jianghu tag is not
                // included.
                if (DataProvider.UsableDataMgr.tagTalentTactical ||
                     DataProvider.UsableDataMgr.tagTalentSkill ||
                     DataProvider.UsableDataMgr.tagBagPackMaterial ||
                     DataProvider.UsableDataMgr.tagBagPcakItem ||
                     DataProvider.UsableDataMgr.tagEquipmentPackCLoth ||
                     DataProvider.UsableDataMgr.tagEquipmentPackWrist ||
                     DataProvider.UsableDataMgr.tagEquipmentPackHelmet ||
                     DataProvider.UsableDataMgr.tagEquipmentPackAccessory ||
                     DataProvider.UsableDataMgr.tagEquipmentPackWeapons ||
                     DataProvider.UsableDataMgr.tagServantPackCovenant ||
                     DataProvider.UsableDataMgr.tagServantPackServant ||
                     DataProvider.UsableDataMgr.tagTaskAchievenment ||
                     DataProvider.UsableDataMgr.tagTaskDaily ||
                     DataProvider.UsableDataMgr.tagFightConfig)
                {
                    ChangeTagActive(null,mainTag,true);
                }else
                {
                    ChangeTagActive(null,mainTag,false);
                }
            }
        }

        //检测天赋背包标记
        private void CycleDetectionTalentPackTag()
        {
            // The talent, bag, servant, equipment and task tags sit on the horizontal grid and go
            // off while it is hidden.
            if (talentPackTag == null) return;
            if (DataProvider.UsableDataMgr.tagTalentTactical ||
                DataProvider.UsableDataMgr.tagTalentSkill) 
            {
                ChangeTagActive(m_HorizontalGrid.gameObject,talentPackTag,true);
            }else
            {
                ChangeTagActive(m_HorizontalGrid.gameObject,talentPackTag,false);
            }
        }
        //检测物品背包标记
         private void CycleDetectionBagPackTag()
        {
            if (bagPackTag == null) return;
            if (DataProvider.UsableDataMgr.tagBagPackMaterial ||
                DataProvider.UsableDataMgr.tagBagPcakItem) 
            {
                ChangeTagActive(m_HorizontalGrid.gameObject,bagPackTag,true);
            }else
            {
                ChangeTagActive(m_HorizontalGrid.gameObject,bagPackTag,false);
            }
        }

        //检测仆从背包标记
        private void CycleDetectionServantPackTag()
        {
            if (servantPackTag == null) return;
            if (DataProvider.UsableDataMgr.tagServantPackCovenant ||
                DataProvider.UsableDataMgr.tagServantPackServant) 
            {
                ChangeTagActive(m_HorizontalGrid.gameObject,servantPackTag,true);
            }else
            {
                ChangeTagActive(m_HorizontalGrid.gameObject,servantPackTag,false);
            }
        }
        //检测装备背包标记
        private void CycleDetectionEquipmentPackTag()
        {
            if (equipmentPackTag == null) return;
            if (DataProvider.UsableDataMgr.tagEquipmentPackCLoth ||
                DataProvider.UsableDataMgr.tagEquipmentPackWrist ||
                DataProvider.UsableDataMgr.tagEquipmentPackHelmet ||
                DataProvider.UsableDataMgr.tagEquipmentPackAccessory ||
                DataProvider.UsableDataMgr.tagEquipmentPackWeapons) 
            {
                ChangeTagActive(m_HorizontalGrid.gameObject,equipmentPackTag,true);
            }else
            {
                ChangeTagActive(m_HorizontalGrid.gameObject,equipmentPackTag,false);
            }
        }
        //检测任务标记
        private void CycleDetectionTaskTag()
        {
            if (taskTag == null) return;
            if (DataProvider.UsableDataMgr.tagTaskAchievenment ||
                DataProvider.UsableDataMgr.tagTaskDaily) 
            {
                ChangeTagActive(m_HorizontalGrid.gameObject,taskTag,true);
            }else
            {
                ChangeTagActive(m_HorizontalGrid.gameObject,taskTag,false);
            }
        }

        //检测战斗配置标记
        private void CycleDetectionFightConfigTag()
        {
            // The fight and jianghu tags are gated by the vertical grid instead.
            if (fightTag == null) return;
            if (DataProvider.UsableDataMgr.tagFightConfig) 
            {
                ChangeTagActive(m_VerticalGrid.gameObject,fightTag,true);
            }else
            {
                ChangeTagActive(m_VerticalGrid.gameObject,fightTag,false);
            }
        }
        //检测江湖标记
        private void CycleDetectionJianghuTag()
        {
            // This tag follows the tagEmail flag.
            if (DataProvider.UsableDataMgr.tagEmail) 
            {
                ChangeTagActive(m_VerticalGrid.gameObject,jianghuTag,true);
            }else
            {
                ChangeTagActive(m_VerticalGrid.gameObject,jianghuTag,false);
            }
        }

        //竞技标记检测
        private void CyclecompetitiveTag()
        {
            // No flag drives this tag; each update only keeps it hidden.
            if (competitiveTag.activeSelf)
            {
                competitiveTag.SetActive(false);
            }
        }

          //PVP标记检测
        private void CyclePVPTag()
        {
            // Like the competitive tag, this one is only kept hidden.
            if (pvpTag.activeSelf)
            {
                pvpTag.SetActive(false);
            }
        }
        
       /// <summary>
       /// An inactive parent forces the tag off whatever the requested state is; otherwise the tag
       /// takes the requested state. SetActive is called only when the state actually changes,
       /// which avoids redundant calls on every update.
       /// </summary>
       protected void ChangeTagActive(GameObject parentGo,GameObject tag,bool bol)
       {
            //当父容器不激活的时候不能启用
            if(parentGo != null && !parentGo.activeSelf) 
               { 
                   if(tag.activeSelf) 
                   {
                        tag.SetActive(false);
                   }
                   return;
               }
                    if(bol)
                    {
                        if(!tag.activeSelf)
                            {
                                tag.SetActive(true);
                            }
                    }else{
                        if(tag.activeSelf)
                            {
                                tag.SetActive(false);
                            }
                    }
       }
        #endregion
    }
}
