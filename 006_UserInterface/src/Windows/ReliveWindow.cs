/*
 * Shows the revive prompt with one of three panels: revive with owned revive items, buy the
 * missing items with gold, or give up. OnRefresh reads the item cost and the relive limit from the
 * request data, and FillData hides all panels before choosing one. When items fall short, FillData
 * raises a shop price query and stores the shortfall. The buy panel appears only when
 * FillBuyLiveData is called with that price.
 */
using UserInterface.Basis;
using UserInterface.Controls;
using GameObj.Configs;
using UserInterface.Data;
using System;
using UserInterface.Events;
using GameObj;
using GameData;
using UnityEngine;



namespace UserInterface.Windows
{

	[AddComponentMenu("SylaNo/UIWindows/ReliveWindow")]
	public class ReliveWindow : UIWindow
	{
		[Serializable, HideInInspector]
		private sealed class ReliveElement
		{
			[SerializeField]
			private UnityEngine.GameObject nodeGo = null;
			[SerializeField]
			private UILabel ownLabel = null;
			[SerializeField]
			private UILabel needLabel = null;

			/// <summary>
			/// Makes the panel visible if needed and shows owned versus needed item counts.
			/// </summary>
			public void ShowRelive(int own, int need)
			{
				if (!nodeGo.activeSelf)
					nodeGo.SetActive(true);
				ownLabel.text = own.ToString();
				needLabel.text = need.ToString();
			}

			public void HideRelive()
			{
				if (nodeGo.activeSelf)
					nodeGo.SetActive(false);
			}
		}

		[Serializable, HideInInspector]
		private sealed class BuyLiveElement
		{
			[SerializeField]
			private UnityEngine.GameObject nodeGo = null;
			[SerializeField]
			private UILabel descLabel = null;
			[SerializeField]
			private UILabel moneyLabel = null;
			[SerializeField]
			private UILabel needcntLabel = null;
			[HideInInspector]
			public int lostCnt = 0;
			[HideInInspector]
			public int needCnt = 0;
			[HideInInspector]
			public int itemPrice = 0;

			public void ShowBuyRelive()
			{
				if (!nodeGo.activeSelf)
					nodeGo.SetActive(true);

				
				// With 2 missing items at price 20, the confirmation text asks for 40 gold, while
				// moneyLabel shows the gold the player holds.
				int needGoldNum = lostCnt * itemPrice;
				long haveGoldNum = DataProvider.LocalFullPlayerData.gold_money_;

				descLabel.text = "确定 " + needGoldNum + " 元宝 " + "购买 " + lostCnt + " 个 " + "复活石 " + "吗？";
				moneyLabel.text = haveGoldNum.ToString();
				needcntLabel.text = needCnt.ToString();
			}

			public void HideBuyRelive()
			{
				if (nodeGo.activeSelf)
					nodeGo.SetActive(false);
			}
		}

		[Serializable, HideInInspector]
		private sealed class GoDieElement
		{
			[SerializeField]
			private UnityEngine.GameObject nodeGo = null;

			public void ShowGoDieElement()
			{
				// Unlike the other two panels, returns quietly when no node is assigned.
				if (nodeGo == null)
					return;

				if (!nodeGo.activeSelf)
					nodeGo.SetActive(true);

			}

			public void HideGoDieElement()
			{
				if (nodeGo == null)
					return;
				
				if (nodeGo.activeSelf)
					nodeGo.SetActive(false);

			}
		}

		[SerializeField]
		private ReliveElement reliveElement = null;
		[SerializeField]
		private BuyLiveElement buyLiveElement = null;
		[SerializeField]
		private GoDieElement goDieElement = null;
		[SerializeField]
		private UILabel reliveCountLabel = null;

		/// <summary>
		/// Relive limit and per-revive item cost, both taken from the request data.
		/// </summary>
		private int _reliveCount = 0;
		private int _costCount = 0;

		protected override bool OnPrepared()
		{

			return base.OnPrepared();
		}

		protected override bool OnInitialized()
		{

			return base.OnInitialized();
		}

		protected override void OnRefresh()
		{
			if (requestDataArray != null)
			{
				// Both values must be boxed ints, with the cost at index 0 and the limit at index
				// 1. Without request data the previous values are kept.
				_costCount =(int)requestDataArray[0];
				_reliveCount =(int)requestDataArray[1];
			}

			FillData();
			
			base.OnRefresh();
		}

		private void FillData()
		{
			
			LocalPlayer player = DataProvider.SceneObjProvider.GetRealLocalPlayer();
			short reliveCount = player.GetMissionReliveCount();
			
			reliveElement.HideRelive();
			buyLiveElement.HideBuyRelive();
			goDieElement.HideGoDieElement();
			// "[00ffff]" and "[-]" are NGUI color tags. Here the whole "count / limit" text is
			// colored and only the give-up panel is shown; further down only the count is colored.
			if (reliveCount <= _reliveCount)
			{
				reliveCountLabel.text = "[00ffff]" + reliveCount + " / " + _reliveCount + "[-]";
				goDieElement.ShowGoDieElement();
				return;
			}
			
			reliveCountLabel.text = "[00ffff]" + reliveCount + "[-]" + " / " + _reliveCount;
			
			int have =  GetHavaCount();
			
			if (have >= _costCount)
			{
				reliveElement.ShowRelive(have, _costCount);
					
			}
			else
			{
				// The buy panel is not shown here; it waits for FillBuyLiveData. A cost of 3 with
				// 1 owned gives lostCnt 2 and needCnt 3.
				UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.QUERY_SHOP_ITEM_PRICE, (sbyte)ShopType.SHOP_GOLD, GlobalConstCfgHelper.Instance.respawn_item_id_);
				
				buyLiveElement.lostCnt = _costCount - have;
				buyLiveElement.needCnt = _costCount;
			}	
		}
		
		/// <summary>
		/// Receives the queried price and fills the buy panel from the counts stored by FillData.
		/// </summary>
		public void FillBuyLiveData(int price)
		{
			buyLiveElement.itemPrice = price;
			buyLiveElement.ShowBuyRelive();
		}

		

		/// <summary>
		/// Counts the configured respawn item in the local player's inventory, returning 0 when
		/// there is no player.
		/// </summary>
		private int GetHavaCount()
		{
			LocalPlayer player = DataProvider.SceneObjProvider.GetRealLocalPlayer();
			
			if (player == null)
				return 0;

			int itemid = GlobalConstCfgHelper.Instance.respawn_item_id_;
			
			return player.GetItemCount(itemid);
			
		}

		
		private void OnGoDieClick (UIEventDispatcher sender)
		{
			UiEventsDispatcher.Instance.RaiseEvent (UiEventTypes.ABANDOM_TREATMENT);
		}
		
		private void OnReliveClick (UIEventDispatcher sender)
		{
			UiEventsDispatcher.Instance.RaiseEvent (UiEventTypes.BUY_LIFE);
		}

		private void OnBuyLiveClick(UIEventDispatcher sender)
		{
			
			
		}
	}
}
