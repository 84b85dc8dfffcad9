/*
 * Shows a window for levelling up one talent by using up other talents the player owns. The window
 * is opened with the talent to level up as request data. Each refresh redraws the talent's name,
 * level and current and next buff text, the chosen cost talents with their silver cost and success
 * rate, the player's silver, and a paged list of talents that can be used up. Clicking a list
 * entry adds it to or removes it from mCostTalentsData, and the window then refreshes. The
 * level-up button raises LEVEL_UP_TALENT and clears the selection. Hiding the window drops both
 * the talent and the selection.
 */
namespace UserInterface.Windows
{
	using UnityEngine;
	using System;
	using System.Collections.Generic;
	using UserInterface.Basis;
	using UserInterface.Controls;
	using GameObj;
	using GameData;
	using CoreSystem.Basis;
	using UserInterface.Events;
	using UserInterface.Data;
    using GameObj.Configs;
    using PackageComponent = GameObj.Components.BagComponent;

    [AddComponentMenu("SylaNo/UIWindows/TalentLevelUpWindow")]
	public class TalentLevelUpWindow : UIWindow
	{
		#region UIitem
		
		[UnityEngine.SerializeField]
        private UILabel mNameLabel = null;
	    [UnityEngine.SerializeField]
        private UISprite mQualitySprite = null;
        [UnityEngine.SerializeField]
        private UILabel mLevelLabel = null;
        [UnityEngine.SerializeField]
        private UILabel mCurDesc = null;
        [UnityEngine.SerializeField]
        private UILabel mNextDesc = null;

        /// <summary>
        /// The grid cell that shows the talent being levelled up. It is set by InitTalentIconCell
        /// and used on every refresh.
        /// </summary>
        UIGridItem mGridItem = null;

		[UnityEngine.SerializeField]
		private UITable mCostTable = null;
		[UnityEngine.SerializeField]
		private UILabel mRateLabel = null;
		[UnityEngine.SerializeField]
        private UILabel mCostSliver = null;
		/// <summary>
		/// The cost slots. Their count caps how many talents can be chosen in
		/// OnListViewItemClickEventHandle.
		/// </summary>
		List<UIGridItem> mCostGridItems = new List<UIGridItem>();
		/// <summary>
		/// The talents chosen to be used up, in click order. They fill the cost slots by index and
		/// feed the rate sum.
		/// </summary>
		List<ItemDataBase> mCostTalentsData = new List<ItemDataBase>();
		
		[UnityEngine.SerializeField]
		private UILabel mOwnSliver = null;
		
        [UnityEngine.SerializeField]
        private UserInterface.Controls.UIListView mListView = null;
		/// <summary>
		/// The talents that can be used up, sorted. The list view binds rows to this by index.
		/// </summary>
		List<ItemDataBase> itemList = new List<ItemDataBase>();

        [System.Serializable]
        [HideInInspector]
        sealed class EffectNode
        {
            [UnityEngine.SerializeField]
            GameObject m_ParentNode = null;
            [UnityEngine.SerializeField]
            GameObject[] m_Effects = null;
            [UnityEngine.SerializeField]
            UISpriteAnimation[] m_UIAnims = null;

            /// <summary>
            /// Turns on the first count effects, turns off the rest, and restarts the sprite
            /// animation of each one turned on. m_UIAnims is read at the same index as m_Effects,
            /// so it needs at least as many entries. For example, with 5 effects and count 2,
            /// effects 0 and 1 play and 2 to 4 are hidden. A count of zero or less changes nothing.
            /// </summary>
            public void PlayEffect(int count)
            {
                if( null == m_Effects || ( null != m_Effects && m_Effects.Length == 0 ) )
                    return;

                if (count <= 0)
                {
                    return;
                }

                for (int i = 0; i < m_Effects.Length; ++i)
                {
                    if (i < count)
                    {
                        if (!m_Effects[i].activeSelf)
                        {
                            m_Effects[i].SetActive(true);
                        }

                        if (null != m_UIAnims[i])
                        {
                            if (! m_UIAnims[i].gameObject.activeSelf)
                            {
                                m_UIAnims[i].gameObject.SetActive(true);
                            }
                            m_UIAnims[i].ResetToBeginning();
                        }
                    }
                    else
                    {
                        if (m_Effects[i].activeSelf)
                        {
                            m_Effects[i].SetActive(false);
                        }
                    }
                }

                if (null != m_ParentNode)
                {
                    // Passes true to any OnClick receiver on the parent node. With no receiver,
                    // nothing happens and nothing fails.
                    m_ParentNode.SendMessage("OnClick", true, SendMessageOptions.DontRequireReceiver);
                }
            }
        }
        [UnityEngine.SerializeField]
        private EffectNode m_EffectNode = null;
		#endregion
		
		ItemDataBase mCurData = null;
		
		/// <summary>
		/// Takes the first object of the created cell, centres it and binds its grid item to this
		/// window. Extra objects are ignored.
		/// </summary>
		void InitTalentIconCell( GameObject[] gos )
		{
			if (gos.Length > 0)
			{
				gos[0].gameObject.transform.localPosition= Vector3.zero;
				mGridItem = gos[0].gameObject.GetComponent<UIGridItem>();
			    mGridItem.SetWindow(this);
            }
		}
		
		void FillTalentInfoData()
        {
		    mGridItem.ShowTalentInfo(mCurData, 0);
            short level = TalentCfgHelper.Instance.GetLevel(mCurData);
            mLevelLabel.text = level.ToString();

            // Quality comes from the talent's config. It sets the name colour prefix and the
            // suffix of the quality sprite name.
            TalentCfgData cfgData = TalentCfgHelper.Instance.Get(mCurData.class_id_);

            if (null != cfgData)
            {
                mNameLabel.text = ColorCfgHelper.Instance.GetQualityColor((short)cfgData.quality_) + cfgData.name_;
                BuffCfgDataHelper buffCfgData = BuffCfgHelper.Instance.Get(cfgData.buff_id_);

                if (null != buffCfgData)
                {
                    // The buff's level table is read at the current level and at the next one. The
                    // next entry must exist for the second description.
                    mCurDesc.text = buffCfgData.levelsData[level].data.description_;
                    mNextDesc.text = buffCfgData.levelsData[level+1].data.description_;
                }
                mQualitySprite.spriteName = "T_UI_Text_3" + cfgData.quality_;
            }
        }
		
		/// <summary>
		/// Registers one cost slot per created object, in order. Then it re-lays out the table so
		/// the slots line up.
		/// </summary>
		void InitCostGridItems( GameObject[] gos )
		{
			for (int i = 0;i < gos.Length; ++i)
			{
				UIGridItem gridItem = gos[i].gameObject.GetComponent<UIGridItem>();
			    gridItem.SetWindow(this);
                mCostGridItems.Add(gridItem);
			}
			
			if (mCostTable != null)
			{
				mCostTable.Reposition();
			}
		}
		
		void FillCostTalentData()
        {
		    // Slots beyond the chosen talents are filled with null, which shows an empty slot.
		    for (int i = 0; i < mCostGridItems.Count; i++)
		    {
		        if (i < mCostTalentsData.Count)
		        {
                    mCostGridItems[i].ShowTalentInfo(mCostTalentsData[i], 0);
		        }
                else
                {
                    mCostGridItems[i].ShowTalentInfo(null, 0);
                }
		    }

		    CalculateCostSliver();
        }

		/// <summary>
		/// Matches by guid, not by reference. The same talent still counts as chosen after its data
		/// object has been replaced. Null entries are skipped.
		/// </summary>
		bool HasInCostSelcect( ItemDataBase item )
		{
			if (mCostTalentsData.Count == 0)
			{
				return false;
			}
			
			for (int i = 0;i < mCostTalentsData.Count;++i)
			{
				if (mCostTalentsData[i] != null && mCostTalentsData[i].guid_ == item.guid_)
				{
					return true;
				}
			}
			
			return false;
		}
		
		/// <summary>
		/// The silver cost is money_base_ × level² × the current talent's quality coefficient,
		/// rounded half up. For example, base 10, level 3 and coefficient 1.5 give 135. Each chosen
		/// talent adds (coef2/coef1)^1.5 × costLevel² / (2 × curLevel^0.75) to the rate. For
		/// example, equal coefficients, costLevel 4 and curLevel 16 give 16 / (2 × 8) = 1.0. The
		/// sum is capped at rate_limit_ and shown as a whole percent.
		/// </summary>
		void CalculateCostSliver()
		{
			double curMoney = 0;
			double rate = 0;
			
			TalentCfgData curTalentCfgData = TalentCfgHelper.Instance.Get(mCurData.class_id_);
			double coef1 = TalentCfgHelper.Instance.talent_level_up_cfg.quality_coefficient_[curTalentCfgData.quality_];
			double curLevel = TalentCfgHelper.Instance.GetLevel(mCurData);
			
			curMoney = TalentCfgHelper.Instance.talent_level_up_cfg.money_base_*Math.Pow(curLevel, 2.0)*coef1;
			mCostSliver.text = ((long)(curMoney+0.5)).ToString();
			
			for (int i = 0; i < mCostTalentsData.Count; i++)
			{
				TalentCfgData cfgData = TalentCfgHelper.Instance.Get(mCostTalentsData[i].class_id_);
				double coef2 = TalentCfgHelper.Instance.talent_level_up_cfg.quality_coefficient_[cfgData.quality_];
				double costLevel = TalentCfgHelper.Instance.GetLevel(mCostTalentsData[i]);
				
				double value = Math.Pow(coef2/coef1, 1.5)*Math.Pow(costLevel, 2.0)/(Math.Pow(curLevel, 0.75)*2);
				rate += value;
			}
			
			if (rate >= TalentCfgHelper.Instance.talent_level_up_cfg.rate_limit_ )
			{
				rate = TalentCfgHelper.Instance.talent_level_up_cfg.rate_limit_;
			}
			
			mRateLabel.text = Math.Round(rate*100) + " %";
		}
		
		public void FillOwnerSliverData()
		{
            LocalPlayer localPlayer = DataProvider.SceneObjProvider.GetRealLocalPlayer();
            if (null != localPlayer)
            {
                mOwnSliver.text = localPlayer.FullPlayerData.silver_money_.ToString();
            }
        }
		
		/// <summary>
		/// Clears the selection and redraws the whole window, so the cost slots, rate and list
		/// checkmarks all update together.
		/// </summary>
		private void OnResetClick( UIEventDispatcher sender )
		{
			mCostTalentsData.Clear();
			UIManager.Refresh<TalentLevelUpWindow>();
		}
		
		void OnLevelUpClick( UIEventDispatcher sender )
		{
			if (mCostTalentsData.Count == 0)
			{
				return;
			}

            if(mCurData!= null && mCostTalentsData.Count > 0)
            {
                // The number of effects played equals the number of talents used up.
                m_EffectNode.PlayEffect(mCostTalentsData.Count);
                UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.LEVEL_UP_TALENT, new object[] { mCurData, mCostTalentsData });
            }
            mCostTalentsData.Clear();
        }

		/// <summary>
		/// Lists every bag talent except the one being levelled and any with a nonzero owner guid.
		/// It pads the row count up to a whole multiple of the list's rows, with at least one page.
		/// For example, 10 items and 4 rows give 12 cells, and 0 items give 4. A BeginIndex of -1
		/// starts at the top. Otherwise the scroll position is kept across refreshes.
		/// </summary>
		void FillListViewData()
		{
			itemList.Clear();
            LocalPlayer localPlayer = DataProvider.SceneObjProvider.GetRealLocalPlayer();
		    PackageComponent packageComp = localPlayer.GetBagComponent();
            Map<long, ItemDataBase> cards = packageComp.GetBlockData(PackageBlock.Talent).items_;
						
			List<ItemDataBase> itemDatas = new List<ItemDataBase>();
			itemDatas.AddRange(cards.Values);
			
			for (int i = 0; i < itemDatas.Count; i++)
			{
				if (mCurData.guid_ == itemDatas[i].guid_)
				{
					continue;
				}

				if (itemDatas[i].owner_guid_ != 0)
				{
					continue;
				}

				itemList.Add(itemDatas[i]);
			}
			
			itemList.Sort(SortTalen);
			
			int total = 0;
			if (itemList.Count % mListView.rows != 0)
			{
				total = (itemList.Count/mListView.rows + 1)*mListView.rows;
			}
			else
			{
				total = itemList.Count;
				
				if (total == 0)
				{
					total = mListView.rows;
				}
			}
			
			if (mListView.BeginIndex == -1)
			{
				mListView.Refresh(0, total);
			}
			else
			{
				mListView.Refresh(mListView.BeginIndex, total);
			}
		}
		
		
		/// <summary>
		/// Sorts by ascending quality, then ascending level. At equal rank, a talent whose
		/// attr_type_ is -1 goes after one with any other type.
		/// </summary>
		int SortTalen( ItemDataBase a, ItemDataBase b )
		{
			TalentCfgData aData = TalentCfgHelper.Instance.Get(a.class_id_);
			TalentCfgData bData = TalentCfgHelper.Instance.Get(b.class_id_);
			
			if (aData.quality_ < bData.quality_)
			{
				return -1;
			}
			else if (aData.quality_ > bData.quality_)
			{
				return 1;
			}
			
			short level1 = TalentCfgHelper.Instance.GetLevel(a);
			short level2 = TalentCfgHelper.Instance.GetLevel(b);
			
			if (level1 < level2)
			{
				return -1;
			}
			else if (level1 > level2)
			{
				return 1;
			}
			
			if (aData.attr_type_ == bData.attr_type_)
			{
				return 0;
			}
			else if (aData.attr_type_ == -1)
			{
				return 1;
			}
			else if (bData.attr_type_ == -1)
			{
				return -1;
			}
			
			return 0;
		}
		
		void InitListView()
		{
			if (mListView != null)
			{
				mListView.dataBinder += FillData;
				mListView.initItemEvent += ListViewInit;
			}
		}

        void ChangeScroll(float param)
        {

        }
		
		/// <summary>
		/// Cells past the end of itemList are padding and get an empty template. Each real cell is
		/// told whether its talent is already chosen.
		/// </summary>
		bool FillData( UIListView sender, GameObject go, int index )
		{
			TalentLevelUpItemTemplate template = go.GetComponent<TalentLevelUpItemTemplate>();

			if (index < itemList.Count)
			{
			    template.FillTemplateData(this, new TalentLevelUpItemData(itemList[index], HasInCostSelcect(itemList[index])));
			}
			else
			{
			    template.FillTemplateData();
			}
			
			return true;
		}
		
		/// <summary>
		/// Runs once per created cell and routes its clicks to the selection toggle.
		/// </summary>
		void ListViewInit( GameObject param )
		{
			TalentLevelUpItemTemplate template = param.GetComponent<TalentLevelUpItemTemplate>();
			template.OnSelectEventHandle = OnListViewItemClickEventHandle;
		}
		
		private void OnListViewItemClickEventHandle(TalentLevelUpItemData data)
		{
			// A second click on a chosen talent removes it. A new one is added only while a free
			// cost slot remains.
			if (HasInCostSelcect(data._itemData))
			{
				mCostTalentsData.Remove(data._itemData);
			}
			else 
			{
				if (mCostTalentsData.Count >= mCostGridItems.Count)
				{
					return;
				}
				
				mCostTalentsData.Add(data._itemData);
			}
			
			UIManager.Refresh<TalentLevelUpWindow>();
		}
		
		protected override bool OnPrepared()
		{
			return base.OnPrepared();
		}
		
		protected override bool OnInitialized()
		{
			InitListView();
			return base.OnInitialized();
		}
		
		protected override void OnRefresh()
		{
			if (requestDataArray != null)
			{
                mCurData = requestDataArray[0] as ItemDataBase;
                // The talent asked for is taken once, so the refresh after a level-up reads it anew.
                requestData = null;
                // Resets the list to the top for a newly requested talent. OnRefresh paths that
                // reuse mCurData keep the scroll position.
                mListView.BeginIndex = -1;
            }
            else if (mCurData != null)
			{
				// Data objects may have been replaced, for example after a level-up, so the talent
				// is looked up again by guid.
				RefreshCurItemData();
			}
			
			if (mCurData != null)
			{
				FillTalentData();
			}
			
			base.OnRefresh();
		}
		
		protected override void OnPreShow()
		{
			base.OnPreShow();
		}
		
		protected override void OnPostShow()
		{
			base.OnPostShow();
		}
		
		protected override void OnPreHide()
		{
			base.OnPreHide();
		}
		
		protected override void OnPostHide()
		{
			// Clearing here makes the next open start with no talent and no selection.
			mCurData = null;
			mCostTalentsData.Clear();
			base.OnPostHide();
		}
		
		protected override object OnRequestShowByRollback()
		{
			return base.OnRequestShowByRollback();
		}

		/// <summary>
		/// Order matters: the info and cost steps read mCurData, and the cost step also reads
		/// mCostTalentsData.
		/// </summary>
		private void FillTalentData()
		{
			FillTalentInfoData();
			FillCostTalentData();
			FillOwnerSliverData();
			FillListViewData();
		}
		
		/// <summary>
		/// An owner guid above 100 is looked up among that servant's learned talents. If it is not
		/// found there, mCurData becomes null and the next fill is skipped. Owner 0 is looked up in
		/// the bag, and the old object is kept if it is missing. Any other owner leaves mCurData
		/// unchanged.
		/// </summary>
		void RefreshCurItemData()
        {
            LocalPlayer localPlayer = DataProvider.SceneObjProvider.GetRealLocalPlayer();
			if (mCurData.owner_guid_ > 100)
			{
                ServantItemData data = localPlayer.GetServantData(mCurData.owner_guid_);
                mCurData = GetSameItem(mCurData, data.talents_.learned_talents_);
            }
			else if (mCurData.owner_guid_ == 0)
			{
                PackageComponent packageComp = localPlayer.GetBagComponent();
                Map<long, ItemDataBase> cards = packageComp.GetBlockData(PackageBlock.Talent).items_;
                foreach (ItemDataBase itemData in cards.Values)
                {
                    if (itemData.guid_ == mCurData.guid_)
                    {
                        mCurData = itemData;
                        break;
                    }
                }
            }
        }
		
		ItemDataBase GetSameItem( ItemDataBase itemBase, Map<sbyte, ItemDataBase> dataMap )
		{
            foreach (ItemDataBase itemData1 in dataMap.Values)
            {
                if (itemData1.guid_ == itemBase.guid_)
                {
                    return itemData1;
                }
            }

            return null;
        }
    }
	
	
	/// <summary>
	/// Request data for TalentWindow. It holds the target guid, which button each row shows (level
	/// up or equip), and which talent kind to list. Only mShowType can be changed after Init, which
	/// the tab control does.
	/// </summary>
	public class TalentWindowDataBase
	{
		public static sbyte SHOW_ALL = 0;
		public static sbyte SHOW_SKILL = 1;
		public static sbyte SHOW_TACTICAL = 2;
		
		public static sbyte BTN_LEVEL_UP = 0;
		public static sbyte BTN_EQUIP = 1;
		
		public long mTargetGuid
		{
			get;
			private set;
		}
		
		public sbyte mBtnType
		{
			get;
			private set;
		}
		
		public sbyte mShowType
		{
			get;
			set;
		}
		
		public void Init( long guid, sbyte btnType, sbyte showType )
		{
			this.mTargetGuid = guid;
			this.mBtnType = btnType;
			this.mShowType = showType;
		}
	}
	
	public sealed class TalentWindowLevelUpData : TalentWindowDataBase
	{
		public TalentWindowLevelUpData( long guid )
		{
			Init(guid, TalentWindowDataBase.BTN_LEVEL_UP, TalentWindowDataBase.SHOW_ALL);
		}
	}
	
	public sealed class TalentWindowEquipData : TalentWindowDataBase
	{
		/// <summary>
		/// pos and item are stored alongside the target guid. TalentWindow keeps the given item's
		/// class in the list even if the servant already has it.
		/// </summary>
		public TalentWindowEquipData( long guid, sbyte pos, ItemDataBase item = null )
		{
			Init(guid, TalentWindowDataBase.BTN_EQUIP, TalentWindowDataBase.SHOW_ALL);
			mPos = pos;
			mItemData = item;
		}
		
		public sbyte mPos
		{
			get;
			private set;
		}
		
		public ItemDataBase mItemData
		{
			get;
			private set;
		}
	}
}
