/*
 * Lists the local player's talents as a paged list for one of two purposes. The purpose comes from
 * a TalentWindowDataBase passed as request data. In level-up mode every talent is listed. In equip
 * mode the target servant's learned classes are left out, except the class of the given item. Tabs
 * filter by kind: a talent whose config attr_type_ is -1 counts as skill, any other type as
 * tactical. Each refresh rebuilds and re-sorts mItemList, pads it to whole pages and binds rows by
 * index. The page label follows the list's scroll position. Show and hide are reported to the
 * GuideManager, and guide searches can locate a talent's row button by class id.
 */
using UnityEngine;
using System.Collections.Generic;
using UserInterface.Basis;
using UserInterface.Controls;
using GameData;
using CoreSystem.Basis;
using GameObj;
using GameObj.Configs;
using System;
using GameCommon;
using UserInterface.Data;

namespace UserInterface.Windows
{
	
	[AddComponentMenu("SylaNo/UIWindows/TalentWindow")]
	public sealed class TalentWindow : UIWindow
	{
        #region UIitem
        
        [UnityEngine.SerializeField]
        public UserInterface.Controls.UITabControl mTabControl = null;

		[UnityEngine.SerializeField]
        private UserInterface.Controls.UIListView mListView = null;
		[UnityEngine.SerializeField]
        private UILabel mPageLabel = null;
		
		/// <summary>
		/// Shared with the row templates. Tab changes write its mShowType directly.
		/// </summary>
		TalentWindowDataBase mTalentPackWindowData = null;
		List<ItemDataBase> mItemList = new List<ItemDataBase>();

        private int mPageNum = 0;
        /// <summary>
        /// The id sent to GuideManager when the window is shown and hidden.
        /// </summary>
        int GuideWindowID = "TalentWindow".GetHashCode();

        [SerializeField]
        GameObject altasBtn = null;
        #endregion

        protected override bool OnPrepared()
		{
			return base.OnPrepared();
		}
		
		protected override bool OnInitialized()
		{
			InitListViewElement();
			return base.OnInitialized();
		}
		
		protected override void OnRefresh()
		{
			// Both request shapes reset the list to the first page and the first tab. A second
			// element, read as a bool, decides whether the atlas button shows. Without it the
			// button shows.
			if (requestDataArray != null)
			{
                if (requestDataArray.Length == 1)
                {
                    mTalentPackWindowData = requestDataArray[0] as TalentWindowDataBase;
                    mListView.BeginIndex = 0;

                    if (mTabControl.selectIndex != 0)
                    {
                        mTabControl.selectIndex = 0;
                    }
                    altasBtn.SetActive(true);
                }
                else if (requestDataArray.Length == 2)
                {
                    mTalentPackWindowData = requestDataArray[0] as TalentWindowDataBase;
                    mListView.BeginIndex = 0;

                    if (mTabControl.selectIndex != 0)
                    {
                        mTabControl.selectIndex = 0;
                    }
                    altasBtn.SetActive(Convert.ToBoolean(requestDataArray[1]));
                }
                // The data asked for is taken once: the refresh of a tab change keeps the tab.
                requestData = null;
			}
			// Needs mTalentPackWindowData to have been set by an earlier request.
			FillWindowData();
			base.OnRefresh();
		}
		

        protected override Transform DoSearch(string conditionType, object conditionValue)
        {
            // Finds the first listed talent with the given class id. It scrolls the list there and
            // returns that row's function button. If there is no match, the base search runs.
            int target = Convert.ToInt32(conditionValue);
            for (int itemIndex = 0; itemIndex < mItemList.Count; itemIndex++)
            {
                if (mItemList[itemIndex].class_id_ == target)
                {
                    mListView.Refresh(itemIndex, mItemList.Count);

                    GameObject obj = mListView.GetItem(itemIndex);
                    if (obj != null)
                    {
                        TalentListItemTemplate[] mItems = obj.GetComponentsInChildren<TalentListItemTemplate>(true);
                        if (mItems[0] != null)
                        {
                            return mItems[0].GetFunButton;
                        }
                    }
                }
            }
            return base.DoSearch(conditionType, conditionValue);
        }
		
		protected override void OnPreShow()
		{
			base.OnPreShow();
		}
		
		protected override void OnPostShow()
		{
            GuideManager.Instance.OnWindowShow(GuideWindowID);
            base.OnPostShow();
		}
		
		protected override void OnPreHide()
		{
			base.OnPreHide();
		}
		
		protected override void OnPostHide()
        {
            GuideManager.Instance.OnWindowHide(GuideWindowID);
            base.OnPostHide();
		}
		
		private void FillWindowData()
		{
			mItemList.Clear();
			
			// A button type other than equip or level-up leaves the list empty, and one empty page
			// is shown.
			if (mTalentPackWindowData.mBtnType == TalentWindowDataBase.BTN_EQUIP)
			{
				GetEquipItemListData(mTalentPackWindowData as TalentWindowEquipData);
			}
			else if (mTalentPackWindowData.mBtnType == TalentWindowDataBase.BTN_LEVEL_UP)
			{
				GetLevelUpItemListData(mTalentPackWindowData as TalentWindowLevelUpData);
			}
			
			int total = 0;
			if (mItemList.Count % mListView.rows != 0)
			{
				total = (mItemList.Count / mListView.rows + 1) * mListView.rows;
			}
			else
			{
				total = mItemList.Count;
				if (total == 0)
				{
					total = mListView.rows;
				}
			}
            // Page count from the padded total. For example, 10 items and 4 rows give 12 cells and
            // 3 pages.
            mPageNum = total / mListView.rows;
			if (mListView.BeginIndex == -1)
			{
				mListView.Refresh(0, total);
			}
			else
			{
				mListView.Refresh(mListView.BeginIndex, total);
			}

            // Updates the page label right away, since refilling does not raise a scroll event.
            OnListViewScrollEvent(0);
        }
		
		void GetLevelUpItemListData( TalentWindowLevelUpData data )
		{
            LocalPlayer localPlayer = DataProvider.SceneObjProvider.GetRealLocalPlayer();
            List<ItemDataBase> allTalents = localPlayer.GetAllTalents();
			
			for (int i = 0; i < allTalents.Count; i++)
			{
				// Talents the player marks as first are never listed.
				if (localPlayer.isFirstTalent(allTalents[i]))
				{
					continue;
				}
				
				TalentCfgData cfgData = TalentCfgHelper.Instance.Get(allTalents[i].class_id_);
				if (cfgData == null)
				{
					continue;
				}
				
				// SHOW_SKILL keeps only attr_type_ -1, and SHOW_TACTICAL keeps everything else.
				// SHOW_ALL skips both checks.
				if (data.mShowType == TalentWindowDataBase.SHOW_SKILL)
				{
					if (cfgData.attr_type_ != -1)
					{
						continue;
					}
				}
				else if (data.mShowType == TalentWindowDataBase.SHOW_TACTICAL)
				{
					 if (cfgData.attr_type_ == -1)
					{
						continue;
					}
				}
				
				mItemList.Add(allTalents[i]);
			}

            mItemList.Sort(SortTalents);
		}
		
		
		void GetEquipItemListData( TalentWindowEquipData data )
		{
            LocalPlayer localPlayer = DataProvider.SceneObjProvider.GetRealLocalPlayer();
            ServantItemData servantData = localPlayer.GetServantData(data.mTargetGuid);
			
			List<ItemDataBase> allTalents = localPlayer.GetAllTalents();
			for (int i = 0; i < allTalents.Count; i++)
			{
				if (localPlayer.isFirstTalent(allTalents[i]))
				{
					continue;
				}
				
				TalentCfgData cfgData = TalentCfgHelper.Instance.Get(allTalents[i].class_id_);
				if (cfgData == null)
				{
					continue;
				}
				
				if (data.mShowType == TalentWindowDataBase.SHOW_SKILL)
				{
					if (cfgData.attr_type_ != -1)
					{
						continue;
					}
				}
				else if (data.mShowType == TalentWindowDataBase.SHOW_TACTICAL)
				{
					if (cfgData.attr_type_ == -1)
					{
						continue;
					}
				}
				
				// The talent of the item being replaced stays listed even though the servant has
				// learned its class.
				if (data.mItemData != null && allTalents[i].class_id_ == data.mItemData.class_id_)
				{
					mItemList.Add(allTalents[i]);
				}
				else
				{
				    // Other talents are hidden when the servant has already learned one of the
				    // same class.
				    if (HasSameTalent(allTalents[i], servantData.talents_.learned_talents_))
					{
						continue;
					}
					mItemList.Add(allTalents[i]);
				}
			}

            mItemList.Sort(SortTalents);
        }
		
		
		/// <summary>
		/// Talents whose owner guid is above 100 come before those below 100. Then higher quality
		/// comes first, then higher level, and at equal rank a talent with attr_type_ -1 comes
		/// first. An owner guid of exactly 100 skips the first rule.
		/// </summary>
		int SortTalents( ItemDataBase a, ItemDataBase b )
		{
			if (a.owner_guid_ > 100 && b.owner_guid_ < 100)
			{
				return -1;
			}
			else if (b.owner_guid_ > 100 && a.owner_guid_ < 100)
			{
				return 1;
			}
			
			TalentCfgData aData = TalentCfgHelper.Instance.Get(a.class_id_);
			TalentCfgData bData = TalentCfgHelper.Instance.Get(b.class_id_);
			
			if (aData.quality_ < bData.quality_)
			{
				return 1;
			}
			else if (aData.quality_ > bData.quality_)
			{
				return -1;
			}
			
			short level1 = TalentCfgHelper.Instance.GetLevel(a);
			short level2 = TalentCfgHelper.Instance.GetLevel(b);
			
			if (level1 < level2)
			{
				return 1;
			}
			else if (level1 > level2)
			{
				return -1;
			}
			
			if (aData.attr_type_ == bData.attr_type_)
			{
				return 0;
			}
			else if (aData.attr_type_ == -1)
			{
				return -1;
			}
			else if (bData.attr_type_ == -1)
			{
				return 1;
			}
			
			return 0;
		}
		
		bool HasSameTalent( ItemDataBase item, Map<sbyte, ItemDataBase> dataMap )
		{
            // Resets the map's cursor before walking it with Next and Value.
            dataMap.Begin();

            while (dataMap.Next())
            {
                if (dataMap.Value.class_id_ == item.class_id_)
                {
                    return true;
                }
            }
			
			return false;
		}
		
		void InitListViewElement()
		{
			if (mListView == null)
			{
				return;
			}
			
			mListView.dataBinder += OnListViewDataBinder;
            mListView.scrollEvent += OnListViewScrollEvent;
        }

		void OnListViewScrollEvent(float param)
		{
			// The page number is 1-based and taken from the first visible row. For example, with 4
			// rows and BeginIndex 8, the label shows page 3.
			int page = mListView.BeginIndex / mListView.rows + 1;
			if (mPageLabel != null)
			{
				mPageLabel.text = page.ToString() + "/" + mPageNum.ToString();
			}
		}

        bool OnListViewDataBinder( UIListView sender, GameObject go, int index )
		{
			TalentListItemTemplate template = go.GetComponent<TalentListItemTemplate>();

		    // Padding cells past the end of mItemList get a null item but still receive the
		    // request data.
		    if (index < mItemList.Count)
		    {
		        template.FillData(this, mItemList[index], mTalentPackWindowData);
		    }
		    else
		    {
		        template.FillData(this, null, mTalentPackWindowData);
		    }
			
			return true;
        }

        public void OnTabChanged()
		{
		    if (mTalentPackWindowData == null)
		    {
		        return;
		    }
		    // Tab indexes 0, 1 and 2 map to all, skill and tactical. Any other index keeps the
		    // current filter. The refresh then rebuilds the list, and because request data was
		    // cleared, the tab is not reset.
		    switch (mTabControl.selectIndex)
		    {
                case 0:
                    mTalentPackWindowData.mShowType = TalentWindowDataBase.SHOW_ALL;
                    break;
                case 1:
                    mTalentPackWindowData.mShowType = TalentWindowDataBase.SHOW_SKILL;
                    break;
                case 2:
                    mTalentPackWindowData.mShowType = TalentWindowDataBase.SHOW_TACTICAL;
                    break;
            }

            Refresh();
        }

        void OnClickAtlasBtn(UIEventDispatcher send, GameObject gameobj)
        {
            // Opens the handbook window with argument 1.
            UIManager.Show<AtlasHandBookWindow>(1);
        }
    }
}
