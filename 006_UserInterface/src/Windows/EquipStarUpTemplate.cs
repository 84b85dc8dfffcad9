/*
 * Drives the star-up panel for one equipment item and the choice of materials to consume.
 * RefreshData stores the item, loads the config row for its current star, and fills the cost,
 * material count and current and next star values. Below the quality's max star it also rebuilds
 * the list of eligible duplicates through FilterData; at max star it hides that list and the
 * preview and greys the button. In the list, SelectItem toggles entries in expenddata up to the
 * config's limit, and clicking a slot icon runs ClearExpendEquip, which removes one; both
 * re-render through UpdateExpendEquip. OnStarUp raises EQUIP_STARUP with the item, its owner and
 * the chosen material guids. StarUpEquipEnd and OnDuplicateEnd must supply the icons before
 * RefreshData runs, and ChangeState(true) attaches the list callbacks.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using CoreSystem;
using GameCommon;
using GameCommon.Serialize;

using GameObj;
using GameObj.Assistant;
using GameObj.Configs;
using UserInterface.Basis;
using UserInterface.Controls;
using UserInterface.Data;
using UserInterface.Events;

namespace UserInterface.Windows
{
    /// <summary>
    /// 装备升星星
    /// </summary>
    [AddComponentMenu("SylaNo/UIElement/EquipStarUpTemplate")]
    public class EquipStarUpTemplate : UIDataSource
    {

        /// <summary>
        /// 星级节点
        /// </summary>
        [SerializeField]
        private List<GameObject> starRoot = null;

        /// <summary>
        /// 提示节点
        /// </summary>
        [SerializeField]
        private UILabel errorText = null;

        /// <summary>
        /// 可以升星装备列表
        /// </summary>
        [SerializeField]
        private UIListView equipListView = null;

        /// <summary>
        /// 可以升星装备列表
        /// </summary>
        [SerializeField]
        private GameObject equipListRoot = null;


        /// <summary>
        /// 星级加成文本
        /// </summary>
        [SerializeField]
        protected List<UILabel> afterAddVaule = null;

        /// <summary>
        /// Current-star bonus labels, paired by index with afterAddVaule and addVauleText.
        /// </summary>
        [SerializeField]
        protected List<UILabel> beforeAddVaule = null;

        /// <summary>
        /// 星级加成文本
        /// </summary>
        [SerializeField]
        protected List<GameObject> addVauleText = null;

        /// <summary>
        /// 消耗材料名字
        /// </summary>
        [SerializeField]
        protected List<UILabel> expendName = null;

        /// <summary>
        /// Preview block, hidden when the item is at its max star.
        /// </summary>
        [SerializeField]
        protected GameObject previewRoot = null;

        /// <summary>
        /// Tween triggered by PlayEffect.
        /// </summary>
        [SerializeField]
        protected UIPlayTween effectObject = null;

        /// <summary>
        /// 装备名称
        /// </summary>
        [SerializeField]
        [HideInInspector]
        protected String equipName = String.Empty;



        /// <summary>
        /// 装备品质
        /// </summary>
        [HideInInspector]
        [SerializeField]
        protected String equipQuality = String.Empty;
        /// <summary>
        /// 追加属性
        /// </summary>
        [SerializeField]
        [HideInInspector]
        protected String afterAttr = String.Empty;

        /// <summary>
        /// 之前属性
        /// </summary>
        [HideInInspector]
        [SerializeField]
        protected String beforeAttr = String.Empty;

        /// <summary>
        /// 消耗材料
        /// </summary>
        [HideInInspector]
        [SerializeField]
        protected String expenditem = String.Empty;

        /// <summary>
        /// 消耗银币
        /// </summary>
        [HideInInspector]
        [SerializeField]
        protected String costmoney = String.Empty;

        /// <summary>
        /// 按钮颜色
        /// </summary>
        [SerializeField]
        [HideInInspector]
        protected Color btnColor = Color.white;

        /// <summary>
        /// 按钮是否被触发
        /// </summary>
        [SerializeField]
        [HideInInspector]
        protected bool isTrigger = true;

        /// <summary>
        /// Equipment that can be consumed, shown in equipListView and rebuilt by FilterData.
        /// </summary>
        List<ItemDataBase> equipList = new List<ItemDataBase>();
        /// <summary>
        /// Material slot icons in the order OnDuplicateEnd received them; slot i shows
        /// expenddata[i].
        /// </summary>
        List<UIGridItem> expendEquipIcon = new List<UIGridItem>();
        /// <summary>
        /// Icon of the item being upgraded, set by StarUpEquipEnd.
        /// </summary>
        UIGridItem equipIcon = null;

        /// <summary>
        /// 被强化装备的数据
        /// </summary>
        ItemDataBase equipdata = null;

        /// <summary>
        /// 消耗装备列表
        /// </summary>
        List<ItemDataBase> expenddata = new List<ItemDataBase>();

        /// <summary>
        /// Star-up config for the item's current star, loaded in RefreshData and read by
        /// FilterData, SelectItem and UpdateExpendEquip, so those rely on RefreshData having run
        /// first.
        /// </summary>
        EquipStarUpData starup_cfg = null;

        public EquipStarUpTemplate()
        {

        }


        /// <summary>
        /// 改变状态
        /// </summary>
        /// <param name="flag"></param>
        public void ChangeState(bool flag)
        {
            // Activating attaches the list callbacks and deactivating detaches them; calls should
            // alternate so each handler is attached only once.
            gameObject.SetActive(flag);
            if (flag)
            {
                equipListView.dataBinder += FillData;
                equipListView.selectItemEvent += SelectItem;
            }
            else
            {
                equipListView.dataBinder -= FillData;
                equipListView.selectItemEvent -= SelectItem;
            }
        }

        /// <summary>
        /// 初始化操作
        /// </summary>
        public void Init()
        {

        }



        /// <summary>
        /// 清楚过期数据
        /// </summary>
        public void ClearData()
        {
            // Only the selected materials are dropped; the list and slot icons keep their content
            // until the next refresh.
            expenddata.Clear();
        }


        /// <summary>
        /// 刷新数据
        /// </summary>
        /// <param name="itemdata"></param>
        public void RefreshData(ItemDataBase itemdata)
        {
            // Stored before the config check, so even an unknown class id replaces the item that
            // OnStarUp will send.
            equipdata = itemdata;
            ItemCfgDataHelper itemcfg = ItemCfgHelper.Instance.Get(equipdata.class_id_);
            if (itemcfg == null)
            {
                return;
            }
            bool btnTriggle = true;
            short quality = CalcFunctionHelper.Instance.GetEquipExAttr((sbyte)MapDataType.Quality, equipdata);
            short star = CalcFunctionHelper.Instance.GetEquipExAttr((sbyte)MapDataType.Star, equipdata);
            short strenlevel = CalcFunctionHelper.Instance.GetEquipExAttr((sbyte)MapDataType.StrenLevel, equipdata);
            // Cost, material count and the current bonus come from this row; the next star's bonus
            // is read separately from star + 1.
            starup_cfg = EquipStarUpCfgHelper.Instance.Get(star);
            int maxstar = CalcFunctionHelper.Instance.GetMaxStar(quality);
            equipIcon.ShowItemInfo(equipdata);
            equipQuality = "T_UI_Text_3" + quality.ToString();
            if (strenlevel != 0)
            {
                equipName = ColorCfgHelper.Instance.GetQualityColor(quality) + itemcfg.data.name_ + " + " + strenlevel;
            }
            else
            {
                equipName = ColorCfgHelper.Instance.GetQualityColor(quality) + itemcfg.data.name_;
            }

            costmoney = starup_cfg.expend_money.ToString();
            int numExpendItem = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetItemCount(GlobalConstCfgHelper.Instance.star_up_item_id_);
            expenditem = string.Empty;
            // When the player owns too few, a color prefix from config goes before the count, e.g.
            // owning 2 of 5 gives "<prefix>2/5", while owning 6 gives a plain "6/5".
            if (numExpendItem < starup_cfg.expend_item_num)
            {
                expenditem = ColorCfgHelper.Instance.Get("条件不足");
            }
            expenditem = expenditem + numExpendItem.ToString() + "/" + starup_cfg.expend_item_num.ToString();

            // Below max star the preview and material list are shown; at max star the else branch
            // hides both and disables the button.
            if (star < maxstar)
            {
                equipListRoot.SetActive(true);
                previewRoot.SetActive(true);
                // starRoot[0] shows the current star and starRoot[1] the next one; entries from
                // index 2 on belong to the material slots.
                EquipGrowUpWindow.ShowStar(starRoot[0].gameObject, star, maxstar);
                EquipGrowUpWindow.ShowStar(starRoot[1].gameObject, star + 1, maxstar);

                string name = string.Empty;
                // Bonus row i reads rate_attrs_[i]; rows past the end of rate_attrs_ are hidden,
                // and rows whose value is zero keep their earlier visibility and text.
                for (int index = 0; index < addVauleText.Count; index++)
                {
                    if (index < equipdata.rate_attrs_.Count)
                    {
                        if (equipdata.rate_attrs_[index].val_ != 0)
                        {
                            addVauleText[index].SetActive(true);
                            name = Localization.Get("PlayProperyName" + equipdata.rate_attrs_[index].attr_type_.ToString());
                            // Shows the bonus from the current star's config rather than the
                            // item's own value, divided by 100, e.g. 500 shows as 5%.
                            beforeAddVaule[index].text = name + "   " + (starup_cfg.add_exter_attr / 100) + "%";
                            EquipStarUpData cfg = EquipStarUpCfgHelper.Instance.Get((short)(star + 1));
                            afterAddVaule[index].text = (cfg.add_exter_attr / 100) + "%";
                        }
                    }
                    else
                    {
                        addVauleText[index].SetActive(false);
                    }
                }

                // Only the first nonzero main stat is previewed, with EquipAttrValue computed at
                // star and star + 1 and the gain in parentheses, e.g. 120 and 150 give "150 (30)".
                for (int index = 0; index < itemdata.attrs_.Count; index++)
                {
                    if (itemdata.attrs_[index].val_ != 0)
                    {
                        name = Localization.Get("PlayProperyName" + itemdata.attrs_[index].attr_type_.ToString());
                        int bef = CalcFunctionHelper.Instance.EquipAttrValue(quality, star, strenlevel, equipdata.class_id_);
                        int after = CalcFunctionHelper.Instance.EquipAttrValue(quality, star + 1, strenlevel, equipdata.class_id_);
                        beforeAttr = name + "   " + bef.ToString();
                        afterAttr = after.ToString() + " (" + (after - bef).ToString() + ")";
                        break;
                    }


                }

                // Rebuilds equipList; if it comes back empty, the second error text is shown.
                FilterData();
                if (equipList.Count == 0)
                {
                    errorText.gameObject.SetActive(true);
                    errorText.text = Localization.Get("Equip_GrowUp_Error_Text_2");
                }
                else
                {
                    errorText.gameObject.SetActive(false);
                }
            }
            else
            {
                btnTriggle = false;
                errorText.gameObject.SetActive(true);
                errorText.text = Localization.Get("Equip_GrowUp_Error_Text_1");
                equipListRoot.SetActive(false);
                previewRoot.SetActive(false);
            }

            // Runs in both branches, so the material slots always match the current selection and
            // limit.
            UpdateExpendEquip();

            if (btnTriggle)
            {
                btnColor = Color.white;
            }
            else
            {
                btnColor = Color.gray;
            }

            // Only reaching max star disables the button here; shortage of silver or materials
            // does not.
            isTrigger = btnTriggle;
            RefreshDataBinders();
        }


        public void PlayEffect()
        {
            // Fires the tween's OnClick handler without requiring a receiver.
            effectObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
        }

        /// <summary>
        /// 初始化被升星装备
        /// </summary>
        /// <param name="items"></param>
        void StarUpEquipEnd(UnityEngine.Object[] items)
        {
            // A null array is ignored; objects that aren't GameObjects or lack a UIGridItem are
            // skipped, and the last valid one becomes the main icon.
            if (items == null)
            {
                return;
            }

            UIWindow window = UIManager.Window<EquipGrowUpWindow>();
            for (int i = 0; i < items.Length; i++)
            {
                GameObject gameobj = (items[i] as GameObject);
                if (gameobj == null)
                {
                    continue;
                }
                UIGridItem p = gameobj.GetComponent<UIGridItem>();
                if (p == null)
                {
                    continue;
                }
                p.SetWindow(window);
                equipIcon = p;
            }
        }

        /// <summary>
        /// 升星材料
        /// </summary>
        /// <param name="items"></param>
        void OnDuplicateEnd(UnityEngine.Object[] items)
        {
            if (items == null)
            {
                return;
            }

            UIWindow window = UIManager.Window<EquipGrowUpWindow>();
            for (int i = 0; i < items.Length; i++)
            {
                GameObject gameobj = (items[i] as GameObject);
                if (gameobj == null)
                {
                    continue;
                }
                UIGridItem p = gameobj.GetComponent<UIGridItem>();
                if (p == null)
                {
                    continue;
                }
                p.SetWindow(window);
                // The slot's click handler removes a chosen material through ClearExpendEquip.
                p.onClickEvent += ClearExpendEquip;
                // Solt is set to the icon's position in expendEquipIcon, the same index
                // UpdateExpendEquip uses; icons are appended, so each call adds slots rather than
                // replacing them.
                p.Solt = expendEquipIcon.Count;
                expendEquipIcon.Add(p);
            }
        }

        /// <summary>
        /// 过滤数据，过滤掉不符合的的数据
        /// </summary>
        void FilterData()
        {
            equipList.Clear();
            // Without a config row, or when it needs no equipment, no candidates are gathered, but
            // the list is still refreshed with one blank row.
            if (starup_cfg != null && starup_cfg.expend_equip_num != 0)
            {
                EquipCfgData equipcfg = EquipCfgHelper.Instance.Get(equipdata.class_id_);
                short reqquality = equipcfg.default_quality_;
                // The required quality is the higher of the equipment's default quality and the
                // config's minimum, e.g. a default of 2 and a config value of 3 admit only quality
                // 3 items.
                if (reqquality < starup_cfg.expend_equip_quality)
                {
                    reqquality = starup_cfg.expend_equip_quality;
                }
                // Candidates are bag equipment with the same class id, a different guid and
                // exactly the required quality.
                foreach (var items in DataProvider.LocalFullPlayerData.bag_data_.blocks_[(sbyte)ItemObjectType.Equip].items_)
                {
                    if (items.Value.class_id_ == equipdata.class_id_)
                    {
                        if (items.Value.guid_ != equipdata.guid_)
                        {
                            short quality = CalcFunctionHelper.Instance.GetEquipExAttr((sbyte)MapDataType.Quality, items.Value);
                            if (reqquality == quality)
                            {
                                equipList.Add(items.Value);
                            }
                        }
                    }
                }
            }

            int viewDetailCount = 0;
            // The count is rounded up to whole rows so the grid is padded with empty cells; with 4
            // columns, 5 items give 8 cells, 8 give 8, and 0 gives 4.
            if (equipList.Count % equipListView.cols != 0)
            {
                viewDetailCount = (((equipList.Count / equipListView.cols) + 1) * equipListView.cols);
            }
            else
            {
                viewDetailCount = equipList.Count;
                if (viewDetailCount == 0)
                {
                    viewDetailCount = equipListView.cols;
                }
            }

            // A BeginIndex of -1 starts at the top; any other value keeps the current scroll
            // position.
            if (equipListView.BeginIndex == -1)
            {
                equipListView.Refresh(0, viewDetailCount);
            }
            else
            {
                equipListView.Refresh(equipListView.BeginIndex, viewDetailCount);
            }
        }


        void ClearExpendEquip(int index)
        {
            // An index outside the selection removes nothing, but the slots are still redrawn.
            if (index < expenddata.Count)
            {
                expenddata.RemoveAt(index);
            }
            UpdateExpendEquip();
        }

        void SelectItem(GameObject obj, int index)
        {
            // Toggles the clicked equipment: it is removed if already chosen (compared by
            // reference), otherwise added only while fewer than expend_equip_num are chosen, so
            // extra picks are ignored.
            ExpendEquipTemplate template = obj.GetComponent<ExpendEquipTemplate>();
            int remove = -1;
            int maxnum = starup_cfg.expend_equip_num;
            for (int i = 0; i < expenddata.Count; i++)
            {
                if (expenddata[i] == template.EquipData)
                {
                    remove = i;
                }
            }

            if (remove != -1)
            {
                expenddata.RemoveAt(remove);
            }
            else
            {
                if (expenddata.Count < maxnum)
                {
                    expenddata.Add(template.EquipData);
                }
            }

            UpdateExpendEquip();
            RefreshDataBinders();
        }

        /// <summary>
        /// Cells past equipList.Count get null to blank them; a cell is checked when its guid
        /// matches any selected material, and the method always returns true.
        /// </summary>
        bool FillData(UIListView listview, GameObject obj, int index)
        {
            ExpendEquipTemplate template = obj.GetComponent<ExpendEquipTemplate>();
            if (index < equipList.Count)
            {
                bool ischeck = false;
                for (int i = 0; i < expenddata.Count; i++)
                {
                    if (equipList[index].guid_ == expenddata[i].guid_)
                    {
                        ischeck = true;
                    }
                }
                template.SetEquipInfo(equipList[index], ischeck);
            }
            else
            {
                template.SetEquipInfo(null, false);
            }
            return true;
        }

        /// <summary>
        /// 更新材料装备
        /// </summary>
        void UpdateExpendEquip()
        {
            // Slots within the limit show the selected material or an empty unmasked cell; slots
            // beyond it are masked and empty. With a limit of 2, one selection and 3 slots, slot 0
            // shows the item, slot 1 is empty and slot 2 is masked. expendName and starRoot from
            // index 2 must cover every slot.
            for (int index = 0; index < expendEquipIcon.Count; index++)
            {
                if (index < starup_cfg.expend_equip_num)
                {
                    if (index < expenddata.Count)
                    {
                        ItemCfgDataHelper itemcfg = ItemCfgHelper.Instance.Get(expenddata[index].class_id_);
                        short quality = CalcFunctionHelper.Instance.GetEquipExAttr((sbyte)MapDataType.Quality, expenddata[index]);
                        short star = CalcFunctionHelper.Instance.GetEquipExAttr((sbyte)MapDataType.Star, expenddata[index]);
                        short strenlevel = CalcFunctionHelper.Instance.GetEquipExAttr((sbyte)MapDataType.StrenLevel, expenddata[index]);

                        if (strenlevel != 0)
                        {
                            expendName[index].text = ColorCfgHelper.Instance.GetQualityColor(quality) + itemcfg.data.name_ + " + " + strenlevel;
                        }
                        else
                        {
                            expendName[index].text = ColorCfgHelper.Instance.GetQualityColor(quality) + itemcfg.data.name_;
                        }

                        int maxstar = CalcFunctionHelper.Instance.GetMaxStar(quality);
                        EquipGrowUpWindow.ShowStar(starRoot[index + 2].gameObject, star, maxstar);
                        expendEquipIcon[index].ShowItemInfo(expenddata[index]);
                    }
                    else
                    {
                        expendName[index].text = String.Empty;
                        EquipGrowUpWindow.ShowStar(starRoot[index + 2].gameObject, 0, 0);
                        expendEquipIcon[index].ShowItemInfo(null);
                    }
                    expendEquipIcon[index].ShowMask(false);
                }
                else
                {
                    expendEquipIcon[index].ShowItemInfo(null);
                    expendEquipIcon[index].ShowMask(true);
                    expendName[index].text = String.Empty;
                    EquipGrowUpWindow.ShowStar(starRoot[index + 2].gameObject, 0, 0);
                }
            }

            // Redraws the list so the check marks follow the new selection.
            equipListView.Refresh();
        }


        void OnStarUp(UIEventDispatcher gameobj)
        {
            // Material guids are sent in selection order; this method does not check their count
            // or the button state.
            VarParamList mtparam = new VarParamList();
            for (int index = 0; index < expenddata.Count; index++)
            {
                mtparam.Add(expenddata[index].guid_);
            }
            UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.EQUIP_STARUP, (object)equipdata.guid_, (object)equipdata.owner_guid_, (object)mtparam);
        }
    }
}
