/*
 * Drives the servant-seek recruit panel. It lays out a ring of RecruitGridItem cells from the
 * column config, shows gold, token counts and costs, and sends single or ten recruit events. It
 * also steps a marker around the ring until the marker lands on a cell that matches the drawn
 * hero. Init or FlushAllData must fill items before StartRound, UpdateRound or FlushGridItem index
 * into it, and Update drives the marker every frame. The three checkboxes choose seek type 2 to 4,
 * or 1 when none is checked; the same numbers key the cost map and are sent with the recruit
 * event.
 */
using UnityEngine;
using System.Collections.Generic;

using CoreSystem.Basis;
using UserInterface.Basis;
using UserInterface.Controls;
using UserInterface.Data;
using UserInterface.Windows.Common;
using UserInterface.Events;
using GameObj.Configs;
using GameObj;

namespace UserInterface.Windows
{
	[AddComponentMenu("SylaNo/UIElement/RecruitNewTemplate")]
	public class RecruitNewTemplate : UIDataSource
	{
		/// <summary>
		/// True while the marker is stepping; StartRound sets it, and OnEnterNext clears it when
		/// the marker stops on a matching cell.
		/// </summary>
		[HideInInspector]
		public bool isRun = false;
		/// <summary>
		/// Ring cell under the marker; it runs 0 to 15 and wraps, so the ring needs at least 16
		/// cells.
		/// </summary>
		private int index = 0;
		public GameObject target = null;
		private RecruitGridItem[] items = null;
		/// <summary>
		/// Time since the last marker step. It is reset to zero rather than reduced, so any time
		/// beyond 0.1 seconds is dropped.
		/// </summary>
		private float elapse = 0.0f;
		/// <summary>
		/// False during the first full lap after StartRound; OnEnterNext only tests for a stop once
		/// this is true.
		/// </summary>
		private bool _one_round = false;
		
		public HeroShowTemplate showTemplate = null;
		
		public GameObject left_yes = null;
		public GameObject left_no = null;
		
		public GameObject middle_yes = null;
		public GameObject middle_no = null;
		
		public GameObject right_yes = null;
		public GameObject right_no = null;
		
		/// <summary>
		/// At most one of these is true, because each press handler clears the other two.
		/// </summary>
		private bool is_left_select = false;
		private bool is_middle_select = false;
		private bool is_right_select = false;
		
		public GameObject recruitContainer = null;
		
		public UILabel gold_num = null;
		public UILabel employ_num = null;
		public UILabel employ_cost_single = null;
		public UILabel employ_cost_ten = null;
		public UILabel employ_gold_cost_single = null;
		public UILabel employ_gold_cost_ten = null;
		public UILabel left_gold_cost = null;
		public UILabel middle_gold_cost = null;
		public UILabel right_gold_cost = null;
		
		public UITexture employ_icon1 = null;
		public UITexture employ_icon2 = null;
		public UITexture employ_icon3 = null;
		public GameObject gray_mask = null;
		
		/// <summary>
		/// Cached token count and gold, compared in Update so the labels are rewritten only when a
		/// value changes.
		/// </summary>
		private int employ_count = 0;
		private long money_count = 0;
		public UIButtonControl _btn_ctrl_1 = null;
		public UIButtonControl _btn_ctrl_2 = null;
		/// <summary>
		/// Server reply for the draw; OnEnterNext reads the drawn hero from the last key of its
		/// classid_ map, so it must be set before the first lap ends.
		/// </summary>
		[HideInInspector]
		public MiscServantSeekHeroRsp _misc_data = null;

		/// <summary>
		/// Target position among same-color cells, rerolled to 0..3 at the end of each lap and
		/// compared with the _pos of green and blue cells.
		/// </summary>
		private int _r = 0;
		/// <summary>
		/// Seek type of the last ten-count press, kept static so HeroTenRcruitTemplate can repeat
		/// that draw.
		/// </summary>
		public static int temp_id = 0;

		/// <summary>
		/// Re-reads gold, the token count and the token icon, then rebuilds every ring cell from
		/// the column config, including saved heroes and labels for open custom slots, and finally
		/// redraws the checkboxes.
		/// </summary>
		public void FlushAllData ()
		{
			gold_num.text = DataProvider.SceneObjProvider.GetRealLocalPlayer ().FullPlayerData.gold_money_.ToString ();
			// The Begin/Next walk keeps only the last entry of the seek type map; the
			// seek_item_classid_ of that entry is the token counted and checked throughout this
			// class.
			ServantSeekHeroType servant_seek_hero_cfg_ = null;
			((ServantCfg)GameObj.Configs.ServantCfgHelper.Instance).servant_seek_hero_cfg_.servant_seek_type_.Begin();
			while(((ServantCfg)GameObj.Configs.ServantCfgHelper.Instance).servant_seek_hero_cfg_.servant_seek_type_.Next())
			{
				servant_seek_hero_cfg_ = ((ServantCfg)GameObj.Configs.ServantCfgHelper.Instance).servant_seek_hero_cfg_.servant_seek_type_.Value;
			}
			if (servant_seek_hero_cfg_ != null) {
				employ_num.text = DataProvider.SceneObjProvider.GetRealLocalPlayer ().GetItemCount (servant_seek_hero_cfg_.seek_item_classid_).ToString ();
				employ_count = DataProvider.SceneObjProvider.GetRealLocalPlayer ().GetItemCount (servant_seek_hero_cfg_.seek_item_classid_);
			}

			money_count = DataProvider.SceneObjProvider.GetRealLocalPlayer ().FullPlayerData.gold_money_;

			// The icon path is the prefix, then the icon id, then .png; for example, icon id 1203
			// gives Textures/UI/Icon/1203.png. All three cost icons request the same path, and a
			// single BeginLoad follows the three requests.
			ItemCfgDataHelper itemCfgData = ItemCfgHelper.Instance.Get (servant_seek_hero_cfg_.seek_item_classid_);
			string iconPathPrefix = "Textures/UI/Icon/";
			if(itemCfgData != null)
			{
				string path = iconPathPrefix + itemCfgData.data.icon_id_;
				path += ".png";
				UIManager.Window<RecruitWindow>().RequestLoad (path, employ_icon1);			
				UIManager.Window<RecruitWindow>().RequestLoad (path, employ_icon2);			
				UIManager.Window<RecruitWindow>().RequestLoad (path, employ_icon3);	
				UIManager.Window<RecruitWindow>().BeginLoad ();			
			}


			
			
			int rednum = 0;
			int bluenum = 0;
			int st = 0;
			
			// Inactive children are included so that locked or hidden cells still line up with
			// column indices; items needs at least as many entries as there are columns.
			items = recruitContainer.GetComponentsInChildren<RecruitGridItem> (true);
			
			List<ServantSeekHeroColumnData> lsp = ((ServantCfg)GameObj.Configs.ServantCfgHelper.Instance).servant_seek_hero_cfg_.servant_seek_column_;
			// Cell i follows column i, and each color keeps its own _pos counter. For example,
			// columns green, blue, green, open custom, blue give _pos 0, 0, 1, 0, 1; a VIP-locked
			// custom cell takes its column index instead.
			for (int i = 0; i < lsp.Count; i++) {
				items[i]._grid.GetComponentsInChildren<UIGridItem>(true)[0].SetWindow(UIManager.Window<RecruitWindow>());
				if (lsp[i].custom_)
				{
					if(DataProvider.SceneObjProvider.GetRealLocalPlayer().FullPlayerData.vip_level_  >= lsp[i].open_vip_level_)
					{
						items [i]._pos = st;
						st++;
						items [i]._status = 3;
						
						// Solt and the seek_hero_column_ key are both the 1-based column index,
						// the same numbering that FlushGridItem turns back into an array index by
						// subtracting one.
						items [i]._grid.GetComponentsInChildren<UIGridItem>(true)[0].Solt = i + 1;
						items [i]._grid.GetComponentsInChildren<UIGridItem>(true)[0].onClickEvent += ClickItem;
						FullPlayerInfo player_data = DataProvider.LocalFullPlayerData;
						// A saved hero for this slot is shown from its class id alone, with the
						// name colored by quality; an empty slot shows a prompt label.
						if (player_data.servant_bag_data_.seek_hero_column_.ContainsKey((short)(i + 1))) {
							short hero_id = player_data.servant_bag_data_.seek_hero_column_[(short)(i + 1)];
							ServantItemData item = new ServantItemData ();
							ServantAttrCfg heroData = ServantCfgHelper.Instance.GetAttrCfg (hero_id);
							item.class_id_ = hero_id;
							items [i]._grid.GetComponentsInChildren<UIGridItem>(true)[0].ShowName (false);
							items [i]._grid.GetComponentsInChildren<UIGridItem>(true)[0].ShowServantInfo (item, 0);
							items [i]._lock_label.text = ColorCfgHelper.Instance.GetQualityColor((short )heroData.quality_) + heroData.name_;
						} else {
							items [i]._grid.GetComponentsInChildren<UIGridItem>(true)[0].ShowName(false);
							items [i]._grid.GetComponentsInChildren<UIGridItem>(true)[0].ShowServantInfo(null, 0);
							items[i]._lock_label.text = "点击放置武将";
						}
						
						items[i].blue.SetActive(false);
						items[i].green.SetActive(false);
						items[i].backgound.SetActive(false);
						items [i]._grid.GetComponentsInChildren<UIGridItem>(true) [0].gameObject.SetActive (true);
						items [i]._grid.GetComponentsInChildren<UIGridItem>(true) [0].ShowMask (false);
						items[i]._lock_label.gameObject.SetActive(true);
					}
					else
					{
						items [i]._pos = i;
						items[i]._status = 0;
						items[i].blue.SetActive(false);
						items[i].green.SetActive(false);
						items[i].backgound.SetActive(false);
						items [i]._grid.GetComponentsInChildren<UIGridItem>(true) [0].gameObject.SetActive (true);
						items [i]._grid.GetComponentsInChildren<UIGridItem>(true) [0].ShowMask (true);
						// The required VIP level is wrapped in NGUI color markup, [ff0000] to [-],
						// so only the number shows in red.
						items[i]._lock_label.text = "VIP[ff0000]" + lsp[i].open_vip_level_.ToString() + "[-]级开启";
						items[i]._lock_label.gameObject.SetActive(true);
					}
				}
				else if (lsp[i].produce_quality_ == 1)
				{
					items [i]._pos = rednum;
					rednum++;
					items[i]._status = 1;
					items[i].blue.SetActive(false);
					items[i].green.SetActive(true);
					items[i]._grid.GetComponentsInChildren<UIGridItem>(true)[0].ShowServantColor(ServantQualities.EstremeGreen);
					items[i].backgound.SetActive(false);
					items[i]._grid.GetComponentsInChildren<UIGridItem>(true)[0].gameObject.SetActive(true);
				}
				else if (lsp[i].produce_quality_ == 2)
				{
					items[i]._pos = bluenum;
					bluenum++;
					items[i]._status = 2;
					items[i].blue.SetActive(true);
					items[i].green.SetActive(false);
					items[i]._grid.GetComponentsInChildren<UIGridItem>(true)[0].ShowServantColor(ServantQualities.EstremeBlue);
					items[i].backgound.SetActive(false);
					items[i]._grid.GetComponentsInChildren<UIGridItem>(true)[0].gameObject.SetActive(true);
				}
				else
				{
					// A column that is neither custom nor quality 1 or 2 leaves its cell unchanged
					// apart from SetWindow.
					Debug.Log("ServantSeekHeroColumnData is Null!");
				}
				
			}
			
			SetCheckBoxStatus ();
		}
		/// <summary>
		/// Unchecks all three boxes and sets both gold cost labels to 0. When exactly one type is
		/// selected, it checks that box and shows its single and ten costs from the seek type map,
		/// keyed 2, 3 and 4 for left, middle and right.
		/// </summary>
		private void SetCheckBoxStatus()
		{
			long gold = DataProvider.SceneObjProvider.GetRealLocalPlayer().FullPlayerData.gold_money_;
			left_yes.SetActive(false);
			left_no.SetActive(true);
			middle_yes.SetActive(false);
			middle_no.SetActive(true);
			right_yes.SetActive(false);
			right_no.SetActive(true);
			employ_gold_cost_single.text = "0";
			employ_gold_cost_ten.text = "0";
			CoreSystem.Basis.Map<short, ServantSeekHeroType> dict =  ((ServantCfg)GameObj.Configs.ServantCfgHelper.Instance).servant_seek_hero_cfg_.servant_seek_type_;
			
			if(is_left_select && ! is_middle_select && !is_right_select)
			{
				left_yes.SetActive(true);
				left_no.SetActive(false);
				ServantSeekHeroType ssht = dict[2];
				employ_gold_cost_single.gameObject.SetActive(true);
				employ_gold_cost_ten.gameObject.SetActive(true);
				// A cost above current gold is wrapped in red markup. For example, a cost of 200
				// with 1500 gold shows single as 200 and ten as [ff0000]2000[-].
				if(gold < ssht.cost_)
				{
					employ_gold_cost_single.text = "[ff0000]" + ssht.cost_.ToString() + "[-]";
				}
				else
				{
					employ_gold_cost_single.text = ssht.cost_.ToString();
				}
				// The ten cost is always ten times the single cost; no discount is applied.
				if(gold < ssht.cost_ * 10)
				{
					employ_gold_cost_ten.text = "[ff0000]" + (ssht.cost_ * 10).ToString() + "[-]";
				}
				else
				{
					employ_gold_cost_ten.text = (ssht.cost_ * 10).ToString();
				}
			}
			
			if(!is_left_select && is_middle_select && !is_right_select)
			{
				middle_no.SetActive(false);
				middle_yes.SetActive(true);
				ServantSeekHeroType ssht = dict[3];
				employ_gold_cost_single.gameObject.SetActive(true);
				employ_gold_cost_ten.gameObject.SetActive(true);
				if(gold < ssht.cost_)
				{
					employ_gold_cost_single.text = "[ff0000]" + ssht.cost_.ToString() + "[-]";
				}
				else
				{
					employ_gold_cost_single.text = ssht.cost_.ToString();
				}
				if(gold < ssht.cost_ * 10)
				{
					employ_gold_cost_ten.text = "[ff0000]" + (ssht.cost_ * 10).ToString() + "[-]";
				}
				else
				{
					employ_gold_cost_ten.text = (ssht.cost_ * 10).ToString();
				}
			}
			
			if(!is_left_select && !is_middle_select && is_right_select)
			{
				right_no.SetActive(false);
				right_yes.SetActive(true);
				ServantSeekHeroType ssht = dict[4];
				employ_gold_cost_single.gameObject.SetActive(true);
				employ_gold_cost_ten.gameObject.SetActive(true);
				if(gold < ssht.cost_)
				{
					employ_gold_cost_single.text = "[ff0000]" + ssht.cost_.ToString() + "[-]";
				}
				else
				{
					employ_gold_cost_single.text = ssht.cost_.ToString();
				}
				if(gold < ssht.cost_ * 10)
				{
					employ_gold_cost_ten.text = "[ff0000]" + (ssht.cost_ * 10).ToString() + "[-]";
				}
				else
				{
					employ_gold_cost_ten.text = (ssht.cost_ * 10).ToString();
				}
			}
			
		}
		/// <summary>
		/// Click handler for open custom slots; opens the servant pack window in recruit-soul mode
		/// and passes the clicked value as both index arguments.
		/// </summary>
		private void ClickItem(int index)
		{
			UIManager.Show<ServantPackWindow>(MESSAGE_TYPE.RECRUIT_SOUL_WINDOW,index,index,EXE_TYPE.NORMAL);
		}

		/// <summary>
		/// Sets the three fixed gold cost labels and lays out the ring as FlushAllData does, but
		/// without hero content or labels. It also hooks StopRound to the reveal animation's finish
		/// so the marker hides when the reveal ends.
		/// </summary>
		public void Init ()
		{
			CoreSystem.Basis.Map<short, ServantSeekHeroType> dict =  ((ServantCfg)GameObj.Configs.ServantCfgHelper.Instance).servant_seek_hero_cfg_.servant_seek_type_;
			ServantSeekHeroType ssht = dict[2];
			left_gold_cost.text = ssht.cost_.ToString();
			ServantSeekHeroType ssht2 = dict[3];
			middle_gold_cost.text = ssht2.cost_.ToString();
			ServantSeekHeroType ssht3 = dict[4];
			right_gold_cost.text = ssht3.cost_.ToString();
			
			SetCheckBoxStatus ();
			
			int rednum = 0;
			int bluenum = 0;
			int st = 0;

			items = recruitContainer.GetComponentsInChildren<RecruitGridItem> (true);
			showTemplate.AnimationFinishEvent += StopRound;
			List<ServantSeekHeroColumnData> lsp = ((ServantCfg)GameObj.Configs.ServantCfgHelper.Instance).servant_seek_hero_cfg_.servant_seek_column_;
			for (int i = 0; i < lsp.Count; i++) {
				items[i]._grid.GetComponentsInChildren<UIGridItem>(true)[0].SetWindow(UIManager.Window<RecruitWindow>());
				if (lsp[i].custom_)
				{
					if(DataProvider.SceneObjProvider.GetRealLocalPlayer().FullPlayerData.vip_level_  >= lsp[i].open_vip_level_)
					{
						items [i]._pos = st;
						st++;
						items [i]._status = 3;
						
						items [i]._grid.GetComponentsInChildren<UIGridItem>(true)[0].Solt = i + 1;
						items [i]._grid.GetComponentsInChildren<UIGridItem>(true)[0].onClickEvent += ClickItem;
						
						items[i].blue.SetActive(false);
						items[i].green.SetActive(false);
						items[i].backgound.SetActive(false);
						items [i]._grid.GetComponentsInChildren<UIGridItem>(true) [0].gameObject.SetActive (true);
						items [i]._grid.GetComponentsInChildren<UIGridItem>(true) [0].ShowMask (false);
					}
					else
					{
						items [i]._pos = i;
						items[i]._status = 0;
						items[i].blue.SetActive(false);
						items[i].green.SetActive(false);
						items[i].backgound.SetActive(false);
						items [i]._grid.GetComponentsInChildren<UIGridItem>(true) [0].gameObject.SetActive (true);
						items [i]._grid.GetComponentsInChildren<UIGridItem>(true) [0].ShowMask (true);
					}
				}
				else if (lsp[i].produce_quality_ == 1)
				{
					items [i]._pos = rednum;
					rednum++;
					items[i]._status = 1;
					items[i].blue.SetActive(false);
					items[i].green.SetActive(true);
					items[i]._grid.GetComponentsInChildren<UIGridItem>(true)[0].ShowServantColor(ServantQualities.EstremeGreen);
					items[i].backgound.SetActive(false);
					items[i]._grid.GetComponentsInChildren<UIGridItem>(true)[0].gameObject.SetActive(true);
				}
				else if (lsp[i].produce_quality_ == 2)
				{
					items[i]._pos = bluenum;
					bluenum++;
					items[i]._status = 2;
					items[i].blue.SetActive(true);
					items[i].green.SetActive(false);
					items[i]._grid.GetComponentsInChildren<UIGridItem>(true)[0].ShowServantColor(ServantQualities.EstremeBlue);
					items[i].backgound.SetActive(false);
					items[i]._grid.GetComponentsInChildren<UIGridItem>(true)[0].gameObject.SetActive(true);
				}
				else
				{
					Debug.Log("ServantSeekHeroColumnData is Null!");
				}

			}
		}
		/// <summary>
		/// Toggles left and clears the other two, so a second press on the same box leaves nothing
		/// selected.
		/// </summary>
		void OnPressLeft(UIEventDispatcher sender)
		{
			is_left_select = !is_left_select;
			is_middle_select = false;
			is_right_select = false;
			
			SetCheckBoxStatus();
		}
		void OnPressMiddle(UIEventDispatcher sender)
		{
			is_left_select = false;
			is_middle_select = !is_middle_select;
			is_right_select = false;
			
			SetCheckBoxStatus();
		}
		void OnPressRight(UIEventDispatcher sender)
		{
			is_left_select = false;
			is_middle_select = false;
			is_right_select = !is_right_select;
			
			SetCheckBoxStatus();
		}
		/// <summary>
		/// Maps the checkbox choice to a seek type (1 with none, 2 to 4 from left to right),
		/// requires at least one token, disables both buttons and sends a count-1 recruit event.
		/// </summary>
		void OnPressSingle(UIEventDispatcher sender)
		{
			int typevalue = 1;
			if(is_left_select)
			{
				typevalue = 2;
			}
			else if(is_middle_select)
			{
				typevalue = 3;
			}
			else if(is_right_select)
			{
				typevalue = 4;
			}
			ServantSeekHeroType servant_seek_hero_cfg_ = null;
			((ServantCfg)GameObj.Configs.ServantCfgHelper.Instance).servant_seek_hero_cfg_.servant_seek_type_.Begin();
			while(((ServantCfg)GameObj.Configs.ServantCfgHelper.Instance).servant_seek_hero_cfg_.servant_seek_type_.Next())
			{
				servant_seek_hero_cfg_ = ((ServantCfg)GameObj.Configs.ServantCfgHelper.Instance).servant_seek_hero_cfg_.servant_seek_type_.Value;
			}
			// The token counted is the item of the last seek type entry, the same item that
			// FlushAllData and Update display.
			if(DataProvider.SceneObjProvider.GetRealLocalPlayer().GetItemCount(servant_seek_hero_cfg_.seek_item_classid_) < 1)
			{
				FlyTipsWindow.PushFlyTips("招贤令不足");
				return;
			}
			_btn_ctrl_1.Disabled = true;
			_btn_ctrl_2.Disabled = true;
			UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.RECRUIT_SOUL_ONE,(sbyte)typevalue ,(sbyte)1);
		}
		/// <summary>
		/// Uses the same type mapping as OnPressSingle but needs 10 tokens. It stores the type in
		/// temp_id for a later repeat, disables only _btn_ctrl_2 and sends a count of 10.
		/// </summary>
		void OnPressTen(UIEventDispatcher sender)
		{
			int typevalue = 1;
			if(is_left_select)
			{
				typevalue = 2;
			}
			else if(is_middle_select)
			{
				typevalue = 3;
			}
			else if(is_right_select)
			{
				typevalue = 4;
			}
			ServantSeekHeroType servant_seek_hero_cfg_ = null;
			((ServantCfg)GameObj.Configs.ServantCfgHelper.Instance).servant_seek_hero_cfg_.servant_seek_type_.Begin();
			while(((ServantCfg)GameObj.Configs.ServantCfgHelper.Instance).servant_seek_hero_cfg_.servant_seek_type_.Next())
			{
				servant_seek_hero_cfg_ = ((ServantCfg)GameObj.Configs.ServantCfgHelper.Instance).servant_seek_hero_cfg_.servant_seek_type_.Value;
			}
			if(DataProvider.SceneObjProvider.GetRealLocalPlayer().GetItemCount(servant_seek_hero_cfg_.seek_item_classid_) < 10)
			{
				FlyTipsWindow.PushFlyTips("招贤令不足");
				return;
			}
			temp_id = typevalue;
			_btn_ctrl_2.Disabled = true;
			UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.RECRUIT_SOUL_ONE,(sbyte)typevalue ,(sbyte)10);
		}
		/// <summary>
		/// Places a servant in a custom slot. _t_pos is 1-based like Solt, so slot 1 maps to
		/// items[0]. A found servant's class id goes into _classid for the stop test in
		/// OnEnterNext, and FlushAllData then redraws the whole panel.
		/// </summary>
		public void FlushGridItem(sbyte _t_pos,long _t_guid)
		{
			RecruitGridItem item = items [_t_pos- 1];
			
			item._grid.GetComponentsInChildren<UIGridItem>(true)[0].SetWindow(UIManager.Window<RecruitWindow>());
			
			ServantItemData player_data = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetServantData(_t_guid);
			
			if (player_data != null) {
				item._classid = player_data.class_id_;
				
				item._grid.GetComponentsInChildren<UIGridItem> (true) [0].ShowServantInfo (player_data, 0);
				
			} else {
				item._grid.GetComponentsInChildren<UIGridItem> (true) [0].ShowServantInfo (null, 0);
			}
			FlushAllData ();
		}

		/// <summary>
		/// Puts the marker on cell 0 and starts stepping; clearing _one_round here means the first
		/// lap can never stop.
		/// </summary>
		public void StartRound()
		{
			target.transform.position = new Vector3(items[0].gameObject.transform.position.x, items[0].gameObject.transform.position.y, items[0].gameObject.transform.position.z);
			target.SetActive (true);
			index = 0;
			_one_round = false;
			isRun = true;

		}

		public void StopRound()
		{
			target.SetActive (false);
		}

		/// <summary>
		/// After each 0.1 seconds of frame time, it moves the marker to the current index and then
		/// advances the index. After cell 15 it wraps to 0, marks a lap as done and rolls _r. At a
		/// steady frame rate the first lap takes 16 × 0.1 = 1.6 seconds before any stop is
		/// possible.
		/// </summary>
		public void UpdateRound()
		{
			if (isRun) {
				elapse += Time.deltaTime;
				if (elapse >= 0.1f) {
					elapse = 0.0f;
					
					OnEnterNext ();

					index ++;

					if(index == 16)
					{
						_one_round = true;
						_r = UnityEngine.Random.Range(0,4);
						index = 0;
					}


				}
			}

		}
		/// <summary>
		/// Each frame, it steps the marker, then rereads the token count and gold and rewrites
		/// their labels only when they differ from the cached values.
		/// </summary>
		void Update()
		{
			UpdateRound ();
			ServantSeekHeroType servant_seek_hero_cfg_ = null;
			((ServantCfg)GameObj.Configs.ServantCfgHelper.Instance).servant_seek_hero_cfg_.servant_seek_type_.Begin();
			while(((ServantCfg)GameObj.Configs.ServantCfgHelper.Instance).servant_seek_hero_cfg_.servant_seek_type_.Next())
			{
				servant_seek_hero_cfg_ = ((ServantCfg)GameObj.Configs.ServantCfgHelper.Instance).servant_seek_hero_cfg_.servant_seek_type_.Value;
			}
			int temp_count = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetItemCount(servant_seek_hero_cfg_.seek_item_classid_);
			if(temp_count != employ_count)
			{
				employ_num.text = temp_count.ToString();
				employ_count = temp_count;
			}

			long money = DataProvider.SceneObjProvider.GetRealLocalPlayer ().FullPlayerData.gold_money_;
			if (money != money_count) {
				
				gold_num.text = money.ToString ();
				money_count = money;
			}
		}

		/// <summary>
		/// Moves the marker onto items[index]. After the first lap, it tests whether this cell is
		/// where the draw lands; if so, it grays the recruit window, plays the hero reveal with a
		/// 5-second argument and stops stepping.
		/// </summary>
		private void OnEnterNext()
		{
			Vector3 vec3 = new Vector3(items[index].gameObject.transform.position.x, items[index].gameObject.transform.position.y, items[index].gameObject.transform.position.z);
			target.transform.position = vec3;
			if (_one_round) {

				short classid = 0;
				// Only the last key of classid_ is used; an empty map leaves classid at 0.
				_misc_data.classid_.Begin();
				while(_misc_data.classid_.Next())
				{
					classid = _misc_data.classid_.Key;
				}
				ServantAttrCfg heroData = ServantCfgHelper.Instance.GetAttrCfg (classid);
				RecruitGridItem item = items[index];
				// Custom cells (status 0 or 3) stop when their stored _classid is the drawn hero.
				// Green and blue cells stop only when their _pos equals this lap's _r and the hero
				// quality matches their color; for example, _r 2 with a quality 1 hero stops at
				// the green cell with _pos 2. If no cell has that _pos, the marker keeps going
				// until a later lap rolls a reachable _r.
				if(item._status == 0 || item._status == 3)
				{
					if(item._classid == classid)
					{
						UIManager.Window<RecruitWindow>().gray_mask.SetActive(true);
						showTemplate.SetWindow(UIManager.Window<RecruitWindow>());
						showTemplate.PlayAnimation(classid, true, false, 5.0f, true, 0);
						isRun = false;
					}
				}

				if(item._status == 1 && _r == item._pos && heroData.quality_ == 1)
				{
					UIManager.Window<RecruitWindow>().gray_mask.SetActive(true);
					showTemplate.SetWindow(UIManager.Window<RecruitWindow>());
					showTemplate.PlayAnimation(classid, true, false, 5.0f, true, 0);
					isRun = false;
				}
				else if(item._status == 2 && _r == item._pos && heroData.quality_ == 2)
				{
					UIManager.Window<RecruitWindow>().gray_mask.SetActive(true);
					showTemplate.SetWindow(UIManager.Window<RecruitWindow>());
					showTemplate.PlayAnimation(classid, true, false, 5.0f, true, 0);
					isRun = false;
				}

			}
		}

	}
}
