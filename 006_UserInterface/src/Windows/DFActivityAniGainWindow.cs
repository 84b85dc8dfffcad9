/*
 * Shows the accumulated rewards for reaching a given tower-defense layer inside the animation
 * window. ShowRewardData adds up gold, silver and stone for layers 1 to the given layer from the
 * activity config. It merges items by class id, writes the totals as "X"-prefixed labels, and
 * fills one DFActivityGainCell per merged item while hiding the rest. The item cells are bound to
 * DFActivityAniWindow rather than to this component, and OnOk raises DF_ACTIVITY_MATCH before
 * hiding that window.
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

namespace UserInterface.Windows
{
	/// <summary>
	/// Holds the references for one reward slot: the item cell, and the label that carries its
	/// merged count.
	/// </summary>
	public class DFActivityGainCell : MonoBehaviour
	{
		public UIGridItem 				_item 				= null;
		public UILabel 					_num 				= null;
	}

	public sealed class DFActivityAniGainWindow : UIDataSource
	{
		public UILabel						_gold				= null;
		public UILabel						_sliver				= null;
		public UILabel						_stone				= null;
		public GameObject 					ItemContainer		= null;

		/// <summary>
		/// 内部使用的数据类型
		/// </summary>
		private class RewardItem
		{
			public int _class_id = 0;
			public long _num = 0;
			public int _quality = 0;
		}

		private void OnOk(UIEventDispatcher sender)
		{
			UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.DF_ACTIVITY_MATCH);
			UIManager.Window<DFActivityAniWindow>().Hide();
		}

		/// <summary>
		/// 按层数累计并显示奖励信息
		/// </summary>
		public void ShowRewardData(int _layer)
		{
			long total_gold = 0;
			long total_silver = 0;
			long total_stone = 0;

			List<RewardItem> total_item_list = new List<RewardItem>();
			
			// 计算奖励金币银币和矿石
			ActivityDefendData setting_data = ActivityCfgHelper.Instance.Get(1).activity as ActivityDefendData;
			// Layer keys in tower_datas_ start at 1 and include _layer itself. A layer of 0 or
			// less leaves every total at zero and hides every cell.
			for (short i = 1; i <= _layer; ++i)
			{
				DragonTowerData data = setting_data.tower_datas_[i];
				total_gold += data.gold_;
				total_silver += data.silver_;
				total_stone += data.stone_;
				
				for (int j = 0; j < data.items_.Count; ++j)
				{
					ActivityRewardItem item = data.items_[j];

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
			
			_gold.text = "X" + total_gold.ToString();
			_sliver.text = "X" + total_silver.ToString();
			_stone.text = "X" + total_stone.ToString();


            DFActivityGainCell[] reward_item_cells = ItemContainer.GetComponentsInChildren<DFActivityGainCell>(true);
            for (int i = 0; i < reward_item_cells.Length; ++i)
            {
                reward_item_cells[i].gameObject.SetActive(false);
            }

            // Cell i shows merged entry i, so the container must hold at least as many cells as
            // there are distinct item ids. The count goes on the cell's own label rather than
            // through the grid item.
            for (int i = 0; i < total_item_list.Count; ++i)
            {
                reward_item_cells[i].gameObject.SetActive(true);

                ItemDataBase show_data = ItemFactory.CreateItem(total_item_list[i]._class_id, 1, (sbyte)total_item_list[i]._quality);
                reward_item_cells[i]._item.SetWindow(UIManager.Window<DFActivityAniWindow>());
                reward_item_cells[i]._num.text = "X" + total_item_list[i]._num.ToString();

                reward_item_cells[i]._item.ShowItemInfo(show_data, (int)ItemCellOptionType.OPTION_SHOW_EVERYTHING);
            }
		}
	}
}
