/*
 * Shows two activity panels as list rows. One is a day-by-day reward list whose rows and presses
 * are checked against the player's activity status stored under key 3 in
 * DataProvider.ActivityPlayerData.activity_info. The other is a VIP gift list whose rows are built
 * from VIP and gift configs. RemarkActivityManger listens for row selection once Init has run. It
 * decides per pressed day whether to start a claim or a preview, and shares the chosen index with
 * the row class through static fields. VipWindowProvider fills one row per VIP level and stores
 * each gift slot's created item in a VipProviderItem so that a click can open the matching popup.
 */
namespace UserInterface.Windows.Common
{
    using CoreSystem.Basis;
    using GameData;
    using GameObj;
    using GameObj.Assistant;
    using GameObj.Configs;
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    using UserInterface;
    using UserInterface.Basis;
    using UserInterface.Controls;
    using UserInterface.Data;
    using UserInterface.Events;

    /// <summary>
    /// Row view for one day of the reward list; the statics are shared by every row and by
    /// RemarkActivityManger rather than held per row.
    /// </summary>
    public class RemarkAcivityDataProvider : UIListViewItem
    {
        public UILabel rewardLabel = null;
        public UITexture rewardStatus = null;
        public UILabel day = null;
        public UITexture boxUncheck = null;
        public UITexture boxCheck = null;
        public UITexture boxChecking = null;
        /// <summary>
        /// BindData reads dayList by row index, so it must hold at least as many entries as the
        /// list has rows before any row binds.
        /// </summary>
        public static List<short> dayList = null;
        public static List<int> rewardList = null;
        public static bool isCheck = false;
        public static bool isOpen = true;
        public static int curIndex = 0;

        /// <summary>
        /// Returns true only when the activity status exists and its gived_reward_items_ contains
        /// the given day; a missing status or an empty list gives false.
        /// </summary>
        private bool IsBoxCheck(short day)
        {
            ActivityInfo activityPlayerData = DataProvider.ActivityPlayerData;
            ActivityStatus status = null;
            activityPlayerData.activity_info.TryGetValue(3, out status);
            if (status != null)
            {
                for (int i = 0; i < status.gived_reward_items_.Count; i++)
                {
                    if (status.gived_reward_items_[i] == day)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Rows whose GameObject is inactive are left untouched and still report success. Active
        /// rows end in one of two visual states: claimed (status texture and checked box) or not
        /// claimed (reward label and unchecked box).
        /// </summary>
        public override bool BindData(GameObject go, int index)
        {
            if (go.activeSelf)
            {
                ActivityInfo activityPlayerData = DataProvider.ActivityPlayerData;
                ActivityStatus status = null;
                short doneCount = -1;
                short rowDay = 0;
                // When the status is missing, doneCount stays -1 and rowDay stays 0, which sends
                // the row straight to the unclaimed look below.
                activityPlayerData.activity_info.TryGetValue(3, out status);
                if (status != null)
                {
                    doneCount = (short) status.done_count_;
                    rowDay = dayList[index];
                }
                else
                {
                    doneCount = -1;
                }
                this.day.text = "第" + dayList[index].ToString() + "天";
                // Hides all five widgets first, so each branch below only has to switch on its own
                // set.
                this.ResetAll();
                if (doneCount == -1)
                {
                    this.rewardStatus.gameObject.SetActive(false);
                    this.rewardLabel.gameObject.SetActive(true);
                    this.boxUncheck.gameObject.SetActive(true);
                    this.boxCheck.gameObject.SetActive(false);
                    this.boxChecking.gameObject.SetActive(false);
                    return true;
                }
                // Only whether the day is in the given list matters here; doneCount is not
                // compared, so a reached but unclaimed day looks the same as a future day.
                if (this.IsBoxCheck(rowDay))
                {
                    this.rewardStatus.gameObject.SetActive(true);
                    this.rewardLabel.gameObject.SetActive(false);
                    this.boxUncheck.gameObject.SetActive(false);
                    this.boxCheck.gameObject.SetActive(true);
                    this.boxChecking.gameObject.SetActive(false);
                    return true;
                }
                this.rewardStatus.gameObject.SetActive(false);
                this.rewardLabel.gameObject.SetActive(true);
                this.boxUncheck.gameObject.SetActive(true);
                this.boxCheck.gameObject.SetActive(false);
                this.boxChecking.gameObject.SetActive(false);
            }
            return true;
        }

        public override void Initialize(UIListView listView, GameObject go)
        {
        }

        /// <summary>
        /// Hides every reward and box widget of the row; BindData calls it before choosing which
        /// ones to show.
        /// </summary>
        private void ResetAll()
        {
            this.rewardStatus.gameObject.SetActive(false);
            this.rewardLabel.gameObject.SetActive(false);
            this.boxUncheck.gameObject.SetActive(false);
            this.boxCheck.gameObject.SetActive(false);
            this.boxChecking.gameObject.SetActive(false);
        }

        private enum ShowType
        {
            UP,
            DOWN
        }
    }

    /// <summary>
    /// Drives the reward list. It holds the selected row, the kind of the last press (PressType)
    /// and a countdown value, and it routes row presses to ShowReward.
    /// </summary>
    public class RemarkActivityManger : UIDataSource
    {
        [SerializeField]
        private UILabel remarkDay = null;
        [SerializeField]
        private UILabel remarkDayReward = null;
        [SerializeField]
        private GameObject itemDataListGameObject = null;
        private UIListView itemDataList = null;
        [SerializeField]
        private GameObject remarkButton = null;
        [SerializeField]
        private UILabel buttonLabel = null;
        [SerializeField]
        private UILabel rewardMoneyLabel = null;
        public ActivityCfgData activityData = null;
        private Map<short, int> dataList = null;
        private List<short> dayList = new List<short>();
        private List<int> rewardList = new List<int>();
        /// <summary>
        /// Starts at -1 and is set only by the claim path in OnPressButton, so OnFinishBoxAnimation
        /// must not run before a claim has begun.
        /// </summary>
        private int curIndex = -1;
        public PRESSTYPE PressType = PRESSTYPE.IDLE;
        [HideInInspector]
        public long cdTime = 0L;
        public RemarkAcivityDataProvider curDataProvider = null;
        public GameObject curDataProviderObject = null;
        public UIWindow mainWindow = null;
        public UIButtonScale remarkBtn = null;

        /// <summary>
        /// Static, so one open gift window blocks presses across every instance of this class until
        /// something else sets it back to false.
        /// </summary>
        public static bool isOpenGiftWindow = false;
        public static bool isSendMessage = false;

        /// <summary>
        /// Same lookup as the row class's IsBoxCheck, applied to the manager's own dayList values.
        /// </summary>
        private bool IsBoxCheck(short day)
        {
            ActivityInfo activityPlayerData = DataProvider.ActivityPlayerData;
            ActivityStatus status = null;
            activityPlayerData.activity_info.TryGetValue(3, out status);
            if (status != null)
            {
                for (int i = 0; i < status.gived_reward_items_.Count; i++)
                {
                    if (status.gived_reward_items_[i] == day)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Returns false only when the status exists and cur_count_ equals 1; a missing status or
        /// any other count returns true.
        /// </summary>
        public static bool CheckTag()
        {
            ActivityInfo activityPlayerData = DataProvider.ActivityPlayerData;
            ActivityStatus status = null;
            activityPlayerData.activity_info.TryGetValue(3, out status);
            if (status != null)
            {
                if (status.cur_count_ == 1)
                {
                    return false;
                }
                return true;
            }
            return true;
        }

        public void ClockUpdate()
        {
        }

        /// <summary>
        /// mainWindow must actually be an ActivityWindow, or the cast throws InvalidCastException
        /// before the list refresh.
        /// </summary>
        public void FlushAllData()
        {
            ((ActivityWindow) this.mainWindow).activityListPrefab.Refresh();
        }

        /// <summary>
        /// Must run once before rows are pressed; each extra call subscribes OnPressButton again,
        /// so one press would then be handled several times.
        /// </summary>
        public void Init()
        {
            this.itemDataList = this.itemDataListGameObject.GetComponent<UIListView>();
            this.itemDataList.selectItemEvent += new Param2Handler<GameObject, int>(this.OnPressButton);
        }

        /// <summary>
        /// Example: with done_count_ 3, pressing day 2 that has not been given starts a claim.
        /// Pressing day 2 after it was given does nothing. Pressing day 5 opens a preview with
        /// isGet false.
        /// </summary>
        private void OnPressButton(GameObject obj, int index)
        {
            // While a gift window is flagged open, every press is ignored.
            if (!isOpenGiftWindow)
            {
                short day = this.dayList[index];
                ActivityInfo activityPlayerData = DataProvider.ActivityPlayerData;
                ActivityStatus status = null;
                short doneCount = -1;
                activityPlayerData.activity_info.TryGetValue(3, out status);
                if (status != null)
                {
                    doneCount = (short) status.done_count_;
                }
                // With no status doneCount stays -1, and every positive day counts as not reached
                // yet.
                if (day <= doneCount)
                {
                    // Already-given days fall through with no action and leave isOpenGiftWindow
                    // unchanged.
                    if (!this.IsBoxCheck(day))
                    {
                        // The index is stored both on the manager and in the row class's static,
                        // so OnFinishBoxAnimation and the rows read the same selection.
                        this.curIndex = index;
                        RemarkAcivityDataProvider.curIndex = index;
                        this.PressType = PRESSTYPE.GETREWARD;
                        RemarkAcivityDataProvider provider = obj.GetComponent<RemarkAcivityDataProvider>();
                        this.curDataProvider = provider;
                        this.curDataProviderObject = obj;
                        provider.boxChecking.gameObject.SetActive(true);
                        provider.boxUncheck.gameObject.SetActive(false);
                        this.ShowReward(this.dayList[index], true);
                        isOpenGiftWindow = true;
                    }
                }
                else
                {
                    // The preview path records the pressed row but keeps PressType and curIndex as
                    // they were.
                    this.curDataProvider = obj.GetComponent<RemarkAcivityDataProvider>();
                    this.curDataProviderObject = obj;
                    this.ShowReward(this.dayList[index], false);
                    isOpenGiftWindow = true;
                }
            }
        }

        /// <summary>
        /// Only marks the press kind and raises the SIGNUP UI event with no arguments; handling
        /// happens in whatever listens to that event.
        /// </summary>
        private void OnPressSignUp(UIEventDispatcher sender)
        {
            this.PressType = PRESSTYPE.SIGNUP;
            UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.SIGNUP, new object[0]);
        }

        /// <summary>
        /// Reopens the reward for the row chosen by the last claim press; with curIndex still -1,
        /// the list lookup throws ArgumentOutOfRangeException.
        /// </summary>
        public void OnFinishBoxAnimation()
        {
            this.ShowReward(this.dayList[this.curIndex], true);
        }

        /// <summary>
        /// Writes the shared static on the row class, so the value applies to every row, not just
        /// one.
        /// </summary>
        public void SetIsOpen(bool isOpen)
        {
            RemarkAcivityDataProvider.isOpen = isOpen;
        }

        public void ShowReward(short day, bool isGet)
        {
            ActivityInfo activityPlayerData = DataProvider.ActivityPlayerData;
            ActivityStatus status = null;
            activityPlayerData.activity_info.TryGetValue(3, out status);
        }

        /// <summary>
        /// Only stores the value; this class itself does not count cdTime down.
        /// </summary>
        public void StartClock(long timeVal)
        {
            this.cdTime = timeVal;
        }

        public enum ACTIVITYID
        {
            REMARKID = 2
        }

        public enum PRESSTYPE
        {
            IDLE,
            SIGNUP,
            GETREWARD
        }
    }

    public class VipProviderItem : MonoBehaviour
    {
        public long guid = 0L;
        public long classid = 0L;
        public ItemDataBase _base = null;
    }

    public class VipWindowProvider : UIListViewItem
    {
        public UILabel curVipLevel = null;
        public UILabel vipStatusLabel = null;
        public UILabel vipBoxLabel = null;
        public UILabel boxStatusLabel = null;
        public UILabel boxMoney = null;
        public UISprite boxColor = null;
        public GameObject labelList = null;
        public int curIndex = 0;
        public GameObject girdContainer = null;
        public UIWindow curWin = null;

        /// <summary>
        /// Binds one VIP level per row, with level = index + 1. The row gets the buy-button state,
        /// the level's description lines, and up to one grid slot per gift entry.
        /// </summary>
        public override bool BindData(GameObject go, int index)
        {
            if (go.activeSelf)
            {
                this.curIndex = index + 1;
                FullPlayerInfo info = DataProvider.LocalFullPlayerData;
                LocalPlayer realLocalPlayer = DataProvider.SceneObjProvider.GetRealLocalPlayer();
                // Three button states: a gift already taken shows gray with the bought text. A
                // level at or below the player's vip_level_ shows white and buyable. A higher
                // level shows gray with the buy text.
                if (realLocalPlayer.IsVipLevelGiftGotted((byte) this.curIndex))
                {
                    this.boxColor.color = Color.gray;
                    this.boxColor.transform.parent.gameObject.GetComponentInChildren<UILabel>().text = "已 购 买";
                }
                else if (this.curIndex <= info.vip_level_)
                {
                    this.boxColor.color = Color.white;
                    this.boxColor.transform.parent.gameObject.GetComponentInChildren<UILabel>().text = "购 买";
                }
                else
                {
                    this.boxColor.color = Color.gray;
                    this.boxColor.transform.parent.gameObject.GetComponentInChildren<UILabel>().text = "购 买";
                }
                VipLevelUpCfgData data = null;
                // The config is keyed by the 1-based level, so row 0 looks up key 1.
                VipLevelUpCfgHelper.Instance.data_.TryGetValue((short) (index + 1), out data);
                this.curVipLevel.text = "VIP: " + (index + 1).ToString();
                if (data != null)
                {
                    this.boxMoney.text = data.gift_gold_cost_.ToString();
                    this.vipStatusLabel.text = "";
                    this.ResetAllLabel();
                    UILabel[] labels = this.labelList.GetComponentsInChildren<UILabel>(true);
                    UISprite[] sprites = this.labelList.GetComponentsInChildren<UISprite>(true);
                    // Labels and sprites are used by position, so labelList needs at least
                    // descs_.Count of each, or the indexing throws.
                    for (int j = 0; j < data.descs_.Count; j++)
                    {
                        labels[j].gameObject.SetActive(true);
                        labels[j].text = data.descs_[j];
                        sprites[j].gameObject.SetActive(true);
                    }
                }
                else
                {
                    // With no config for this level, the error text is written and the method
                    // returns before the gift grid, which keeps whatever it showed before.
                    this.boxMoney.text = "配档读取错误";
                    this.vipStatusLabel.text = "配档读取错误";
                    this.boxStatusLabel.text = "配档读取错误";
                    return true;
                }
                UIGridItem[] gridItems = this.girdContainer.GetComponentsInChildren<UIGridItem>(true);
                VipProviderItem[] providerItems = this.girdContainer.GetComponentsInChildren<VipProviderItem>(true);
                // The gift's contents come from a GiftCfg found through the class_id of a freshly
                // created gift item, not directly from gift_item_id_.
                ItemCfgDataHelper giftHelper = ItemCfgHelper.Instance.Get(data.gift_item_id_);
                ItemDataBase gift = ItemFactory.CreateItem(giftHelper.data.class_id_, 1, giftHelper.data.quality_);
                GiftCfgData giftCfg = GiftCfgHelper.Instance.Get(gift.class_id_);
                // Orders the gift contents by type, equipment (1) first, then talent (2), then
                // items (0); entries of other types are dropped, so sortedItems can be shorter than
                // item_list.
                List<GiftItem> giftItems = new List<GiftItem>();
                List<GiftItem> sortedItems = new List<GiftItem>();
                giftItems.AddRange(giftCfg.item_list);
                for (int i = 0; i < giftItems.Count; i++)
                {
                    ItemCfgDataHelper itemHelper = ItemCfgHelper.Instance.Get(giftItems[i].class_id);
                    if (itemHelper.data.item_type_ == 1)
                    {
                        sortedItems.Add(giftItems[i]);
                    }
                }
                for (int k = 0; k < giftItems.Count; k++)
                {
                    ItemCfgDataHelper itemHelper = ItemCfgHelper.Instance.Get(giftItems[k].class_id);
                    if (itemHelper.data.item_type_ == 2)
                    {
                        sortedItems.Add(giftItems[k]);
                    }
                }
                for (int m = 0; m < giftItems.Count; m++)
                {
                    ItemCfgDataHelper itemHelper = ItemCfgHelper.Instance.Get(giftItems[m].class_id);
                    if (itemHelper.data.item_type_ == 0)
                    {
                        sortedItems.Add(giftItems[m]);
                    }
                }
                // gridItems and providerItems are indexed in step, so each grid slot must have its
                // VipProviderItem in the same order. Example: three sorted entries in a six-slot
                // grid fill slots 0–2 and hide slots 3–5.
                for (int n = 0; n < gridItems.Length; n++)
                {
                    if (n >= sortedItems.Count)
                    {
                        gridItems[n].gameObject.SetActive(false);
                        providerItems[n].guid = 0L;
                        providerItems[n].classid = 0L;
                    }
                    else
                    {
                        GiftItem entry = sortedItems[n];
                        ItemCfgDataHelper entryHelper = ItemCfgHelper.Instance.Get(entry.class_id);
                        gridItems[n].gameObject.SetActive(true);
                        gridItems[n].SetWindow(this.curWin);
                        gridItems[n].ShowName(false);
                        if (entryHelper.data.item_type_ == 1)
                        {
                            // For equipment, cnt_or_quality is passed as the quality argument
                            // (cast to sbyte); for plain items, the same field is the count.
                            ItemDataBase equip = ItemFactory.CreateEquip(entry.class_id, (sbyte) entry.cnt_or_quality);
                            gridItems[n].ShowItemInfo(equip, 9);
                            providerItems[n].guid = equip.guid_;
                            providerItems[n].classid = equip.class_id_;
                            providerItems[n]._base = equip;
                        }
                        else if (entryHelper.data.item_type_ == 0)
                        {
                            ItemDataBase item = ItemFactory.CreateItem(entry.class_id, entry.cnt_or_quality, 0);
                            item.count_ = entry.cnt_or_quality;
                            gridItems[n].ShowNum(true);
                            gridItems[n].ShowItemInfo(item, 9);
                            // Counts above 0x2710 (10000) are passed to SetNum with true, and
                            // smaller counts with false.
                            if (entry.cnt_or_quality > 0x2710)
                            {
                                gridItems[n].SetNum(entry.cnt_or_quality, true);
                            }
                            else
                            {
                                gridItems[n].SetNum(entry.cnt_or_quality, false);
                            }
                            providerItems[n].guid = item.guid_;
                            providerItems[n].classid = item.class_id_;
                            providerItems[n]._base = item;
                        }
                        else if (entryHelper.data.item_type_ == 2)
                        {
                            // For talents, cnt_or_quality is cast to short for
                            // CreateTalentItemData.
                            ItemDataBase talent = TalentCfgHelper.Instance.CreateTalentItemData(entry.class_id, (short) entry.cnt_or_quality);
                            gridItems[n].ShowTalentInfo(talent, 0);
                            providerItems[n].guid = talent.guid_;
                            providerItems[n].classid = talent.class_id_;
                            providerItems[n]._base = talent;
                        }
                    }
                }
            }
            return true;
        }

        public override void Initialize(UIListView listView, GameObject go)
        {
        }

        /// <summary>
        /// Opens a popup chosen by the config item_type_ of the clicked slot's stored _base: 1 for
        /// equipment, 0 for items, 2 for talents. Any other type opens nothing.
        /// </summary>
        private void OnClickItem(UIEventDispatcher sender, GameObject obj)
        {
            VipProviderItem item = obj.GetComponent<VipProviderItem>();
            ItemCfgDataHelper helper = ItemCfgHelper.Instance.Get(item._base.class_id_);
            if (helper.data.item_type_ == 1)
            {
                UIManager.Show<EquipPopUpWindow>(new object[] { item._base, 2 });
            }
            else if (helper.data.item_type_ == 0)
            {
                UIManager.Show<ItemPopUpWindow>(new object[] { item._base, 2 });
            }
            else if (helper.data.item_type_ == 2)
            {
                UIManager.Show<TalentPopUpWindow>(new object[] { new TalentPopUpWindowData(1L, item._base, TalentPopUpWindowData.ITEM_POS_OTHER, TalentPopUpWindowData.BUTTON_TYPE_CLOSE, null) });
            }
        }

        /// <summary>
        /// Passing true makes GetComponentsInChildren include inactive children, so every label and
        /// sprite is hidden, not only the visible ones.
        /// </summary>
        private void ResetAllLabel()
        {
            UILabel[] labels = this.labelList.GetComponentsInChildren<UILabel>(true);
            for (int i = 0; i < labels.Length; i++)
            {
                labels[i].gameObject.SetActive(false);
            }
            UISprite[] sprites = this.labelList.GetComponentsInChildren<UISprite>(true);
            for (int j = 0; j < sprites.Length; j++)
            {
                sprites[j].gameObject.SetActive(false);
            }
        }
    }
}
