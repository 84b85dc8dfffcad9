/*
 * Shows the local player's servants in a paged list, with a second tab for covenant entries, and
 * forwards a picked servant to whichever window opened it. OnRefresh reads the caller context from
 * a four-element request array, and a tab change then runs FilterData. FilterData rebuilds
 * servantItemList or servantCovenantList and refreshes the list view padded to whole rows. The
 * list view calls FillData back for each slot, which fills ServantTemplate items that received
 * this window in ListViewInit. isResetShow is shared by OnRefresh, OnUpdate,
 * OnRequestShowByRollback and FilterData, and decides whether the list jumps back to its start or
 * keeps its scroll position.
 */
using System;
using System.Collections.Generic;
using CoreSystem.Basis;
using UserInterface.Events;
using UserInterface.Controls;
using UserInterface.Basis;
using UnityEngine;
using UserInterface.Data;
using GameObj;
using Configs = GameObj.Configs;


namespace UserInterface.Windows
{
    [AddComponentMenu("SylaNo/UIWindows/ServantPackWindow")]
    public class ServantPackWindow : UIWindow
    {
        /// <summary>
        /// Pairs a servant class id with the player's covenant count for it, as read from the
        /// covenant map in FilterData.
        /// </summary>
        private struct ServantCovenant
        {
            public short servantID;
            public int covenantNum;
        }
        /// <summary>
        /// Called by SelectedServant with the clicked servant's guid when no fight-config context
        /// is set; cleared in OnShutdown.
        /// </summary>
        public Param1Handler<long> ClickServantEvent;

        [SerializeField]
        private UIListView servantListView = null;

        [SerializeField]
        private GameObject funBtnRoot = null;

        [SerializeField]
        private UILabel page = null;
		    
		/// <summary>
		/// Filled once in OnInitialized; the parents of these colliders are hidden or shown
		/// together in OnRefresh.
		/// </summary>
		private List<BoxCollider> funBtns = new List<BoxCollider>();

		/// <summary>
		/// Backs tab 0 and is indexed directly by FillData and SelectedServant; FilterData clears
		/// and rebuilds it.
		/// </summary>
		private List<ServantItemData> servantItemList = new List<ServantItemData>();

        /// <summary>
        /// Backs every tab other than 0; FilterData rebuilds it in display order.
        /// </summary>
        private List<ServantCovenant> servantCovenantList = new List< ServantCovenant >();

		private UITabControl tabControl = null;

		/// <summary>
		/// True makes the next FilterData refresh start at index 0. False keeps
		/// servantListView.BeginIndex once, after which FilterData or OnRefresh sets it back to
		/// true.
		/// </summary>
		private bool isResetShow = true;

        /// <summary>
        /// Row count after padding, used as the denominator of the page label.
        /// </summary>
        private int pageNum = 0;

		/// <summary>
		/// -1 means no fight-config context. Request types 0 and 1 set it, and OnPostHide resets
		/// it. While both values are set, SelectedServant raises CHANGSERVANT and OnUpdate skips
		/// reloading.
		/// </summary>
		private int fightConfigIndex = -1;
		private int fightConfigType = -1;
		
		/// <summary>
		/// Build type and slot position taken from the request and passed unchanged into the
		/// hegemony and recruit events.
		/// </summary>
		private sbyte buildType = 0;
		private sbyte heroPos = 0;

		private MESSAGE_TYPE messageType = MESSAGE_TYPE.NONE;
		private EXE_TYPE exeType = EXE_TYPE.NORMAL;

        /// <summary>
        /// Hash of the window name, passed to GuideManager on show and hide.
        /// </summary>
        private int GuideWindowID = "ServantPackWindow".GetHashCode();

        /// <summary>
        /// Together with lastPos and lastType, records the servant, slot position and build type of
        /// the last hegemony defend or xiaochang pick.
        /// </summary>
        [HideInInspector]
		public long lastGuid = 0;
		[HideInInspector]
		public sbyte lastPos = 0;
		[HideInInspector]
		public sbyte lastType = 0;
		[HideInInspector]
		public sbyte lastIndex = 0;
		
		#region Extern Method
        /// <summary>
        /// Pads the count to whole rows exactly as FilterData does. For example, 7 items with 3
        /// rows gives (7/3+1)*3 = 9. Each entry whose class_id_ matches is scrolled to by
        /// refreshing from its index, so with several matches the last one is returned. The result
        /// is null when none match.
        /// </summary>
        public GameObject GetGuideObj(short classID)
        {
            int length_size = 0;
            if (servantItemList.Count % servantListView.rows != 0)
            {
                length_size = (servantItemList.Count / servantListView.rows + 1) * servantListView.rows;
            }
            else
            {
                length_size = servantItemList.Count;
                if (length_size == 0)
                {
                    length_size = servantListView.rows;
                }
            }
            GameObject obj = null;
            for (int i = 0; i < servantItemList.Count; ++i )
            {
                if ( servantItemList[i].class_id_ == classID)
                {
                    servantListView.Refresh( i , length_size);
                    obj = servantListView.GetItem(i);
                }
            }
            return obj;
        }

		/// <summary>
		/// Acts only while UITabControl.current.value is true, then refilters for the selected tab.
		/// </summary>
		public void OnTabChanged() 
		{
			if (UITabControl.current.value)
                UpdateFunPart(tabControl.selectIndex);
		}
		#endregion Extern Method

		#region Intern Method
		/// <summary>
		/// The true argument also collects colliders on inactive children. The four list-view
		/// callbacks must be attached before any refresh, because FilterData relies on FillData to
		/// populate the slots.
		/// </summary>
		protected override bool OnInitialized()
		{
			if (funBtnRoot != null)
			{
				tabControl = funBtnRoot.GetComponent<UITabControl>();
				
				BoxCollider[] all = funBtnRoot.GetComponentsInChildren<BoxCollider>(true);
				funBtns.AddRange(all);
			}
            servantListView.dataBinder += FillData;
            servantListView.scrollEvent += ChangeScroll;
            servantListView.initItemEvent += ListViewInit;
		    servantListView.selectItemEvent += servantListView_selectItemEvent;
			return base.OnInitialized();
		}

        /// <summary>
        /// Slots past the end of the active tab's list are padding. Tapping one opens
        /// AtlasHandBookWindow with 0, and real entries are ignored here.
        /// </summary>
        void servantListView_selectItemEvent(GameObject obj, int index)
        {
            if (tabControl.selectIndex == 0)
            {
                if (index >= servantItemList.Count)
                {
                    UIManager.Show<AtlasHandBookWindow>( 0);
                }
            }
            else if (tabControl.selectIndex == 1)
            {
                if (index >= servantCovenantList.Count)
                {
                    UIManager.Show<AtlasHandBookWindow>(0);
                }
            }
        }

		protected override void OnPreShow()
		{
           base.OnPreShow();
		}

        /// <summary>
        /// Tells the guide system the window is up and clears the servant-pack flag before the base
        /// show logic runs.
        /// </summary>
        protected override void OnPostShow()
        {
            GuideManager.Instance.OnWindowShow(GuideWindowID);
            UseableDataManager.Instance.SetServantPackFlag(false);
            base.OnPostShow();
        }

		/// <summary>
		/// requestDataArray is read as [type, param1, param2, exeType], each unboxed as int. The
		/// double cast to sbyte is needed because a boxed int must be unboxed as int before it can
		/// be narrowed. Types 0 and 1 set the fight-config pair, 2 and 4 set buildType and heroPos,
		/// and 3 and 5 set only heroPos.
		/// </summary>
		protected override void OnRefresh()
		{
			int type          = (int) requestDataArray[0];
			int param1        = (int) requestDataArray[1];
			int param2        = (int) requestDataArray[2];

			if ( type == 1 )
			{
				fightConfigIndex  = (int) requestDataArray[1];
				fightConfigType   = (int) requestDataArray[2];
			}
			else if (type == 2 )
			{
				buildType  = (sbyte) (int) requestDataArray[1];
				heroPos    = (sbyte) (int) requestDataArray[2];
			}
			else if (type == 0)
			{
				fightConfigIndex  = (int) requestDataArray[1];
				fightConfigType   = (int) requestDataArray[2];
			}
			else if (type == 3)
			{
				heroPos    = (sbyte) (int) requestDataArray[1];
			}
			else if ( type == 4 )
			{
				buildType  = (sbyte) (int) requestDataArray[1];
				heroPos    = (sbyte) (int) requestDataArray[2];
			}
			else if ( type == 5 )
			{
				heroPos    = (sbyte) (int) requestDataArray[1];
			}

			// The raw type becomes the message type, so request type numbers must match
			// MESSAGE_TYPE values.
			messageType   = (MESSAGE_TYPE) type;
			exeType       = (EXE_TYPE) (int) requestDataArray[3];

            if ( this.isResetShow )
            {

				// The function buttons and the atlas button are hidden only when both params are
				// set. A rollback request passes -1 for both, so it shows them.
				if (param1!=-1 && param2!=-1)
				{
					for (int i = 0; i < funBtns.Count; i ++)
                        funBtns[i].transform.parent.gameObject.SetActive(false);
                    altasBtn.SetActive(false);
				}
				else
				{
					for (int i = 0; i < funBtns.Count; i ++)
						funBtns[i].transform.parent.gameObject.SetActive(true);
                    altasBtn.SetActive(true);
				}

				// Assigning -1 first means the default index is always set from a different value,
				// even when the default tab was already selected.
				tabControl.selectIndex = -1;

				tabControl.selectIndex = tabControl.defaultSelect;
			}
			else
			{
                // Non-reset path: FilterData sees isResetShow as false and keeps the current
                // scroll start. The flag is then restored.
                FilterData(tabControl.selectIndex);
                isResetShow = true;
			}	

            base.OnRefresh();
		}

        /// <summary>
        /// Makes the following OnRefresh keep the current tab and scroll. The returned request has
        /// no context, and -1 for both params and exeType.
        /// </summary>
        protected override object OnRequestShowByRollback()
        {
            isResetShow = false;
			return new object[] {MESSAGE_TYPE.NONE, -1,-1,-1};
        }

        /// <summary>
        /// Polls the player's ServantDataDirty flag every update and reloads the current tab in
        /// place, but only outside fight-config mode.
        /// </summary>
        protected override void OnUpdate()
        {
            if (DataProvider.LocalPlayerDataMgr!=null && DataProvider.LocalPlayerDataMgr.ServantDataDirty)
            {
				if (fightConfigIndex==-1 || fightConfigType==-1)
				{
					isResetShow = false;
                	UpdateFunPart(tabControl.selectIndex);
				} 
            }
            base.OnUpdate();
        }
		/// <summary>
		/// Clears the fight-config context so the next show does not inherit it.
		/// </summary>
		protected override void OnPostHide()
		{
            GuideManager.Instance.OnWindowHide(GuideWindowID);
            fightConfigType  = -1;
			fightConfigIndex = -1;
			base.OnPostHide();
		}

		protected override void OnShutdown()
		{
            ClickServantEvent = null;
		}

		/// <summary>
		/// For "Servant", conditionValue becomes a short. Values below 5 are used as a slot index.
		/// Other values are treated as a class id and found through GetGuideObj, which also scrolls
		/// the list. Anything not found falls through to the base search.
		/// </summary>
		protected override Transform DoSearch(string conditionType, object conditionValue)
        {
            short index = Convert.ToInt16(conditionValue);
            if (conditionType == "Servant")
            {
                GameObject obj = null;
                if (index < 5)
                {
                    obj = this.servantListView.GetItem( index , true ); 
                }
                else
                {
                    obj = GetGuideObj(index);
                }
                if (obj != null)
                {
                    return obj.transform;
                }
            }
			return base.DoSearch(conditionType, conditionValue);
		}

		void UpdateFunPart(int index)
		{
			FilterData(index);
		}
		/// <summary>
		/// Ignored on the covenant tab, and acts only for the FIGHT_CONFIG_WINDOW and NONE
		/// contexts. Padding slots return early. With a fight config set, CHANGSERVANT carries the
		/// guid, index and type. Otherwise ClickServantEvent fires for a real servant whose guid is
		/// not -1.
		/// </summary>
		void SelectedServant(UIEventDispatcher send, GameObject gameobj)
		{
			if ( tabControl.selectIndex == 1 )
			{
				return;
			}

			if ( gameobj != null)
			{
                if (messageType == MESSAGE_TYPE.FIGHT_CONFIG_WINDOW || messageType == MESSAGE_TYPE.NONE)
				{
					ServantTemplate st = gameobj.GetComponent<ServantTemplate>();
                    if (st.index > this.servantItemList.Count - 1)
                        return;
                    if (st != null)
                    {
                        if (fightConfigIndex!=-1 && fightConfigType!=-1)
                        {
                            // 军团布阵更换武将
                            UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.CHANGSERVANT, st.ServantGuid, fightConfigIndex, fightConfigType);
                        }
                        else if (this.ClickServantEvent != null && st.ServantGuid != -1)
                        {
                            ClickServantEvent(st.ServantGuid);
                        }
                    }
				}
			}

		}
		
		/// <summary>
		/// Walks every hegemony building and its defend slots. It returns {building key, slot key}
		/// for the first slot holding this guid, or null when the servant defends nowhere.
		/// </summary>
		private sbyte[] IsServantInBuildingDefend(long guid)
		{
            Map<sbyte, HegemonyBuildData> buildDatas = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetHegemonyComponent().hegemony_data.builds_;
			
            buildDatas.Begin();
            while (buildDatas.Next())
            {
                var vauleData = buildDatas.Value;
                vauleData.defend_servants_.Begin();
                while (vauleData.defend_servants_.Next())
                {
                    if (vauleData.defend_servants_.Value.guid_ == guid)
                    {
                        sbyte[] dex_array = new sbyte[] { buildDatas.Key, vauleData.defend_servants_.Key };
                        return dex_array;
                    }
                }
            }
			return null;
		}
		
		private sbyte[] IsServantInBuildingRes(long guid)
		{
			Map<sbyte, HegemonyBuildData> buildDatas = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetHegemonyComponent().hegemony_data.builds_;
			
			buildDatas.Begin();
			while( buildDatas.Next() )
			{
			}
			
			return null;
		}
		
		
		/// <summary>
		/// Chooses the event by messageType and ignores the covenant tab. The recruit-soul branch
		/// looks up the servant's class id in the bag and refuses a class already in
		/// seek_hero_column_, showing a fly tip instead of raising RECRUIT_SOUL_SET_POS.
		/// </summary>
		void SelectHegemonyDefendHero(UIEventDispatcher send, GameObject gameobj)
		{
			
			if ( tabControl.selectIndex == 1 )
			{
				return;
			}
			
			if ( gameobj != null && messageType == MESSAGE_TYPE.HEGEMONEY_DEFEND_WINDOW )
			{
				ServantTemplate st = gameobj.GetComponent<ServantTemplate>();
				if (st != null)
				{
					lastGuid = st.ServantGuid;
					lastPos  = heroPos;
					lastType = buildType;
					
					sbyte[] dex_array = IsServantInBuildingDefend(st.ServantGuid);
					
					// The first and last branches raise the same add event with -1 source indexes,
					// so a servant found in no defend slot is always added. Only a servant already
					// defending raises a switch from its current building and slot.
					if ((int)exeType == (int)(EXE_TYPE.EXE)  && dex_array == null )
					{
						UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.HEGEMONY_DEFEND_HERO_ADD, (sbyte)-1, (sbyte)-1, buildType, heroPos, st.ServantGuid);
					}
					else if ( dex_array != null && dex_array.Length == 2 )
					{
						// ZBuildIndex
						sbyte src_index  = dex_array[0];
						
						// ZServantIndex
						sbyte src_gui_id = dex_array[1];

					    UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.HEGEMONY_SWICH_SERVANT, src_index, src_gui_id, st.ServantGuid, buildType, heroPos);
					}
					else
					{
						UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.HEGEMONY_DEFEND_HERO_ADD, (sbyte)-1, (sbyte)-1, buildType, heroPos, st.ServantGuid);
					}
					
				}
			}
			else if ( gameobj != null && messageType == MESSAGE_TYPE.HEGEMONEY_SHUAIYING_WINDOW )
			{
				ServantTemplate st = gameobj.GetComponent<ServantTemplate>();
				if (st != null)
				{
					UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.HEGEMONY_SHUAIYING_HERO_ADD, heroPos, st.ServantGuid);
				}
			}
            else if (gameobj != null && messageType == MESSAGE_TYPE.HEGEMONEY_XIAOCHANG_WINDOW)
            {
				ServantTemplate st = gameobj.GetComponent<ServantTemplate>();
				
				sbyte[] dex_array = IsServantInBuildingRes(st.ServantGuid);
				
				if (st != null)
				{
					lastGuid = st.ServantGuid;
					lastPos  = heroPos;
					lastType = buildType;
					
					if ( (int)exeType == (int)(EXE_TYPE.EXE)  && dex_array == null )
					{
						UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.HEGEMONY_SERVANT_RES, (sbyte)-1, (sbyte)-1, buildType, heroPos, st.ServantGuid);
					}
					else if ( dex_array != null && dex_array.Length == 2 )
					{
						// ZBuildIndex
						sbyte src_index  = dex_array[0];
						
						// ZServantIndex
						sbyte src_gui_id = dex_array[1];
						
						UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.HEGEMONY_SWITCH_RES_SERVANT, src_index, src_gui_id, st.ServantGuid,  buildType, heroPos);
					}
					else
					{
						UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.HEGEMONY_SERVANT_RES, (sbyte)-1, (sbyte)-1, buildType, heroPos, st.ServantGuid);
					}
					
				}
			}
            else if (gameobj != null && messageType == MESSAGE_TYPE.RECRUIT_SOUL_WINDOW)
            {
                ServantTemplate st = gameobj.GetComponent<ServantTemplate>();
                var sbag = DataProvider.SceneObjProvider.GetRealLocalPlayer().FullPlayerData.servant_bag_data_;
                // Stays 0 if the guid is not in the bag; if the guid appears more than once, the
                // last match wins.
                short classID = 0;
                for (int i = 0; i < sbag.items_.Count; ++i)
                {
                    if (sbag.items_[i].guid_ == st.ServantGuid)
                    {
                        classID = sbag.items_[i].class_id_;
                    }
                }
                sbag.seek_hero_column_.Begin();
                while (sbag.seek_hero_column_.Next())
                {
                    if (classID == sbag.seek_hero_column_.Value)
                    {
                        FlyTipsWindow.PushFlyTips("副将重复放置，请选择其他副将");
                        return;
                    }
                }
                UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.RECRUIT_SOUL_SET_POS, heroPos, st.ServantGuid);
            }
		}

		/// <summary>
		/// Tab 0 copies every servant. Otherwise, covenant entries that have a config are split by
		/// whether their count reaches expend_covenant_. Entries that reach it and are not yet
		/// owned go to servantCovenantList; the rest, whether short of the cost or already owned,
		/// go to showList. Entries without a config are dropped. Both lists are sorted by quality,
		/// highest first, and showList is appended, so recruitable unowned servants lead.
		/// </summary>
		void FilterData(int type)
		{
			int size = 0;

			servantItemList.Clear();
			servantCovenantList.Clear();
            if (type == 0)
            {
                // Get all.
                List<ServantItemData> all = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetAllServant();
                for (int i = 0; i < all.Count; ++i)
                {
                    servantItemList.Add(all[i]);
                }
                size = servantItemList.Count;
            }
            else
            {
                Map<Int16, int> covenant = DataProvider.LocalFullPlayerData.servant_bag_data_.covenant_;
                List<ServantCovenant> haveList = new List<ServantCovenant>();
                List<ServantCovenant> showList = new List<ServantCovenant>();
                covenant.Begin();
                while ( covenant.Next() )
                {
                    ServantCovenant scTemp = new ServantCovenant();
                    scTemp.servantID = covenant.Key;
                    scTemp.covenantNum = covenant.Value;
                    ServantAttrCfg cfg = GameObj.Configs.ServantCfgHelper.Instance.GetAttrCfg(scTemp.servantID);
                    if (cfg != null )
                    {
                        if (scTemp.covenantNum < cfg.expend_covenant_ )
                        {
                            showList.Add(scTemp);
                        }
                        else
                        {
                            haveList.Add(scTemp);
                        }
                    }
                }
                List<ServantItemData> items = DataProvider.LocalFullPlayerData.servant_bag_data_.items_;
                for (int i = 0; i < haveList.Count; ++i)
                {
                    bool getTo = false;
                    for (int j = 0; j < items.Count; ++j)
                    {
                        if (haveList[i].servantID == items[j].class_id_)
                        {
                            getTo = true;
                            break;
                        }
                    }
                    if (getTo)
                    {
                        showList.Add(haveList[i]);
                    }
                    else
                    {
                        servantCovenantList.Add(haveList[i]);
                    }
                }
                showList.Sort(delegate(ServantCovenant a, ServantCovenant b)
                {
                    ServantAttrCfg aCfg = Configs.ServantCfgHelper.Instance.GetAttrCfg(a.servantID);
                    ServantAttrCfg bCfg = Configs.ServantCfgHelper.Instance.GetAttrCfg(b.servantID);
                    if (aCfg.quality_ < bCfg.quality_)
                    {
                        return 1;
                    }
                    else if (aCfg.quality_ > bCfg.quality_)
                    {
                        return -1;
                    }
                    return 0;
                });
                servantCovenantList.Sort(delegate(ServantCovenant a, ServantCovenant b)
                {
                    ServantAttrCfg aCfg = Configs.ServantCfgHelper.Instance.GetAttrCfg(a.servantID);
                    ServantAttrCfg bCfg = Configs.ServantCfgHelper.Instance.GetAttrCfg(b.servantID);
                    if (aCfg.quality_ < bCfg.quality_)
                    {
                        return 1;
                    }
                    else if (aCfg.quality_ > bCfg.quality_)
                    {
                        return -1;
                    }
                    return 0;
                });
                servantCovenantList.AddRange(showList);
                size = servantCovenantList.Count;
            }
			// Rounds up to whole rows, with at least one row. For example, with 4 rows, size 10
			// gives 12 and pageNum 3, and size 0 gives 4 and pageNum 1.
			int length_size = 0;
			if (size % servantListView.rows != 0)
			{
				length_size = (size / servantListView.rows + 1)*servantListView.rows;
			}
			else
			{
				length_size = size;
				if (length_size == 0)
				{
					length_size = servantListView.rows;
				}
			}
            pageNum = length_size / servantListView.rows;
			if (this.isResetShow)
            {
                servantListView.Refresh(0, length_size);
            }
            else
            {
                servantListView.Refresh(servantListView.BeginIndex, length_size);
                isResetShow = true;
            }
		}
        /// <summary>
        /// Called by the list view for every slot, including padding. Slots past the end get an
        /// empty placeholder, either null or (0, 0), which ServantTemplate shows as an empty slot.
        /// </summary>
        bool FillData(UIListView listview, GameObject obj, int index)
        {
            ServantTemplate st = obj.GetComponent<ServantTemplate>();
            if (tabControl.selectIndex == 0)
            {
                if (index < servantItemList.Count)
                {
                    st.SetServantInfo(servantItemList[index], index);
                }
                else
                {
                    st.SetServantInfo((ServantItemData)null, index);
                }
            }
            else
            {
                if (index < servantCovenantList.Count)
                {
                    st.SetServantInfo(servantCovenantList[index].servantID, servantCovenantList[index].covenantNum, index);
                }
                else
                {
                    st.SetServantInfo((short)0, 0, index);
                }
            }
            return true;
        }
        /// <summary>
        /// per is the scroll fraction and the result is the current page. With Count 12 and
        /// dragUnit 4: per 0 gives 1, per 0.5 gives round(1)+1 = 2, and per 1 gives 3.
        /// </summary>
        void ChangeScroll(float per)
        {
            int length_size = Mathf.RoundToInt(per * ((float)servantListView.Count / (float)servantListView.dragUnit - 1)) + 1;
            page.text = length_size.ToString() + "/" + pageNum.ToString();
        }
        /// <summary>
        /// Each template needs this window to queue its icon loads, so this must run before
        /// FillData fills it.
        /// </summary>
        void ListViewInit(GameObject obj)
        {
            ServantTemplate st = obj.GetComponent<ServantTemplate>();
            if (st != null)
            {
                st.SetWindow(this);
            }
        }
        /// <summary>
        /// Opens the handbook window with 0, the same call used for padding-slot taps.
        /// </summary>
        void OnClickAtlasBtn(UIEventDispatcher send, GameObject gameobj)
        {
            UIManager.Show<AtlasHandBookWindow>(0);
        }

        /// <summary>
        /// Hidden and shown together with the function buttons in OnRefresh.
        /// </summary>
        [SerializeField]
        private GameObject altasBtn = null;
        #endregion
	}
}
