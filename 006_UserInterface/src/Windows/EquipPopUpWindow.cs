/*
 * Fills a popup with the details of one equipment item and sets which of its action buttons are
 * shown. OnRefresh reads the item and a mode flag from requestDataArray and passes them to
 * RefreshData. RefreshData writes the text into the hidden serialized string fields, sets the
 * star, quality, slot and icon visuals, places the button groups, and then asks the data binders
 * to refresh. equipIcon is assigned only in OnDuplicateEnd, so that must run before RefreshData.
 * The click handlers hide this window and open the next window only after the hide finishes.
 */
using UnityEngine;
using System.Collections.Generic;
using CoreSystem.Basis;
using UserInterface.Events;
using UserInterface.Basis;
using UserInterface.Controls;
using UserInterface.Data;
using GameObj.Configs;
using GameObj.Assistant;

namespace UserInterface.Windows
{
    [AddComponentMenu("SylaNo/UIWindows/EquipPopUpWindow")]
    public class EquipPopUpWindow : UIWindow
    {
        #region Inspector members

        /// <summary>
        /// Button groups switched by the flag in RefreshData. Indices 0 to 3 are used, and index 3
        /// is hidden in every handled flag.
        /// </summary>
        [SerializeField]
        private List<GameObject> differPart = null;

        [SerializeField]
        private UISprite equipPos = null;

        [SerializeField]
        private UISprite equipQuality = null;

        [SerializeField]
        private GameObject equipStarRoot = null;

        [SerializeField]
        private GameObject equiperNameRoot = null;

        /// <summary>
        /// Anchor objects whose positions are copied onto differPart entries. Indices 0 to 2 are
        /// read.
        /// </summary>
        [SerializeField]
        private List<GameObject> funBtnPos = null;

        #endregion

        #region Private Members

        /// <summary>
        /// Grid item that draws the item icon. It stays null until OnDuplicateEnd stores a clone.
        /// </summary>
        private UIGridItem equipIcon = null;

        private ItemDataBase itemdata = null;

        /// <summary>
        /// Text fields from here on are filled only by RefreshData, which then calls
        /// RefreshDataBinders.
        /// </summary>
        [SerializeField]
        [HideInInspector]
        protected string equipName = string.Empty;

        [SerializeField]
        [HideInInspector]
        protected string equipProperty = string.Empty;

        [SerializeField]
        [HideInInspector]
        protected string equipPropertyType = string.Empty;

        [SerializeField]
        [HideInInspector]
        protected string equipAttachProperty = string.Empty;

        [SerializeField]
        [HideInInspector]
        protected string equipBeginVaule = string.Empty;

        [SerializeField]
        [HideInInspector]
        protected string equipGrowUpVaule = string.Empty;

        [SerializeField]
        [HideInInspector]
        protected string equipDesc = string.Empty;

        [SerializeField]
        [HideInInspector]
        protected string equipOwner = string.Empty;

        #endregion
        
        #region Protected Method

        protected override bool OnInitialized()
        {
            return base.OnInitialized();
        }
        protected override void OnRefresh()
        {
            // Slot 0 must hold an ItemDataBase. Otherwise `as` yields null and RefreshData throws
            // on class_id_. Slot 1 must hold a boxed int, or the cast throws InvalidCastException.
            ItemDataBase itemd = requestDataArray[0] as ItemDataBase;
            int type = (int)requestDataArray[1];

            RefreshData(itemd, type);

            base.OnRefresh();
        }
        protected override void OnPreShow()
        {
            base.OnPreShow();
        }
        /// <summary>
        /// The same hash is sent to GuideManager on show and on hide, so the two notifications
        /// refer to the same window.
        /// </summary>
        private int GuideWindowID = "EquipPopUpWindow".GetHashCode();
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

        #endregion

        #region Internal Method
		
		/// <summary>
		/// The flag chooses the button layout. Flags 0, 2 and 3 give one layout and flag 1 gives
		/// another; any other value leaves differPart as it was.
		/// </summary>
		public void RefreshData(ItemDataBase itemdata, int flag)
        {
            this.itemdata = itemdata;
            ItemCfgDataHelper data = ItemCfgHelper.Instance.Get(itemdata.class_id_);
            // With no item config the method returns before changing anything, so every field and
            // visual keeps the previous item's values.
            if (data == null)
                return;
            short quality = CalcFunctionHelper.Instance.GetEquipExAttr(2, itemdata);
            short star = CalcFunctionHelper.Instance.GetEquipExAttr(1, itemdata);
            short lv = CalcFunctionHelper.Instance.GetEquipExAttr(0, itemdata);
            // The strengthen level is appended only when it is nonzero. For example, name "Blade"
            // at level 3 gives the quality color prefix plus "Blade + 3", and at level 0 only the
            // colored "Blade".
            if (lv != 0)
            {
                equipName = ColorCfgHelper.Instance.GetQualityColor(quality) + data.data.name_ + " + " + lv;
            }
            else
            {
                equipName = ColorCfgHelper.Instance.GetQualityColor(quality) + data.data.name_;
            }
            // Only the first attribute with a nonzero value is shown. If every value is zero,
            // equipProperty and equipPropertyType are left unassigned and attr_type_ stays 0.
            sbyte attr_type_ = 0;
            for (int i = 0; i < itemdata.attrs_.Count; i++)
            {
                if (itemdata.attrs_[i].val_ != 0)
                {
                    equipProperty = "+" + itemdata.attrs_[i].val_;
                    equipPropertyType = Localization.Get("PlayProperyName" + itemdata.attrs_[i].attr_type_);
                    attr_type_ = itemdata.attrs_[i].attr_type_;
                    break;
                }
            }

            // Cleared first because the loop below appends to it.
            equipAttachProperty = string.Empty ;
            for(int i = 0; i < itemdata.rate_attrs_.Count; i++)
            {
                if(itemdata.rate_attrs_[i].val_ != 0)
                {
                    // Each nonzero rate attribute adds its localized name, "+", val_/100 and "%",
                    // followed by three spaces. For example, a val_ of 500 gives "+5%   ".
                    equipAttachProperty += Localization.Get("PlayProperyName" + itemdata.rate_attrs_[i].attr_type_) +
                        "+" + (itemdata.rate_attrs_[i].val_ / 100) + "%   ";

                }
            }

            // Both the base value and the growth value use the attr_type_ chosen by the loop
            // above. The growth value is formatted to two decimals, so 1.5 becomes "1.50".
            equipBeginVaule = CalcFunctionHelper.Instance.EquipBaseAttr(quality, itemdata.class_id_, attr_type_).ToString();
            equipGrowUpVaule = string.Format("{0:f2}",CalcFunctionHelper.Instance.EquipStrengthenUpAttr(quality, itemdata.class_id_, attr_type_));

            equipDesc = data.data.tips_;

            bool is_equiped = false;
			// The owner is found by matching the item's owner_guid_ against the guid of each
			// servant in the local player's servant bag. The first match wins.
			List<ServantItemData> servant_item_list_ = DataProvider.LocalFullPlayerData.servant_bag_data_.items_;
            for(int i = 0 ;i < servant_item_list_.Count;i++)
            {
                if(itemdata.owner_guid_ == servant_item_list_[i].guid_)
                {
                    ServantAttrCfg sacds  = ServantCfgHelper.Instance.GetAttrCfg(servant_item_list_[i].class_id_);
                    equipOwner = Localization.Get("EquipOwner") + sacds.name_ ;
                    is_equiped = true;
                    break;
                }
            }

            // equipOwner is written only when an owner is found. When none is found the root is
            // hidden, so stale owner text is not shown.
            if(is_equiped)
            {
                equiperNameRoot.SetActive(true);
            }
            else
            {
                equiperNameRoot.SetActive(false);
            }

            ShowStar(star);
            // Sprite names are formed by concatenation. For example, quality 2 gives
            // "T_UI_Text_32".
            equipQuality.spriteName = "T_UI_Text_3" + quality;
            equipPos.spriteName = "T_UI_Text_4" + data.equipData.equip_pos_;
            equipIcon.ShowItemInfo(itemdata, 9);

            // Flags 0, 2 and 3 show only differPart[2] at funBtnPos[2]. Flag 1 shows differPart[0]
            // and differPart[1] at funBtnPos[0] and funBtnPos[1].
            if (flag == 0)
            {
                differPart[0].SetActive(false);
                differPart[1].SetActive(false);
                differPart[2].SetActive(true);
                differPart[3].SetActive(false);

                differPart[2].transform.position = funBtnPos[2].transform.position;
             }
            else if (flag == 1)
            {
                differPart[0].SetActive(true);
                differPart[1].SetActive(true);
                differPart[2].SetActive(false);
                differPart[3].SetActive(false);

                differPart[0].transform.position = funBtnPos[0].transform.position;
                differPart[1].transform.position = funBtnPos[1].transform.position;
            }
            else if (flag == 2)
            {
                differPart[0].SetActive(false);
                differPart[1].SetActive(false);
                differPart[2].SetActive(true);
                differPart[3].SetActive(false);
                differPart[2].transform.position = funBtnPos[2].transform.position;

            }
            else if (flag == 3)
            {
                differPart[0].SetActive(false);
                differPart[1].SetActive(false);
                differPart[2].SetActive(true);
                differPart[3].SetActive(false);
                differPart[2].transform.position = funBtnPos[2].transform.position;

            }

            RefreshDataBinders(UIDataRefreshRate.WindowRefresh);
        }

        #endregion

        #region Events

        /// <summary>
        /// Each clone that carries a UIGridItem is bound to this window type's instance and stored
        /// as equipIcon. If there are several clones, the last one is kept.
        /// </summary>
        private void OnDuplicateEnd(Object[] items)
        {
            if (items == null) return;
            UIWindow window = UIManager.Window<EquipPopUpWindow>();
            for (int i = 0; i < items.Length; i++)
            {
                GameObject clone = items[i] as GameObject;
                if (clone == null)
                    continue;
                UIGridItem elf = clone.GetComponent<UIGridItem>();
                if (elf == null)
                    continue;
                elf.SetWindow(window);
                equipIcon = elf;
            }
        }

        /// <summary>
        /// The handler removes itself when it runs, so BackPackWindow is opened once, after this
        /// window's post-hide event.
        /// </summary>
        private void OnClickChange(UIEventDispatcher send)
        {
            UIManager.Hide<EquipPopUpWindow>();
            DefaultHandler PostHideHandler = null;
            PostHideHandler = () =>
            {
                this.PostHideEvent -= PostHideHandler;
                UIManager.Show<BackPackWindow>(true);
            };
            this.PostHideEvent += PostHideHandler;
        }

        /// <summary>
        /// The grow-up window is opened with the item's guid_, read from itemdata at the moment the
        /// post-hide handler runs.
        /// </summary>
        private void OnClickGrowUp(UIEventDispatcher send)
        {
            UIManager.Hide<EquipPopUpWindow>();
            DefaultHandler PostHideHandler = null;
            PostHideHandler = () =>
            {
                this.PostHideEvent -= PostHideHandler;
                UIManager.Show<EquipGrowUpWindow>(itemdata.guid_);
            };
            this.PostHideEvent += PostHideHandler;
        }

        #endregion

        #region Private Method

        /// <summary>
        /// Star sprites are looked up under equipStarRoot, inactive ones included. The first num
        /// sprites are marked and the rest get "_01". With 5 sprites and num 3, sprites 0 to 2 get
        /// "_03" and 3 to 4 get "_01". With num 7, sprites 0 and 1 get "_04" because i+5&lt;7, and
        /// 2 to 4 get "_03".
        /// </summary>
        private void ShowStar(int num)
        {
            if (equipStarRoot == null)
                return;
            UISprite[] sprites = equipStarRoot.GetComponentsInChildren<UISprite>(true);
            int starLevel = 3;
            for (int i = 0; i < sprites.Length; i++)
            {
                if (i < num)
                {
					if(i + sprites.Length < num)
					{
	                    sprites[i].spriteName = "UI_Common_Star_0" + ( starLevel + 1 );
					}
					else
					{
						sprites[i].spriteName = "UI_Common_Star_0" + starLevel;
					}
                }
                else
                {
                    sprites[i].spriteName = "UI_Common_Star_01";
                }
            }
        }

        #endregion
    }
}
