/*
 * Sums the tower-defense rewards for every layer from 1 up to the layer passed as the first
 * request argument, and shows them when the window opens. OnPreShow walks the activity config's
 * tower data, keeps the running stone total on the stone label, and merges item rewards into one
 * entry per class id before filling the grid cells. OnExit raises DF_ACTIVITY_MATCH and then shuts
 * the window.
 */
using UnityEngine;
using System.Collections.Generic;
using GameObj;
using GameObj.Assistant;
using GameObj.Configs;
using CoreSystem;
using UserInterface.Basis;
using UserInterface.Data;
using UserInterface.Events;
using UserInterface.Controls;
using UserInterface.Windows;

[AddComponentMenu("SylaNo/UIWindows/HegemonyMatchRewardWindow")]
public class HegemonyMatchRewardWindow : UserInterface.Basis.UIWindow 
{
	public GameObject girdContainer = null;
	public UILabel stone = null;

	private class RewardItem
	{
		public int _class_id = 0;
		public long _num = 0;
		public int _quality = 0;
	}

	private void OnExit(UIEventDispatcher sender)
	{
		UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.DF_ACTIVITY_MATCH);
		Shutdown();
	}

	protected override void OnPreShow()
	{
		// Unboxing to short works only if the boxed value is a short, which is what
		// DFActivityAniWindow.OnFinishMatchBtn passes; a boxed int would throw here.
		short _max_layer = (short)requestDataArray[0];
		long total_gold = 0;
		long total_silver = 0;
		long total_stone = 0;
		
		List<RewardItem> total_item_list = new List<RewardItem>();
		
		// 计算奖励金币银币和矿石
		ActivityDefendData setting_data = ActivityCfgHelper.Instance.Get(1).activity as ActivityDefendData;
		for (short i = 1; i <= _max_layer; ++i)
		{
			DragonTowerData data = setting_data.tower_datas_[i];
			total_gold += data.gold_;
			total_silver += data.silver_;
			total_stone += data.stone_;

			stone.text = total_stone.ToString();
			
			for (int j = 0; j < data.items_.Count; ++j)
			{
				ActivityRewardItem item = data.items_[j];
				
				// Merges by class id: layers giving id 501 ×2 and id 501 ×3 become one entry of 5,
				// and the quality kept is the one from the first occurrence.
				bool is_find = false;
				for (int k = 0; k < total_item_list.Count; ++k)
				{
					if (total_item_list[k]._class_id == item.class_id_)
					{
						is_find = true;
						total_item_list[k]._num += item.count_;
					} 
				}
				
				if (!is_find)
				{
					RewardItem new_item = new RewardItem();
					new_item._class_id = item.class_id_;
					new_item._num = item.count_;
					new_item._quality = item.quality_;
					
					total_item_list.Add(new_item);
				}
			}
		}

		UIGridItem[] itemArray = girdContainer.GetComponentsInChildren<UIGridItem>(true);
		for (int i = 0; i<itemArray.Length; ++i)
		{
			itemArray[i].gameObject.SetActive(false);
		}

		// Cell i shows merged entry i, so the grid must hold at least as many cells as there are
		// distinct item ids.
		for (int i = 0; i < total_item_list.Count; ++i)
		{
			itemArray[i].gameObject.SetActive(true);

			ItemDataBase show_data = ItemFactory.CreateItem(total_item_list[i]._class_id, 1, (sbyte)total_item_list[i]._quality);
			itemArray[i].SetWindow(this);
			itemArray[i].ShowNum(true);
			itemArray[i].ShowItemInfo(show_data, (int)ItemCellOptionType.OPTION_SHOW_EVERYTHING);
			itemArray[i].SetNum((int)total_item_list[i]._num, false);
		}
	}
}
