/*
 * Renders one equipment cell of the backpack list. SetEquipInfo either switches to the empty view
 * or fills in the name with quality color, the star row, the first nonzero attribute, fight point,
 * owner and slot sprites, and picks one of two function buttons. When the grid item arrives in
 * OnDuplicateEnd, it is bound to the BackPackWindow, and its clicks are forwarded through
 * ClickEquipIconEvent with the stored guid. GetFunBtn lets the guide find the visible button.
 */
using CoreSystem.Basis;
using GameObj;
using GameObj.Assistant;
using GameObj.Configs;
using UnityEngine;
using System.Collections.Generic;
using UserInterface.Basis;
using UserInterface.Controls;
using UserInterface.Data;
using UserInterface.Events;

namespace UserInterface.Windows
{
    [AddComponentMenu("SylaNo/UIElement/EquipTemplate")]
    public class EquipTemplate : UIDataSource
    {
        #region Data


        /// <summary>
        /// Indices 0, 2, 3, 4 and 5 are written: name, attribute name, attribute value, fight point
        /// and owner text.
        /// </summary>
        [SerializeField]
        private List<UILabel> valueText = null;

        [SerializeField]
        private GameObject equipStarRoot = null;

        /// <summary>
        /// Index 0 is shown in normal mode, index 1 in change mode.
        /// </summary>
        [SerializeField]
        private List<GameObject> funBtn = new List<GameObject>();

        /// <summary>
        /// Index 0 is the filled view, index 1 the empty view.
        /// </summary>
        [SerializeField]
        private List<GameObject> showType = new List<GameObject>();

        [SerializeField]
        private UISprite equipQuality = null;

        [SerializeField]
        private UISprite equipPos = null;

        /// <summary>
        /// 物品
        /// </summary>
        private UIGridItem equipItem = null;


        /// <summary>
        /// -1 marks an empty cell, and ClickItem then raises nothing.
        /// </summary>
        private long equipGuid = -1;

        /// <summary>
        /// 打开装备详情的Event
        /// </summary>
        public event Param1Handler<long> ClickEquipIconEvent;
        #endregion

        #region Function
        public long EquipGuid
        {
            get
            {
                return equipGuid;
            }
        }

        public void SetEquipInfo(ItemDataBase equipitemdata  , bool flag = false)
        {
            // Null data shows the empty view and clears the guid, leaving the other labels as they
            // were.
            if (equipitemdata == null)
            {
                showType[0].SetActive(false);
                showType[1].SetActive(true);
                this.equipGuid = -1;
                return;
            }

            showType[0].SetActive(true);
            showType[1].SetActive(false);
            this.equipItem.ShowItemInfo(equipitemdata, 9);

            // The fate marker is shown only when the servant given by ChangeEquiper exists and the
            // item is a fate member for it.
            ServantItemData servantdata = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetServantData(DataProvider.EnvDataMgr.ChangeEquiper);
            if (servantdata != null)
            {
                if (CalcFunctionHelper.Instance.IsFateMember(equipitemdata.class_id_, 2, servantdata))
                {
                    this.equipItem.ShowFate(true);
                }
                else
                {
                    this.equipItem.ShowFate(false);
                }
            }
            else
            {
                this.equipItem.ShowFate(false);
            }
            // Three extra attribute values read from the item drive the quality color, the star
            // count and the plus suffix.
            short equipquality = CalcFunctionHelper.Instance.GetEquipExAttr(2, equipitemdata);
            short equiplev = CalcFunctionHelper.Instance.GetEquipExAttr(1, equipitemdata);
            short equiptype = CalcFunctionHelper.Instance.GetEquipExAttr(0, equipitemdata);
            ItemCfgDataHelper newitemcfgdata = ItemCfgHelper.Instance.Get(equipitemdata.class_id_);
            // A nonzero suffix value is appended: a value of 3 gives the colored name followed by
            // " + 3".
            if (equiptype != 0)
            {
                this.valueText[0].text = ColorCfgHelper.Instance.GetQualityColor(equipquality) + newitemcfgdata.data.name_ + " + " + equiptype.ToString();
            }
            else
            {
                this.valueText[0].text = ColorCfgHelper.Instance.GetQualityColor(equipquality) + newitemcfgdata.data.name_;
            }
            this.ShowStar(equiplev);

            // Only the first nonzero attribute is shown; if every value is zero, these two labels
            // keep their earlier text.
            for (int i = 0; i < equipitemdata.attrs_.Count; i++)
            {
                if (equipitemdata.attrs_[i].val_ != 0)
                {
                    this.valueText[2].text = Localization.Get("PlayProperyName" + equipitemdata.attrs_[i].attr_type_.ToString());
                    this.valueText[3].text = equipitemdata.attrs_[i].val_.ToString();
                    break;
                }
            }
            
            this.valueText[4].text = CalcFunctionHelper.Instance.GetEquipFightPoint(equipitemdata).ToString();

            // The owner name comes from the bag servant whose guid matches. Failing that, an owner
            // guid of 1 uses the player's own name; otherwise the owner label is empty.
            string ownername = string.Empty;
            List<ServantItemData> servantitemdata = DataProvider.LocalFullPlayerData.servant_bag_data_.items_;
            for (int i = 0; i < servantitemdata.Count; i++)
            {
                if (equipitemdata.owner_guid_ == servantitemdata[i].guid_)
                {
                    ServantAttrCfg servantattr = ServantCfgHelper.Instance.GetAttrCfg(servantitemdata[i].class_id_);
                    ownername = servantattr.name_;
                    break;
                }
            }
            if (ownername == string.Empty && equipitemdata.owner_guid_ == 1)
            {
                ownername = DataProvider.LocalFullPlayerData.name_;
            }

            if (ownername != string.Empty)
            {
                this.valueText[5].text = "装备于" + ownername;
            }
            else
            {
                this.valueText[5].text = ownername;
            }


            // The sprite names append the number: quality 4 gives "T_UI_Text_34".
            this.equipQuality.spriteName = "T_UI_Text_3" + equipquality;
            this.equipPos.spriteName = "T_UI_Text_4" + newitemcfgdata.equipData.equip_pos_.ToString();
            this.equipGuid = equipitemdata.guid_;
            if (!flag)
            {
                funBtn[0].SetActive(true);
                funBtn[1].SetActive(false);
            }
            else
            {
                funBtn[0].SetActive(false);
                funBtn[1].SetActive(true);
            }
        }


        /// <summary>
        /// Returns the visible function button, preferring index 0, or null when neither is active.
        /// </summary>
        public Transform GetFunBtn()
        {
            if (funBtn[0].activeSelf)
            {
                return funBtn[0].transform;
            }
            else
            {
                if (funBtn[1].activeSelf)
                {
                    return funBtn[1].transform;
                }
            }
            return null;
        }

        #endregion

        #region UIEvent

        /// <summary>
        /// Every loaded object with a UIGridItem is bound to the BackPackWindow and subscribed to.
        /// The last one becomes equipItem, which SetEquipInfo needs.
        /// </summary>
        private void OnDuplicateEnd(Object[] items)
        {
            if (items == null)
            {
                return;
            }

            UIWindow win = UIManager.Window<BackPackWindow>();

            for (uint i = 0; i < items.Length; ++i)
            {
                GameObject obj = items[i] as GameObject;
                if (obj == null)
                {
                    continue;
                }

                UIGridItem portrait = obj.GetComponent<UIGridItem>();
                if (portrait == null)
                {
                    continue;
                }

                portrait.SetWindow(win);

                this.equipItem = portrait;
                this.equipItem.Solt = 1;
                this.equipItem.onClickEvent += this.ClickItem;
            }
        }

        private void ClickItem(int index)
        {
            if (this.ClickEquipIconEvent != null)
            {
                if (this.equipGuid != -1)
                {
                    this.ClickEquipIconEvent(this.equipGuid);
                }
            }
        }
        #endregion

        #region Util
        /// <summary>
        /// 设置星星个数
        /// </summary>
        /// <param name="num"></param>
        private void ShowStar(int num)
        {

            if (equipStarRoot == null)
            {
                return;
            }

            UISprite[] tmpList = equipStarRoot.GetComponentsInChildren<UISprite>(true);

            // Filled stars use sprite 03, and stars beyond a full row use 04. With 5 sprites and
            // num 7, the first two become 04 and the other three 03; with num 3, three become 03
            // and two 01.
            int index = 3;

            for (int i = 0; i < tmpList.Length; ++i)
            {
                if (i < num)
                {
                    if (i + tmpList.Length < num)
                    {
                        tmpList[i].spriteName = "UI_Common_Star_0" + (index + 1);
                    }
                    else
                    {
                        tmpList[i].spriteName = "UI_Common_Star_0" + index;
                    }
                }
                else
                {
                    tmpList[i].spriteName = "UI_Common_Star_01";
                }
            }

        }


        #endregion
    }
}
