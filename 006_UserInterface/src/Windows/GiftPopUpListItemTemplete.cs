/*
 * Fills one slot of the gift contents list with an icon, a quality-coloured name and a count.
 * FillItemData(win, item) reads the item config to decide between equipment, a simple item and a
 * talent, builds the matching item data for the icon and sets the name and count. The
 * parameterless overload hides the item row for padding cells. OnInitItemCell takes the first
 * created icon object as the slot's grid item, and clicking that icon opens ItemPopUpWindow with
 * the item built most recently.
 */
using GameObj;
using GameObj.Configs;
using UnityEngine;
using UserInterface.Basis;

namespace UserInterface.Windows
{
    [AddComponentMenu("SylaNo/UIElement/GiftPopUpListItemTemplete")]
    public class GiftPopUpListItemTemplete : UIDataSource
    {
        [SerializeField]
        private GameObject _fullGo = null;
        [SerializeField]
        private GameObject _nullGo = null;
        [SerializeField]
        private UILabel _itemName = null;
        [SerializeField]
        private UILabel _itemCount = null;
        /// <summary>
        /// Not serialized: it stays null until OnInitItemCell assigns it, so FillItemData depends
        /// on that having run first.
        /// </summary>
        private UIGridItem _itemIcon = null;
        private ItemDataBase _curItemBase = null;

        public void FillItemData(UIWindow win, GiftItem item)
        {
            if (_nullGo.activeSelf) _nullGo.SetActive(false);
            if (!_fullGo.activeSelf) _fullGo.SetActive(true);


            ItemCfgDataHelper data = GameObj.Configs.ItemCfgHelper.Instance.Get(item.class_id);
            _itemIcon.SetWindow(win);

            // cnt_or_quality is read as a quality for equipment and as a count for simple items;
            // the talent branch passes it as a short to the talent factory.
            if (data.data.item_type_ == (sbyte)GameConstants.ItemType.ITEM_TYPE_EQUIP)
            {

                _curItemBase = GameObj.Assistant.ItemFactory.CreateEquip(item.class_id, (sbyte)item.cnt_or_quality);
                _itemIcon.ShowItemInfo(_curItemBase);
                // Equipment takes its colour from the gift entry's quality, while the other
                // branches use the configured item quality; the trailing [-] closes the colour
                // tag.
                _itemName.text = GameObj.Configs.ColorCfgHelper.Instance.GetQualityColor((short)(sbyte)item.cnt_or_quality) + data.data.name_ + "[-]";
                _itemCount.text = "1";
            }
            else if (data.data.item_type_ == (sbyte)GameConstants.ItemType.ITEM_TYPE_SIMPLE)
            {
                _curItemBase = GameObj.Assistant.ItemFactory.CreateItem(item.class_id, item.cnt_or_quality, 0);
                _itemIcon.ShowItemInfo(_curItemBase);
                _itemName.text = GameObj.Configs.ColorCfgHelper.Instance.GetQualityColor(data.data.quality_) + data.data.name_ + "[-]";
                _itemCount.text = item.cnt_or_quality.ToString();
            }
            else if (data.data.item_type_ == (sbyte)GameConstants.ItemType.ITEM_TYPE_TALENT)
            {
                _curItemBase = GameObj.Configs.TalentCfgHelper.Instance.CreateTalentItemData(item.class_id, (short)item.cnt_or_quality);
                _itemIcon.ShowTalentInfo(_curItemBase, (sbyte)GameConstants.TalentPosFlag.TPF_Null);
                _itemName.text = GameObj.Configs.ColorCfgHelper.Instance.GetQualityColor(data.data.quality_) + data.data.name_ + "[-]";
                _itemCount.text = "1";
            }
        }

        /// <summary>
        /// Used for padding cells that lie beyond the end of the gift's item list.
        /// </summary>
        public void FillItemData()
        {
            if (_fullGo.activeSelf) _fullGo.SetActive(false);
            if (_nullGo.activeSelf) _nullGo.SetActive(true);
        }

        private void OnInitItemCell(GameObject[] gos)
        {
            // Only the first object is used. It is moved to the local origin, given Solt 1 and
            // wired so that clicks open the item popup.
            if (gos.Length > 0)
            {
                gos[0].gameObject.transform.localPosition = Vector3.zero;
                _itemIcon = gos[0].gameObject.GetComponent<UIGridItem>();
                _itemIcon.Solt = 1;
                _itemIcon.onClickEvent += _itemIcon_onClickEvent;
            }
        }

        void _itemIcon_onClickEvent(int param)
        {
            // Shows whatever _curItemBase FillItemData built last; before any fill it passes null.
            UIManager.Show<ItemPopUpWindow>(_curItemBase, (int)ItemPopUpWindow.ItemWindowOpenType.TYPE_ITEMWINDOW);
        }

    }
}
