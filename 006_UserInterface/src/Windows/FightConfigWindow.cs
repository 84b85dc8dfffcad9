/*
 * Runs the servant formation window, with one row of fight slots and one row of assist slots.
 * Fight templates are collected under fightServantRoot in OnInitialized, and assist templates are
 * registered through OnPresenceItemLoaded. Clicking an occupied slot opens the servant popup.
 * Clicking an empty slot within the player's level limit raises SelectFormationServantEvent.
 * Dragging a servant off asks for confirmation and then raises a CHANGSERVANT event. RefreshData
 * redraws all slots and the assist stat totals; it runs on refresh, on every update while servant
 * data is dirty, and once after a rollback show.
 */
using System.Collections.Generic;
using UnityEngine;
using CoreSystem.Basis;
using UserInterface.Controls;
using UserInterface.Basis;
using GameObj;
using GameObj.Assistant;
using GameData;
using UserInterface.Data;
using UserInterface.Events;
using GameObj.Configs;

namespace UserInterface.Windows
{
    [AddComponentMenu("SylaNo/UIWindows/FightConfigWindow")]
    public class FightConfigWindow : UIWindow
    {
        /// <summary>
        /// Parent whose FightServantTemplate children, including inactive ones, become the fight
        /// slots in child order.
        /// </summary>
        [SerializeField]
        private GameObject fightServantRoot = null;

        private List<FightServantTemplate> fightServantList = new List<FightServantTemplate>();
        /// <summary>
        /// Assist slot templates, indexed by their position in the loaded items array.
        /// </summary>
        private List<PrepareServantTemplate> prepareServantList = new List<PrepareServantTemplate>();

        /// <summary>
        /// Set by the click handlers and passed on to the popup or to SelectFormationServantEvent.
        /// </summary>
        private int m_OpenServantFlag = -1;
        private int m_LastSelectIndex = -1;
        private ServantItemData m_ServantItemData = null;
        /// <summary>
        /// Holds the dragged slot between the drag and the OK press of the confirmation box.
        /// </summary>
        private int m_UnloadIndex = -1;

        /// <summary>
        /// Set when the window is requested by rollback, and consumed by OnPostShow to force one
        /// RefreshData.
        /// </summary>
        private bool rollbackFlag = false;

        /// <summary>
        /// Called with (slot index, slot kind), where the kind is 0 for a fight slot or 1 for an
        /// assist slot.
        /// </summary>
        public CoreSystem.Basis.Param2Handler<int, int> SelectFormationServantEvent = null;

        /// <summary>
        /// Registers each loaded GameObject that carries a PrepareServantTemplate as an assist slot
        /// and wires its click, drag and skill events. Null entries and objects without the
        /// component are skipped.
        /// </summary>
        private void OnPresenceItemLoaded(Object[] items)
        {
            if (items == null)
            {
                return;
            }

            for (int i = 0; i < items.Length; i++)
            {
                GameObject object_ = (object)items[i] as GameObject;
                if (object_ == null)
                {
                    continue;
                }
                PrepareServantTemplate template = object_.GetComponent<PrepareServantTemplate>();
                if (template == null)
                {
                    continue;
                }
                // The slot index is the position in items, so a skipped entry leaves its index
                // unused.
                template.SetIndex(i);
                template.onClickEvent += OnClickPrepareServant;
                template.onDragEndEvent += OnUnloadPrepareServant;
                template.onClickSkillEvent += OnClickSkill;
                prepareServantList.Add(template);
            }
        }

        /// <summary>
        /// Opens the popup when the clicked fight slot holds a servant; otherwise it may ask
        /// listeners to choose one.
        /// </summary>
        private void OnClickFightServant(int index)
        {
            FullPlayerInfo playdata = DataProvider.LocalFullPlayerData;
            m_OpenServantFlag = 0; // 战斗伙伴
            m_LastSelectIndex = index; // 记录上次选中ID
            if (playdata.servant_bag_data_.fight_servant_guid_.ContainsKey((sbyte)index))
            {
                m_ServantItemData = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetServantData(playdata.servant_bag_data_.fight_servant_guid_[(sbyte)index].guid_);
                OpenServantPopupWindow();
            }
            else
            {
                // Example: if the player's level allows 3 fight servants, slots 0 to 2 can request
                // a servant and a click on slot 3 does nothing.
                sbyte fightNum = ServantCfgHelper.Instance.GetServantRuneLimit(playdata.level_).fight_out_count_;
                if (index < fightNum && SelectFormationServantEvent != null)
                {
                    SelectFormationServantEvent(m_LastSelectIndex, m_OpenServantFlag);
                }
            }
        }

        /// <summary>
        /// Only an occupied slot prompts for confirmation; dragging an empty slot is ignored.
        /// </summary>
        private void OnUnloadFightServant(int index)
        {
            FullPlayerInfo playdata = DataProvider.LocalFullPlayerData;

            // 拖拽伙伴卸下 弹出提醒框.
            if (playdata.servant_bag_data_.fight_servant_guid_.ContainsKey((sbyte)index))
            {
                MsgBoxInfo msgBoxInfo = new MsgBoxInfo();
                msgBoxInfo.message = "MsgBox_Message_Unload_Servant";
                msgBoxInfo.type = MsgBoxInfo.ButtonType.OkCancel;
                // Each drag-unload replaces the pending handler on the static OnOkEvent.
                MsgBoxWindow.OnOkEvent -= OnConfirmUnloadFight;
                MsgBoxWindow.OnOkEvent -= OnConfirmUnloadPrepare;
                // Removing both confirm handlers before adding one leaves exactly one subscribed,
                // tied to the latest dragged slot.
                m_UnloadIndex = index;
                MsgBoxWindow.OnOkEvent += OnConfirmUnloadFight;
                MsgBoxWindow.Show("HOkCanel", "Warning", msgBoxInfo);
            }
        }

        private void OnClickPrepareServant(int index)
        {
            FullPlayerInfo playdata = DataProvider.LocalFullPlayerData;
            m_OpenServantFlag = 1; // 辅助伙伴
            m_LastSelectIndex = index; // 记录上次选中ID
            if (playdata.servant_bag_data_.assist_servant_guid_.ContainsKey((sbyte)index))
            {
                m_ServantItemData = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetServantData(playdata.servant_bag_data_.assist_servant_guid_[(sbyte)index].guid_);
                OpenServantPopupWindow();
            }
            else
            {
                sbyte assistNum = ServantCfgHelper.Instance.GetServantRuneLimit(playdata.level_).assist_out_count_;
                if (index < assistNum && SelectFormationServantEvent != null)
                {
                    SelectFormationServantEvent(m_LastSelectIndex, m_OpenServantFlag);
                }
            }
        }

        private void OnUnloadPrepareServant(int index)
        {
            FullPlayerInfo playdata = DataProvider.LocalFullPlayerData;

            // 拖拽辅助伙伴卸下 弹出提醒框.
            if (playdata.servant_bag_data_.assist_servant_guid_.ContainsKey((sbyte)index))
            {
                MsgBoxInfo msgBoxInfo = new MsgBoxInfo();
                msgBoxInfo.message = "MsgBox_Message_Unload_Servant";
                msgBoxInfo.type = MsgBoxInfo.ButtonType.OkCancel;
                MsgBoxWindow.OnOkEvent -= OnConfirmUnloadFight;
                MsgBoxWindow.OnOkEvent -= OnConfirmUnloadPrepare;
                m_UnloadIndex = index;
                MsgBoxWindow.OnOkEvent += OnConfirmUnloadPrepare;
                MsgBoxWindow.Show("HOkCanel", "Warning", msgBoxInfo);
            }
        }

        /// <summary>
        /// The handler unsubscribes itself first, so one OK press performs one unload. The slot is
        /// re-checked because the formation may have changed while the box was open.
        /// </summary>
        private void OnConfirmUnloadFight(MsgBoxObject itemObject, object itemData)
        {
            MsgBoxWindow.OnOkEvent -= OnConfirmUnloadFight;
            FullPlayerInfo playdata = DataProvider.LocalFullPlayerData;
            if (!playdata.servant_bag_data_.fight_servant_guid_.ContainsKey((sbyte)m_UnloadIndex))
            {
                return;
            }
            m_ServantItemData = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetServantData(playdata.servant_bag_data_.fight_servant_guid_[(sbyte)m_UnloadIndex].guid_);
            if (m_ServantItemData != null)
            {
                // The event carries the servant's guid, -1 and 0; the same arguments are raised
                // for fight and assist unloads.
                UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.CHANGSERVANT, m_ServantItemData.guid_, -1, 0);
            }
        }

        private void OnConfirmUnloadPrepare(MsgBoxObject itemObject, object itemData)
        {
            MsgBoxWindow.OnOkEvent -= OnConfirmUnloadPrepare;
            FullPlayerInfo playdata = DataProvider.LocalFullPlayerData;
            if (!playdata.servant_bag_data_.assist_servant_guid_.ContainsKey((sbyte)m_UnloadIndex))
            {
                return;
            }
            m_ServantItemData = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetServantData(playdata.servant_bag_data_.assist_servant_guid_[(sbyte)m_UnloadIndex].guid_);
            if (m_ServantItemData != null)
            {
                Events.UiEventsDispatcher.Instance.RaiseEvent(Events.UiEventTypes.CHANGSERVANT, m_ServantItemData.guid_, -1, 0);
            }
        }

        /// <summary>
        /// Shows the skill popup for the servant in the given assist slot; clicks on empty slots
        /// are ignored.
        /// </summary>
        private void OnClickSkill(int index, int skillID)
        {
            FullPlayerInfo playdata = DataProvider.LocalFullPlayerData;
            if (playdata.servant_bag_data_.assist_servant_guid_.ContainsKey((sbyte)index))
            {
                ServantItemData ServantItemData = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetServantData(playdata.servant_bag_data_.assist_servant_guid_[(sbyte)index].guid_);
                UIManager.Show<SkillPopUpWindow>(ServantItemData.guid_, skillID);
            }
        }

        /// <summary>
        /// Reads the shared fields set by the most recent click, so it must run after they are
        /// assigned.
        /// </summary>
        private void OpenServantPopupWindow()
        {
            UIManager.Show<ServantPopupWindow>(m_ServantItemData, m_OpenServantFlag, m_LastSelectIndex);
        }

        private void OnClickTabelButton(UIEventDispatcher send)
        {
        }
        /// <summary>
        /// 刷新数据
        /// </summary>
        private void RefreshData()
        {
            // Redraws every slot from the local player's formation and recomputes the assist
            // totals and fight point shown through data binders.
            FullPlayerInfo playdata = DataProvider.LocalFullPlayerData;

            // 刷新出战伙伴数据
            ServantRuneCfgData servantLimitData = ServantCfgHelper.Instance.GetServantRuneLimit(playdata.level_);
            sbyte fightNum = servantLimitData.fight_out_count_;
            sbyte assistNum = servantLimitData.assist_out_count_;
            // A slot below the level limit shows its servant, or an empty state if unassigned. A
            // slot at or above the limit shows its lock mask. An assigned guid that resolves to no
            // servant data leaves the slot unchanged.
            for (int i = 0; i < fightServantList.Count; ++i)
            {
                sbyte index = (sbyte)i;
                if (i < fightNum)
                {
                    if (playdata.servant_bag_data_.fight_servant_guid_.ContainsKey(index))
                    {
                        long guid = playdata.servant_bag_data_.fight_servant_guid_[index].guid_;
                        ServantItemData servantdata = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetServantData(guid);
                        if (servantdata != null)
                        {
                            fightServantList[i].FillData(servantdata);
                        }
                    }
                    else
                    {
                        fightServantList[i].FillData(null);
                    }
                }
                else
                {
                    fightServantList[i].SetMask(i);
                }
            }

            // 刷新辅助伙伴数据
            int TotalAssistAtk = 0;
            int TotalAssistDef = 0;
            int TotalAssistHp = 0;
            LocalPlayer ElapsedPlayer = DataProvider.SceneObjProvider.GetRealLocalPlayer();
            // Fills TotalAssistAttrs from the whole servant bag. The per-servant calculations
            // below and the fight point take it as input.
            CalcFunctionHelper.Instance.CalcTotalAssistData(playdata.servant_bag_data_.items_, ElapsedPlayer.TotalAssistAttrs);
            for (int i = 0; i < prepareServantList.Count; ++i)
            {
                sbyte index = (sbyte)i;
                if (i < assistNum)
                {
                    if (playdata.servant_bag_data_.assist_servant_guid_.ContainsKey(index))
                    {
                        long guid = playdata.servant_bag_data_.assist_servant_guid_[index].guid_;
                        ServantItemData servantdata = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetServantData(guid);
                        if (servantdata != null)
                        {
                            prepareServantList[i].FillData(servantdata);
                            // GetAttrCalcResult reads the result of the latest
                            // GetServantFightPoint call, so each read must follow the call for
                            // that servant.
                            CalcFunctionHelper.Instance.GetServantFightPoint(servantdata, ElapsedPlayer.TotalAssistAttrs);
                            TotalAssistAtk += (int)CalcFunctionHelper.Instance.GetAttrCalcResult(AttrTypes.Atk);
                            TotalAssistDef += (int)CalcFunctionHelper.Instance.GetAttrCalcResult(AttrTypes.Def);
                            TotalAssistHp += (int)CalcFunctionHelper.Instance.GetAttrCalcResult(AttrTypes.Hp);
                        }
                    }
                    else
                    {
                        prepareServantList[i].FillData(null);
                    }
                }
                else
                {
                    prepareServantList[i].SetMask(i);
                }
            }

            // 获取辅助伙伴占位功能数值表
            ServantMiscData MiscData = GameObj.Configs.ServantCfgHelper.Instance.servant_misc_cfg_;

            // The summed stats are scaled and truncated. Example: an Atk sum of 120 + 80 = 200
            // with assist_attr_rate_ 0.3 gives 60.
            TotalAssistAtk = (int)(TotalAssistAtk * MiscData.assist_attr_rate_);
            TotalAssistDef = (int)(TotalAssistDef * MiscData.assist_attr_rate_);
            TotalAssistHp = (int)(TotalAssistHp * MiscData.assist_attr_rate_);

            m_AttchAtk = TotalAssistAtk.ToString();
            m_AttchDef = TotalAssistDef.ToString();
            m_AttchHp = TotalAssistHp.ToString();
            m_FightPoint = CalcFunctionHelper.Instance.GetPlayerFightPoint(playdata, ElapsedPlayer.TotalAssistAttrs).ToString();

            BeginLoad();

            // 通知绑定数据刷新
            RefreshDataBinders(UIDataRefreshRate.WindowRefresh);
        }
        /// <summary>
        /// Display strings read by the data binders; they stay "0" until the first RefreshData.
        /// </summary>
        [SerializeField]
        [HideInInspector]
        protected string m_AttchAtk = "0";
        [SerializeField]
        [HideInInspector]
        protected string m_AttchDef = "0";
        [SerializeField]
        [HideInInspector]
        protected string m_AttchHp = "0";
        [SerializeField]
        [HideInInspector]
        protected string m_FightPoint = "0";

        protected override bool OnInitialized()
        {
            if (fightServantRoot != null)
            {
                // Passing true includes inactive children, so locked slots are collected as well.
                FightServantTemplate[] controls = fightServantRoot.GetComponentsInChildren<FightServantTemplate>(true);
                fightServantList.AddRange(controls);
                for (int i = 0; i < fightServantList.Count; ++i)
                {
                    fightServantList[i].SetWindow(this);
                    fightServantList[i].SetIndex(i);
                    fightServantList[i].onClickEvent += OnClickFightServant;
                    fightServantList[i].onDragEndEvent += OnUnloadFightServant;
                }
            }

            return base.OnInitialized();
        }

        protected override void OnPreShow()
        {
            base.OnPreShow();
        }

        int GuideWindowID = "FightConfigWindow".GetHashCode();
        protected override void OnPostShow()
        {
            // Only a show caused by rollback refreshes here; a normal show relies on OnRefresh.
            if (rollbackFlag)
            {
                RefreshData();
                rollbackFlag = false;
            }

            // 用于新手引导.
            GuideManager.Instance.OnWindowShow(GuideWindowID);

            base.OnPostShow();
        }

        protected override void OnPostHide()
        {
            // 用于新手引导
            GuideManager.Instance.OnWindowHide(GuideWindowID);

            base.OnPostHide();
        }

        protected override void OnUpdate()
        {
            // Redraws on each update for as long as the servant dirty flag is set.
            if (DataProvider.LocalPlayerDataMgr != null && DataProvider.LocalPlayerDataMgr.ServantDataDirty)
            {
                RefreshData();
            }

            base.OnUpdate();
        }

        protected override void OnRefresh()
        {
            RefreshData();
            base.OnRefresh();
        }

        protected override object OnRequestShowByRollback()
        {
            // Returns no request data; it only marks the next OnPostShow to refresh.
            rollbackFlag = true;
            return null;
        }

        protected override void OnShutdown()
        {
            // Clears the external listener and removes both handlers from the static OnOkEvent, so
            // the static event no longer references this window.
            SelectFormationServantEvent = null;
            MsgBoxWindow.OnOkEvent -= OnConfirmUnloadFight;
            MsgBoxWindow.OnOkEvent -= OnConfirmUnloadPrepare;
        }

        /// <summary>
        /// Resolves "Fight" or "Assist" plus a slot index to a transform; for an assist slot it
        /// returns the servant icon. Any other type, or an index past the list end, falls back to
        /// the base search. The index is expected to be non-negative.
        /// </summary>
        protected override Transform DoSearch(string conditionType, object conditionValue)
        {
            short index = System.Convert.ToInt16(conditionValue);
            GameObject go = null;
            if (conditionType == "Fight")
            {
                if (index < fightServantList.Count)
                {
                    go = fightServantList[index].gameObject;
                }
            }
            else if (conditionType == "Assist")
            {
                if (index < prepareServantList.Count)
                {
                    go = prepareServantList[index].servantIcon.gameObject;
                }
            }
            if (go != null)
            {
                return go.transform;
            }
            return base.DoSearch(conditionType, conditionValue);
        }
    }
}
