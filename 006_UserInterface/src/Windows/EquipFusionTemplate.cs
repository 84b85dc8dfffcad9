/*
 * Lets the player pick spare equipment for the same equip slot to fuse into a target item, and
 * previews the experience that fusion would give. RefreshData stores the target, then FilterData
 * rebuilds and sorts the candidate list from the player's bag and refreshes the list view. The
 * list view calls FillData for each cell and SelectItem on a click. Picks are kept in
 * selectEquipList, capped by the slot widgets that OnDuplicateEnd collects. Each selection change
 * in this class ends in UpdateExpendEquipListUI, which redraws the slots, the exp text and the
 * progress bar. OnFusion raises EQUIP_FUSION with the target and the chosen guids.
 */
using UnityEngine;
using System.Collections.Generic;
using GameObj;
using GameObj.Assistant;
using GameObj.Configs;
using UserInterface.Data;
using UserInterface.Events;
using UserInterface.Controls;
using UserInterface.Basis;

namespace UserInterface.Windows
{
    [AddComponentMenu("SylaNo/UIElement/EquipFusionTemplate")]
    public class EquipFusionTemplate:UIDataSource
    {
        [SerializeField]
        UIListView equipListView = null;

        [SerializeField]
        UIProgressBar progressBar = null;
        [SerializeField]
        UILabel errortext = null;

        [SerializeField]
        GameObject equipListRoot = null;
        [SerializeField]
        protected GameObject previewRoot = null;
        [SerializeField]
        protected UIPlayTween effectObject = null;
        [SerializeField]
        protected GameObject effectListRoot = null;

        [HideInInspector]
        [SerializeField]
        protected string beforeBeginVaule = null;
        [SerializeField]
        [HideInInspector]
        protected string AfterBeginVaule = null;
        [HideInInspector]
        [SerializeField]
        protected string beforeGrowUpVaule = null;
        [HideInInspector]
        [SerializeField]
        protected string AfterGrowUpVaule = null;
        [HideInInspector]
        [SerializeField]
        protected string beforeQuality = null;
        [HideInInspector]
        [SerializeField]
        protected string AfterQuality = null;
        /// <summary>
        /// equipExp and equipGrowUpExp are written by UpdateExpendEquipListUI and reach the labels
        /// through RefreshDataBinders; the other strings here are read by data binders in the same
        /// way.
        /// </summary>
        [SerializeField]
        [HideInInspector]
        protected string equipExp = null;
        [HideInInspector]
        [SerializeField]
        protected string equipGrowUpExp = null;
        [HideInInspector]
        [SerializeField]
        protected string costMoney = null;
        [HideInInspector]
        [SerializeField]
        protected Color btnColor = Color.white;
        
        [SerializeField]
        [HideInInspector]
        protected bool isTrigger = true;

        /// <summary>
        /// Candidates that share the target's equip_pos_ and are not the target itself, sorted by
        /// FilterData; list view cell i shows equipList[i].
        /// </summary>
        List<ItemDataBase> equipList = new List<ItemDataBase>();
        /// <summary>
        /// Chosen items in pick order, matched by guid; never longer than selectEquipUIList, and
        /// the position in this list is the slot the item appears in.
        /// </summary>
        List<ItemDataBase> selectEquipList = new List<ItemDataBase>();
        /// <summary>
        /// Slot widgets gathered by OnDuplicateEnd; their count is the most items that can be
        /// chosen at once.
        /// </summary>
        List<UIGridItem> selectEquipUIList = new List<UIGridItem>();
        UIGridItem equipIcon = null;

        private ItemDataBase equipdata = null;

        /// <summary>
        /// Finds the first candidate with the given class id, scrolls the list there by setting
        /// BeginIndex, then scans the cells that exist now for one showing that class. If none
        /// matches, it tries the next candidate with that id, and returns null after the last one.
        /// </summary>
        public Transform DoSearch(int id)
        {
            for (int i = 0; i < equipList.Count; ++i )
            {
                if (equipList[i].class_id_ == id)
                {
                    equipListView.BeginIndex = i;
                    ExpendEquipTemplate[] itemTransform = equipListView.GetComponentsInChildren<ExpendEquipTemplate>();
                    for (int j = 0; j < itemTransform.Length; ++j)
                    {
                        if (itemTransform[j].EquipData.class_id_ == id)
                        {
                            return itemTransform[j].gameObject.transform;
                        }
                    }
                }
            }
            return null;
        }


        /// <summary>
        /// Shows or hides the template and attaches or detaches the list view callbacks. Calls must
        /// alternate, because two calls with true would subscribe FillData and SelectItem twice.
        /// </summary>
        public void ChangeState(bool flag)
        {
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
        /// 初始化
        /// </summary>
        public void Init()
        {
        }

        /// <summary>
        /// Shows the spare equipment that can be fused into itemdata.
        /// </summary>
        public void RefreshData(ItemDataBase itemdata)
        {
            // equipdata must be set before FilterData, which reads its class id and guid.
            equipdata = itemdata;
            FilterData();
            UpdateExpendEquipListUI();
        }

        /// <summary>
        /// 清空选择列表
        /// </summary>
        public void ClearData()
        {
            // Only the slot row and the exp preview are redrawn here, not the list view cells.
            selectEquipList.Clear();
            UpdateExpendEquipListUI();
        }
        /// <summary>
        /// Fires OnClick on the effect tween, then lights one effect texture per chosen item,
        /// inactive textures included. With 2 items chosen and 5 textures, textures 0 and 1 are
        /// shown and 2 to 4 are hidden.
        /// </summary>
        public void PlayEffect()
        {
            effectObject.SendMessage("OnClick",  SendMessageOptions.DontRequireReceiver);
            var items = effectListRoot.GetComponentsInChildren<UITexture>(true);
            for (int i = 0; i < items.Length; i++)
            {
                if (i < selectEquipList.Count)
                    items[i].gameObject.SetActive(true);
                else
                    items[i].gameObject.SetActive(false);
            }
        }
        /// <summary>
        /// Binds each duplicated grid item to EquipGrowUpWindow; objects without a UIGridItem are
        /// skipped, and the last valid one becomes equipIcon.
        /// </summary>
        void FusionEquipEnd(Object[] items)
        {
            if (null == items)
                return;

            UIWindow window = UIManager.Window<EquipGrowUpWindow>();
            for (int i = 0; i < items.Length; ++i)
            {
                GameObject item = items[i] as GameObject;
                if (item == null) continue;
                UIGridItem slot = item.GetComponent<UIGridItem>();
                if (slot == null) continue;
                slot.SetWindow(window);
                equipIcon = slot;
            }
        }

        /// <summary>
        /// Each valid slot gets Solt set to its index in items, and its click goes to
        /// ClickSelectEquip. Every call appends, so each callback adds to the slot count and so to
        /// the selection cap.
        /// </summary>
        void OnDuplicateEnd(Object[] items)
        {
            if (null == items)
                return;

            UIWindow window = UIManager.Window<EquipGrowUpWindow>();
            for (int i = 0; i < items.Length; ++i)
            {
                GameObject item = items[i] as GameObject;
                if (item == null) continue;
                UIGridItem slot = item.GetComponent<UIGridItem>();
                if (slot == null) continue;
                slot.SetWindow(window);
                slot.Solt = i;
                slot.onClickEvent += ClickSelectEquip;
                selectEquipUIList.Add(slot);
            }
        }
        /// <summary>
        /// 筛选装备列表
        /// </summary>
        void FilterData()
        {
            //装备栏装备数据过滤
            equipList.Clear();
            // The target's config supplies the equip_pos_ that every candidate must match.
            ItemCfgDataHelper targetequipcfg =ItemCfgHelper.Instance.Get(equipdata.class_id_);
            // Only items in the bag's Equipment block are considered.
            var imap=DataProvider.LocalFullPlayerData.bag_data_.blocks_[ItemBlockType.Equipment].items_;
            foreach (var item in imap)
            {
                var tempequipcfg = ItemCfgHelper.Instance.Get(item.Value.class_id_);
                if (targetequipcfg.equipData.equip_pos_ == tempequipcfg.equipData.equip_pos_)
                {
                    // The target is left out by guid, so it cannot be fused into itself.
                    if (item.Value.guid_ != equipdata.guid_)
                    {
                        equipList.Add(item.Value);
                    }
                }
            }
            //按照装备等级排序
            equipList.Sort((a,b)=>{
                // Sorts by quality ascending and, within the same quality, by class id descending.
                // For example, (q3,id10), (q1,id10), (q1,id20) becomes (q1,id20), (q1,id10),
                // (q3,id10).
                short alv=CalcFunctionHelper.Instance.GetEquipExAttr (EquipExAttrType.Quality,a);
                short blv=CalcFunctionHelper.Instance.GetEquipExAttr (EquipExAttrType.Quality,b);
                if(alv>blv)
                    return 1;
                else if(alv<blv)
                    return -1;
                else
                {
                    if(a.class_id_>b.class_id_)
                        return -1;
                    else if(a.class_id_<b.class_id_)
                        return 1;
                    return 0;
                }
            });
            int count = 0;
            // Pads the cell count up to whole rows. With 4 columns, 10 items give (10/4+1)*4 = 12
            // cells and 8 items give 8; with 0 items one empty row of 4 is shown. FillData draws
            // the padding cells as empty.
            if (equipList.Count%equipListView.cols!=0)
            {
                count = (equipList.Count/equipListView.cols+1)*equipListView.cols;
            }
            else
            {
                count = equipList.Count;
                if (count == 0)
                    count = equipListView.cols;
            }
            // A BeginIndex of -1 means no scroll position has been set, so the list starts at 0;
            // otherwise the current position, for example one set by DoSearch, is kept.
            if(equipListView.BeginIndex==-1)
                equipListView.Refresh(0, count);
            else
                equipListView.Refresh(equipListView.BeginIndex, count);
        }

        /// <summary>
        /// A slot index beyond the current picks is ignored; clicking a filled slot toggles that
        /// item back out.
        /// </summary>
        void ClickSelectEquip(int index)
        {
            if(selectEquipList.Count>index)
                UpdateExpendEquipList(selectEquipList[index]);
        }

        /// <summary>
        /// The clicked cell must carry an ExpendEquipTemplate; its EquipData is toggled in or out
        /// of the picks.
        /// </summary>
        void SelectItem(GameObject obj, int index)
        {
            //将装备放入“升阶”装备列表中
            ExpendEquipTemplate expendEquip = obj.GetComponent<ExpendEquipTemplate>();
            UpdateExpendEquipList(expendEquip.EquipData);
        }

        /// <summary>
        /// Indices past equipList are drawn as empty cells. A candidate whose guid is among the
        /// picks gets the selected flag. The method returns true in every case.
        /// </summary>
        bool FillData(UIListView listview, GameObject obj, int index)
        {
            ExpendEquipTemplate expendEquip = obj.GetComponent<ExpendEquipTemplate>();
            if (index < equipList.Count)
            {
                for (int i = 0; i < selectEquipList.Count; ++i)
                {
                    if (equipList[index].guid_ == selectEquipList[i].guid_)
                    {
                        expendEquip.SetEquipInfo(equipList[index], true);
                        return true;
                    }
                        
                }
                expendEquip.SetEquipInfo(equipList[index]);
            }
            else
            {
                expendEquip.SetEquipInfo(null);
            }
            
            return true;
        }

        /// <summary>
        /// 将装备放入或者移出“升阶”装备列表
        /// </summary>
        /// <param name="equipdata">升阶装备</param>
        void UpdateExpendEquipList(ItemDataBase equipdata)
        {
            // Toggle by guid: an item already picked is removed. A new item is added only while
            // free slots remain; when the slots are full, it returns without redrawing anything.
            int delIndex = -1;
            for (int i = 0; i < selectEquipList.Count; ++i)
            {
                if (selectEquipList[i].guid_ == equipdata.guid_)
                {
                    delIndex = i;
                    break;
                }
            }
            if (delIndex == -1)
            {
                if (selectEquipList.Count < selectEquipUIList.Count)
                {
                    selectEquipList.Add(equipdata);
                }
                else
                {
                    return;
                }
            }
            else
            {
                selectEquipList.RemoveAt(delIndex);
            }
            
            // The list view refresh updates the selected flags in the cells before the slots and
            // the exp preview are redrawn.
            equipListView.Refresh();
            UpdateExpendEquipListUI();
        }

        void UpdateExpendEquipListUI()
        {
            //显示选择的用于升阶的装备选择顺序
            for (int i = 0; i < selectEquipUIList.Count; ++i)
            {
                // Slots beyond the picks are cleared with null, so a removed item does not linger.
                if (i<selectEquipList.Count)
                {
                    selectEquipUIList[i].ShowItemInfo(selectEquipList[i],ItemAmountShowType.NotLimit);
                }
                else
                {
                    selectEquipUIList[i].ShowItemInfo(null, ItemAmountShowType.NotLimit);
                }
            }
            //更新测试装备的当前经验值
            short currentExp = CalcFunctionHelper.Instance.GetEquipExAttr(EquipExAttrType.EquipAllExp, equipdata);
            short currentLevel= CalcFunctionHelper.Instance.GetEquipExAttr(EquipExAttrType.Quality, equipdata);
            int growExp=0;
            for (int i=0;i<selectEquipList.Count;++i)
            {
                short exLevel = CalcFunctionHelper.Instance.GetEquipExAttr(EquipExAttrType.Quality, selectEquipList[i]);
                growExp += GlobalConstCfgHelper.Instance.GetEquipMixExp(exLevel);
            }
            equipGrowUpExp = growExp.ToString();
            equipExp = (currentExp + growExp).ToString() + "/" + GlobalConstCfgHelper.Instance.GetEquipMixExp((short)(currentLevel+1)).ToString();
            float proex= (float)(currentExp + growExp) / (float)GlobalConstCfgHelper.Instance.GetEquipMixExp((short)(currentLevel+1));
            // Only the upper end is clamped: when exp overflows, the bar shows full while the text
            // still shows the true total.
            if(proex>1)
            {
                proex=1;
            }
            progressBar.value= proex;
            // Pushes the new equipExp and equipGrowUpExp into the bound labels.
            RefreshDataBinders(UIDataRefreshRate.WindowRefresh);
        }

        /// <summary>
        /// The ids list always has one entry per slot, and empty slots are sent as 0. For example,
        /// with 3 slots and 1 pick it sends [guid, 0, 0] together with the target guid and owner
        /// guid.
        /// </summary>
        void OnFusion(UIEventDispatcher send)
        {
            List<long> ids = new List<long>();
            for (int i = 0; i < selectEquipUIList.Count; ++i)
            {
                if (i<selectEquipList.Count)
                    ids.Add(selectEquipList[i].guid_);
                else
                {
                    ids.Add(0);
                }
            }
            UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.EQUIP_FUSION, equipdata.guid_,equipdata.owner_guid_,ids);
        }

        /// <summary>
        /// Walks candidates in sorted order, lowest quality first, adding any item not yet picked
        /// until every slot is filled; picks made earlier are kept.
        /// </summary>
        void OnAtuoStuff(UIEventDispatcher send)
        {
            for (int i = 0; i < equipList.Count;++i )
            {
                //选择不在已选择列表中的装备作为升阶装备
                bool flag = false;
                for (int j = 0; j < selectEquipList.Count; ++j)
                {
                    if (equipList[i].guid_ == selectEquipList[j].guid_)
                        flag = true;
                }
                if(!flag && selectEquipList.Count < selectEquipUIList.Count)
                    selectEquipList.Add(equipList[i]);
                //装备选择已经满了，就不继续选择装备了
                if(selectEquipList.Count==selectEquipUIList.Count)
                    break;
            }
            equipListView.Refresh();
            UpdateExpendEquipListUI();
        }

        /// <summary>
        /// Drops every pick, then redraws the cells and the preview.
        /// </summary>
        void OnCancalStuff(UIEventDispatcher send)
        {
            selectEquipList.Clear();
            equipListView.Refresh();
            UpdateExpendEquipListUI();
        }
    }
}
