/*
 * Renders one talent row in a list view. FillData either blanks the row or shows the full node,
 * then fills name, quality, level, type, description, fate marker and owner from the talent and
 * buff configs, and picks which action button to show. InitTalentCell must run before FillData
 * gets an item, because it binds the grid item that FillStaticItemData draws into. The item and
 * window data saved by FillData are read later by the click handlers, which open the popup,
 * level-up or handbook windows, or raise REPLACE_TALENT.
 */
using CoreSystem.Assistant;
using CoreSystem.Basis;
using GameObj;
using GameObj.Assistant;
using GameObj.Configs;
using UnityEngine;
using UserInterface.Basis;
using UserInterface.Controls;
using UserInterface.Data;
using UserInterface.Events;

namespace UserInterface.Windows
{
	[AddComponentMenu("SylaNo/UIElement/TalentListItemTemplate")]
	public sealed class TalentListItemTemplate : UIListViewItem
	{
		[SerializeField]
		private GameObject mFullNode = null;

		[SerializeField]
		private GameObject mFullDefault = null;

		[SerializeField]
		private GameObject mFullLink = null;

		[SerializeField]
		private UILabel mNameLabel = null;

		[SerializeField]
		private UISprite mQualitySprite = null;

		[SerializeField]
		private UILabel mLevelLabel = null;

		[SerializeField]
		private UISprite mTypeSprite = null;

		[SerializeField]
		private UILabel mDescLabel = null;

		[SerializeField]
		private UILabel mOwnerLabel = null;

		[SerializeField]
		private GameObject mEquipBtn = null;

		[SerializeField]
		private GameObject mLevelUpBtn = null;

		[SerializeField]
		private GameObject mNullNode = null;

		/// <summary>
		/// Set only by InitTalentCell. It stays null if that method gets an empty array.
		/// </summary>
		private UIGridItem mGridItem = null;

		private ItemDataBase mCurData = null;

		private TalentWindowDataBase mTalentPackWindowData = null;

		/// <summary>
		/// Blank-row form. Clears the saved item and window data, so click handlers must not run on
		/// an emptied row.
		/// </summary>
		public void FillData()
		{
			ShowNullNode();
			mCurData = null;
			mTalentPackWindowData = null;
		}

		/// <summary>
		/// A null item still shows the full node, but with the link child in place of the default
		/// child. mCurData is not cleared in that case. dataBase is read only when itemData is
		/// non-null.
		/// </summary>
		public void FillData(UIWindow win, ItemDataBase itemData, TalentWindowDataBase dataBase)
		{
			if (itemData != null)
			{
				ShowFullNode(bol: true);
				mCurData = itemData;
				mTalentPackWindowData = dataBase;
				FillStaticItemData(win, itemData, dataBase.mTargetGuid);
				ShowButton(dataBase.mBtnType);
			}
			else
			{
				ShowFullNode(bol: false);
			}
		}

		/// <summary>
		/// Checks equip first, then level-up. It gives null when ShowButton has hidden both
		/// buttons.
		/// </summary>
		public Transform GetFunButton
		{
			get
			{
				if (mEquipBtn.gameObject.activeSelf)
				{
					return mEquipBtn.gameObject.transform;
				}
				if (mLevelUpBtn.gameObject.activeSelf)
				{
					return mLevelUpBtn.gameObject.transform;
				}
				return null;
			}
		}

		private void FillStaticItemData(UIWindow win, ItemDataBase itemData, long targetGuid)
		{
			LocalPlayer realLocalPlayer = DataProvider.SceneObjProvider.GetRealLocalPlayer();
			mGridItem.SetWindow(win);
			mGridItem.ShowTalentInfo(itemData, 0);
			mGridItem.ShowFate(false);
			// This level is also the key into the buff's per-level table below. With no matching
			// entry, only a warning is logged and the description label keeps its previous text.
			short num = TalentCfgHelper.Instance.GetLevel(itemData);
			mLevelLabel.text = num.ToString();
			TalentCfgData talentCfg = TalentCfgHelper.Instance.Get(itemData.class_id_);
			// With no talent config, only the level and grid item are refreshed. Name,
			// description, sprites and owner keep whatever the previous fill left.
			if (talentCfg != null)
			{
				UILabel nameLabel = mNameLabel;
				ColorCfgHelper instance = ColorCfgHelper.Instance;
				int quality_ = talentCfg.quality_;
				nameLabel.text = instance.GetQualityColor((short)quality_) + talentCfg.name_;
				BuffCfgDataHelper buffCfg = BuffCfgHelper.Instance.Get(talentCfg.buff_id_);
				if (buffCfg != null)
				{
					if (buffCfg.levelsData.ContainsKey((int)num))
					{
						mDescLabel.text = buffCfg.levelsData[(int)num].data.description_;
					}
					else
					{
						DebugHelper.LogWarning("天赋对应等级说明查询失败：" + num);
					}
				}
				mQualitySprite.spriteName = "T_UI_Text_3" + talentCfg.quality_.ToString();
				if (talentCfg.attr_type_ == -1)
				{
					mTypeSprite.spriteName = "T_UI_Text_61";
				}
				else
				{
					mTypeSprite.spriteName = "T_UI_Text_62";
				}
				// A target guid above 100 is looked up as servant data, and the fate marker
				// reflects whether this talent counts as a fate member for it. Otherwise the
				// marker stays off.
				if (targetGuid > 100)
				{
					ServantItemData servantData = realLocalPlayer.GetServantData(targetGuid);
					bool isFateMember = CalcFunctionHelper.Instance.IsFateMember(itemData.class_id_, 3, servantData);
					mGridItem.ShowFate(isFateMember);
				}
				else
				{
					mGridItem.ShowFate(false);
				}
				// Owner guid 1 shows the local player's name and 0 clears the label. Values above
				// 100 resolve a servant's name through its attribute config. Any other value, or a
				// failed lookup, leaves the label empty.
				if (itemData.owner_guid_ == 1)
				{
					mOwnerLabel.text = Localization.Get("EquipOwner") + ((CreatureInfo)DataProvider.LocalFullPlayerData).name_;
					return;
				}
				if (itemData.owner_guid_ == 0)
				{
					mOwnerLabel.text = string.Empty;
					return;
				}
				if (itemData.owner_guid_ > 100)
				{
					ServantItemData servantData2 = realLocalPlayer.GetServantData(itemData.owner_guid_);
					if (servantData2 != null)
					{
						ServantAttrCfg attrCfg = ServantCfgHelper.Instance.GetAttrCfg(servantData2.class_id_);
						if (attrCfg != null)
						{
							mOwnerLabel.text = Localization.Get("EquipOwner") + attrCfg.name_;
						}
						else
						{
							mOwnerLabel.text = string.Empty;
						}
					}
					else
					{
						mOwnerLabel.text = string.Empty;
					}
				}
				else
				{
					mOwnerLabel.text = string.Empty;
				}
			}
		}

		/// <summary>
		/// bol true shows the default child and hides the link child, and false does the reverse.
		/// activeSelf is checked before each SetActive so objects already in the wanted state are
		/// left untouched.
		/// </summary>
		private void ShowFullNode(bool bol)
		{
			if (!mFullNode.activeSelf)
			{
				mFullNode.SetActive(true);
			}
			if (mNullNode.activeSelf)
			{
				mNullNode.SetActive(false);
			}
			if (mFullDefault.activeSelf != bol)
			{
				mFullDefault.SetActive(bol);
			}
			if (mFullLink.activeSelf == bol)
			{
				mFullLink.SetActive(!bol);
			}
		}

		private void ShowNullNode()
		{
			if (!mNullNode.activeSelf)
			{
				mNullNode.SetActive(true);
			}
			if (mFullNode.activeSelf)
			{
				mFullNode.SetActive(false);
			}
		}

		/// <summary>
		/// Shows at most one of the two buttons. Any type other than equip or level-up hides both.
		/// </summary>
		private void ShowButton(sbyte btnType)
		{
			if (btnType == TalentWindowDataBase.BTN_EQUIP)
			{
				if (mLevelUpBtn.activeSelf)
				{
					mLevelUpBtn.SetActive(false);
				}
				if (!mEquipBtn.activeSelf)
				{
					mEquipBtn.SetActive(true);
				}
			}
			else if (btnType == TalentWindowDataBase.BTN_LEVEL_UP)
			{
				if (mEquipBtn.activeSelf)
				{
					mEquipBtn.SetActive(false);
				}
				if (!mLevelUpBtn.activeSelf)
				{
					mLevelUpBtn.SetActive(true);
				}
			}
			else
			{
				if (mEquipBtn.activeSelf)
				{
					mEquipBtn.SetActive(false);
				}
				if (mLevelUpBtn.activeSelf)
				{
					mLevelUpBtn.SetActive(false);
				}
			}
		}

		/// <summary>
		/// Uses only the first object. It centres the object, gives it slot 1 and routes its clicks
		/// to OnTalenIconClick.
		/// </summary>
		private void InitTalentCell(GameObject[] gos)
		{
			if (gos.Length > 0)
			{
				gos[0].gameObject.transform.localPosition = Vector3.zero;
				mGridItem = gos[0].gameObject.GetComponent<UIGridItem>();
				mGridItem.Solt = 1;
				mGridItem.onClickEvent += new Param1Handler<int>(OnTalenIconClick);
			}
		}

		/// <summary>
		/// Both branches open the same popup. Only the equip branch passes a callback. That
		/// callback reads mCurData when it runs, not when the popup opens.
		/// </summary>
		private void OnTalenIconClick(int solt)
		{
			if (mTalentPackWindowData.mBtnType == TalentWindowDataBase.BTN_LEVEL_UP)
			{
				UIManager.Show<TalentPopUpWindow>(new object[1]
				{
					new TalentPopUpWindowData(mTalentPackWindowData.mTargetGuid, mCurData, TalentPopUpWindowData.ITEM_POS_OTHER, TalentPopUpWindowData.BUTTON_TYPE_LEVELUP, null)
				});
			}
			else if (mTalentPackWindowData.mBtnType == TalentWindowDataBase.BTN_EQUIP)
			{
				UIManager.Show<TalentPopUpWindow>(new object[1]
				{
					new TalentPopUpWindowData(mTalentPackWindowData.mTargetGuid, mCurData, TalentPopUpWindowData.ITEM_POS_OTHER, TalentPopUpWindowData.BUTTON_TYPE_EQUIP, new DefaultEventHandler(() =>
					{
						OnEquipEventHandle(mCurData);
					}))
				});
			}
		}

		private void OnUseBtnClick(UIEventDispatcher sender)
		{
			OnEquipEventHandle(mCurData);
		}

		/// <summary>
		/// Sends the row's window data together with the chosen item, so the listener knows both
		/// the context and the talent.
		/// </summary>
		private void OnEquipEventHandle(ItemDataBase dataBase)
		{
			UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.REPLACE_TALENT, new object[] { mTalentPackWindowData, dataBase });
		}

		private void OnLevelUpBtnClick(UIEventDispatcher sender)
		{
			UIManager.Show<TalentLevelUpWindow>(new object[2] { mCurData, 1L });
		}

		/// <summary>
		/// Passes 1 and the tab index currently selected in the open TalentWindow.
		/// </summary>
		private void OnLinkToAtlasHandBookWindow(UIEventDispatcher sender)
		{
			UIManager.Show<AtlasHandBookWindow>(new object[2]
			{
				1,
				UIManager.Window<TalentWindow>().mTabControl.selectIndex
			});
		}
	}
}
