/*
 * Defines the PvP screens: a shop that pages commodities from shelf 2, a main PvP window with one
 * gold and one silver match button, dialogs for entering or leaving a match, a match-found
 * confirmation with a countdown, and a small elapsed-time float window. PvpWindow holds the shared
 * match state in static fields. curType, pvpTime, isUpdate and lastPressType survive across
 * instances, and PvpPopUpBattleWindow reads lastPressType. Pressing a match button first checks
 * money, then records lastPressType, then opens PvpPopUpWindow with a PRESSTYPE and the configured
 * cost. That dialog raises MATCH_BEGIN or MATCH_CANCEL through UiEventsDispatcher. Windows receive
 * their inputs as boxed values in requestDataArray, so the element order and boxed types must
 * match what each reader casts to.
 */
using UnityEngine;
using CoreSystem.Basis;
using CoreSystem.Assistant;
using UserInterface.Basis;
using UserInterface.Data;
using UserInterface.Controls;
using UserInterface.Events;
using GameObj;
using GameObj.Configs;
using GameCommon;
using GameData;
using System;
using System.Collections.Generic;

namespace UserInterface.Windows
{
    /// <summary>
    /// Lists the commodities of one shop shelf in a paged UIListView and shows how many of the PvP
    /// reward item the player holds. The list is reloaded from the player's shop component on every
    /// refresh. OnCommand triggers that refresh when a reply's first element converts to 1.
    /// </summary>
    [AddComponentMenu("SylaNo/UIWindows/PvpShopWindow")]
    public class PvpShopWindow : UIWindow
    {
        /// <summary>
        /// Shelf key used to look up commodities and passed to each list cell; OnRefresh overwrites
        /// it with 2 every time, so the initial 0 only exists before the first refresh.
        /// </summary>
        private sbyte mShelfID = 0;

        [SerializeField]
        private UIListView mListView = null;

        [SerializeField]
        private UILabel mPageLabel = null;

        [SerializeField]
        private UILabel mOwnGold = null;

        /// <summary>
        /// Rebuilt by GetShopData on each refresh; FillData reads it by cell index, and indexes
        /// past its end become blank cells.
        /// </summary>
        List<CommodityCommonData> itemList = new List<CommodityCommonData>();

        /// <summary>
        /// Total page count, used as the denominator of the page label; it is derived from the
        /// padded cell count in OnRefresh.
        /// </summary>
        int pageNum = 0;
        override protected bool OnPrepared()
        {
            // Handlers are attached once at preparation; attaching them on refresh would add a
            // duplicate delegate each time and bind every cell repeatedly.
            InitializeListView();

            return base.OnPrepared();
        }

        override protected bool OnInitialized()
        {
            return base.OnInitialized();
        }
        override protected void OnRefresh()
        {
            // Matches the (sbyte)2 shelf announced with UI_OPEN_SHOP_WINDOW in OnPostShow.
            this.mShelfID=2;

            GetShopData(this.mShelfID);

            int refreshCount = 0;

            // Rounds the item count up to whole rows so the last page is padded with blank cells:
            // with rows 4 and 10 items, 10 % 4 = 2, so refreshCount = (10 / 4 + 1) * 4 = 12. rows
            // is a divisor here and must be positive.
            if(itemList.Count%mListView.rows != 0)
                refreshCount=(itemList.Count/mListView.rows+1)*mListView.rows;
            else
            {
                refreshCount=itemList.Count;
                // An empty shelf still produces one page of rows blank cells, so pageNum becomes 1
                // rather than 0.
                if(refreshCount==0)
                    refreshCount=mListView.rows;
            }
            // Exact because refreshCount is always a multiple of rows at this point: 12 / 4 gives
            // 3 pages.
            pageNum=refreshCount/mListView.rows;

            // A BeginIndex of -1 is treated as no scroll position yet, so the view starts at cell
            // 0; otherwise the current position is kept across refreshes.
            if (mListView.BeginIndex == -1)
            {
                mListView.Refresh(0, refreshCount);
            }
            else
            {
                mListView.Refresh(mListView.BeginIndex, refreshCount);
            }

            base.OnRefresh();
        }

        override protected void OnUpdate()
        {
            // The label is rewritten only while the player data manager reports money as dirty,
            // which avoids an item lookup on every frame.
            if(DataProvider.LocalPlayerDataMgr.MoneyDataDirty)
            {
                RefreshMoneyData();
            }
            base.OnUpdate();
        }

        override protected void OnPostShow()
        {
            base.OnPostShow();
            // Announces the shop open for shelf 2 and starts a waiting indicator; OnCommand stops
            // that wait once a reply arrives whose first element is 1.
            UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.UI_OPEN_SHOP_WINDOW, new object[] { (sbyte)2 });
            UIManager.Wait(1f, -1f, "WaitWin_Connecting_Msg");
        }

        override protected void OnCommand()
        {
            base.OnCommand();

            // The null check runs first so an empty command does not index into a null array; any
            // other first value leaves the wait running and the list unchanged.
            if(requestDataArray!=null && Convert.ToInt32(requestDataArray[0])==1)
            {
                StopWaitting();

                this.Refresh();
            }
        }

        /// <summary>
        /// Clears and refills itemList from the local player's shop component. A missing shelf key
        /// leaves the list empty, which OnRefresh turns into one blank page. It also rewrites the
        /// money label, so each refresh shows current holdings.
        /// </summary>
        void GetShopData(sbyte type)
        {
            itemList.Clear();

            LocalPlayer player = DataProvider.SceneObjProvider.GetRealLocalPlayer();

            Map<sbyte,ShopShelfData> shelfDic = player.GetShopComponet().GetAllCommodity();

            if(shelfDic.ContainsKey(type))
                itemList.AddRange(shelfDic[type].commodity_list_);

            RefreshMoneyData();

            return;
        }

        void RefreshMoneyData()
        {
            // Displays the count of the item whose class id is the PvP config's
            // reward_item_classid_.
            this.mOwnGold.text=(DataProvider.SceneObjProvider.GetRealLocalPlayer().GetItemCount(((PvpCfgData)PvpDataCfgHelper.Instance).reward_item_classid_)).ToString();
        }

        private void InitializeListView()
        {
            // Guards an unassigned list view field so preparation does not throw.
            if (mListView != null)
            {
                mListView.dataBinder += FillData;

                mListView.scrollEvent += ChangeScroll;
            }
        }

        private void ChangeScroll(float param)
        {
            // One-based page of the first visible cell: with rows 4 and BeginIndex 8, the page is
            // 8 / 4 + 1 = 3, shown as "3/" followed by pageNum.
            int index = (this.mListView.BeginIndex/mListView.rows)+1;

            if(mPageLabel!=null)
                mPageLabel.text = index.ToString()+"/"+pageNum.ToString();
        }

        /// <summary>
        /// Binder called by the list view for each cell. An index inside itemList fills the cell
        /// with that commodity, this window and the shelf id. Padded indexes get the parameterless
        /// SetItemData. Each cell prefab must carry a ShopListViewItemPvpTemplete component, and
        /// the method returns true for every index.
        /// </summary>
        private bool FillData(UIListView sender, GameObject go, int index)
        {
            ShopListViewItemPvpTemplete item = go.GetComponent<ShopListViewItemPvpTemplete>();

            if (index < itemList.Count)
            {
                item.SetItemData(this, mShelfID, itemList[index]);
            }
            else
            {
                item.SetItemData();
            }

            return true;
        }

        public void OnTabChanged()
        {
            UIManager.Refresh<PvpShopWindow>();
        }

        void OnTavernClick(UIEventDispatcher sender)
        {
            UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.FLUSH_RECRUIT);
        }

        void OnGetGoldClick(UIEventDispatcher sender)
        {
            DebugHelper.Log("=== OnGetGoldClick ===");
        }

        void OnRechargeClick(UIEventDispatcher sender)
        {
            DebugHelper.Log("=== OnRechargeClick ===");
        }

        void OnVIPInfoClick(UIEventDispatcher sender)
        {
            DebugHelper.Log("=== OnVIPInfoClick ===");
            UIManager.Show<VipWindow>();
        }
    }

    /// <summary>
    /// Widgets of one match button. PvpWindow collects these in child order and uses index 0 for
    /// the GOLD1 match and index 1 for the SLIDER1 match.
    /// </summary>
    public class PvpButtonItem : MonoBehaviour
    {
        public UILabel idle_enterMoney=null;
        public UILabel match_timeLeft=null;
        public UISprite btnColor=null;
        /// <summary>
        /// FlushAllData sets _idleStatus and _matchStatus opposite to each other, showing either
        /// the entry cost view or the match timer view.
        /// </summary>
        public GameObject _idleStatus=null;
        public GameObject _matchStatus=null;
    }

    /// <summary>
    /// Shows a running mm:ss time that starts from the seconds passed as the first request element
    /// and grows by one each second once shown.
    /// </summary>
    [AddComponentMenu("SylaNo/UIWindows/PvpPopFloatWindow")]
    public sealed class PvpPopFloatWindow : UIWindow
    {
        /// <summary>
        /// Seconds shown in the label; set in OnPreShow and incremented by OnUpdate on every tick.
        /// </summary>
        private int leftTime=0;
        private bool isClock=false;
        /// <summary>
        /// Accumulates frame deltas; it is reset to zero when it reaches one second, so any
        /// fraction beyond the second is discarded.
        /// </summary>
        private float tempTime=0f;

        [SerializeField]
        private UILabel cdtimeLabel = null;

        /// <summary>
        /// 窗口准备
        /// </summary>
        /// <returns></returns>
        override protected bool OnPrepared()
        {
            return base.OnPrepared();
        }

        /// <summary>
        /// 窗口关闭
        /// </summary>
        override protected void OnShutdown()
        {
            base.OnShutdown();
        }

        /// <summary>
        /// 窗口更新
        /// </summary>
        override protected void OnUpdate()
        {
            if(isClock)
            {
                tempTime+=Time.deltaTime;
                if(tempTime>=1.0f)
                {
                    tempTime=0f;
                    leftTime++;
                    // The label changes only on a tick, not every frame.
                    cdtimeLabel.text = ConvertTimeFormatCustom(leftTime);
                }
            }
            base.OnUpdate();
        }
        
        /// <summary>
        /// 窗口初始化
        /// </summary>
        /// <returns></returns>
        override protected bool OnInitialized()
        {
            return base.OnInitialized();
        }

        /// <summary>
        /// 窗口界面加载
        /// </summary>
        override protected void OnLoaded()
        {
            base.OnLoaded();
        }

        private void init(){
            
        }

        /// <summary>
        /// 窗口在显示前被调用
        /// </summary>
        override protected void OnPreShow()
        {
            // The first request element must be a boxed int; an unboxing cast from another boxed
            // type such as long throws.
            leftTime=(int)requestDataArray[0];
            StartClock();
            base.OnPreShow();
        }

        /// <summary>
        /// 窗口被显示后被调用
        /// </summary>
        override protected void OnPostShow()
        {
            
        }

        /// <summary>
        /// 窗口刷新
        /// </summary>
        override protected void OnRefresh()
        {
            base.OnRefresh();
        }

        /// <summary>
        /// 开启Clock
        /// </summary>
        void StartClock()
        {
            isClock=true;
        }

        /// <summary>
        /// Formats seconds as zero-padded mm:ss. For example, 75 gives minutes 1 and seconds 15, so
        /// "01:15", and 600 gives "10:00". Minutes above 99 keep all digits, so 6000 gives
        /// "100:00". Zero or negative input returns "00:00".
        /// </summary>
        string ConvertTimeFormatCustom(int t)
        {
            if(t<=0)
                return "00:00";

            string str = "";
            int min=t/60;
            if (min<10)
            {
                str = str + "0" + min.ToString();
            }
            else
            {
                str += min.ToString();
            }

            str += ":";
            
            int sec=t%60;
            if(sec<10)
                str=str+"0"+sec.ToString();
            else
                str+=sec.ToString();

            return str;
        }
    }

    /// <summary>
    /// Confirmation shown for a found match. It compares both sides' battle points and shows the
    /// stake split for the currency last pressed in PvpWindow. It counts down from the configured
    /// left_time and raises MATCH_CANCEL when the count reaches zero.
    /// </summary>
    [AddComponentMenu("SylaNo/UIWindows/PvpPopUpBattleWindow")]
    public sealed class PvpPopUpBattleWindow : UIWindow
    {
        public UILabel myBattlePoint=null;
        public UILabel heBattlePoint=null;
        public UILabel enemy_status=null;
        public UILabel time_left=null;
        public GameObject buttonEnter=null;
        public GameObject buttonCancel=null;

        private bool isTimeGo=false;
        private float tempTime=0f;
        /// <summary>
        /// Remaining seconds, set from the PvP config in OnPreShow and decremented once per tick.
        /// </summary>
        private int curTime=0;

        public UILabel costMoneyUp=null;
        public UILabel costMoneyDown=null;

        public GameObject costGold=null;
        public GameObject costSilver=null;
        
        /// <summary>
        /// Same mm:ss formatting as in PvpPopFloatWindow: 75 seconds gives "01:15", and zero or
        /// less gives "00:00".
        /// </summary>
        string ConvertTimeFormatCustom(int t)
        {
            if(t<=0)
                return "00:00";

            string str = "";
            int min=t/60;
            if (min<10)
            {
                str = str + "0" + min.ToString();
            }
            else
            {
                str += min.ToString();
            }
            
            str += ":";
            
            int sec=t%60;
            if(sec<10)
                str=str+"0"+sec.ToString();
            else
                str+=sec.ToString();
            
            return str;
        }

        /// <summary>
        /// 窗口准备
        /// </summary>
        /// <returns></returns>
        override protected bool OnPrepared()
        {
            return base.OnPrepared();
        }

        /// <summary>
        /// 窗口被显示前被调用
        /// </summary>
        override protected void OnPreShow()
        {
            // Each showing restarts the countdown from the config and re-enables both buttons,
            // which EnterBattle hides. tempTime is not reset, so a fraction left over from an
            // earlier showing carries into the first tick.
            curTime=((PvpCfgData)PvpDataCfgHelper.Instance).left_time;
            isTimeGo=true;
            buttonCancel.SetActive(true);
            buttonEnter.SetActive(true);
            base.OnPreShow();
        }

        /// <summary>
        /// 窗口关闭
        /// </summary>
        override protected void OnShutdown()
        {
            
            base.OnShutdown();
        }
        
        /// <summary>
        /// 窗口更新
        /// </summary>
        override protected void OnUpdate()
        {
            if(isTimeGo)
            {
                tempTime+=Time.deltaTime;
                if(tempTime>=1.0f)
                {
                    tempTime=0f;
                    curTime--;
                    // At zero, MATCH_CANCEL is raised once and the clock stops. The label is still
                    // written on that tick and shows "(00:00)", because the formatter maps zero
                    // and below to "00:00".
                    if(curTime<=0)
                    {
                        UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.MATCH_CANCEL);
                        isTimeGo=false;
                    }
                    time_left.text = "(" + ConvertTimeFormatCustom(curTime)+")";
                }
            }
            base.OnUpdate();
        }
        
        /// <summary>
        /// 窗口初始化
        /// </summary>
        /// <returns></returns>
        override protected bool OnInitialized()
        {
            return base.OnInitialized();
        }
        
        /// <summary>
        /// 窗口界面加载
        /// </summary>
        override protected void OnLoaded()
        {
            base.OnLoaded();
        }
        
        private void init(){
            
        }
        
        /// <summary>
        /// 窗口被显示后被调用
        /// </summary>
        override protected void OnPostShow()
        {
            
        }
        
        /// <summary>
        /// 窗口刷新
        /// </summary>
        override protected void OnRefresh()
        {
            // Both request elements must be boxed ints. The absolute gap is compared with
            // battle_point_decline. For example, with a threshold of 100, points 500 against 700
            // give a gap of 200, and the lower own score selects point_stronger. A gap equal to
            // the threshold, or a tie, falls through to point_equal.
            int mePoint=(int)requestDataArray[0];
            int hePoint=(int)requestDataArray[1];
            int different=mePoint-hePoint;
            different=Math.Abs(different);
            if(different>((PvpCfgData)PvpDataCfgHelper.Instance).battle_point_decline && mePoint<hePoint)
                enemy_status.text="您匹配到 [00ffff]"+((PvpCfgData)PvpDataCfgHelper.Instance).point_stronger+"[-] 的对手!!!";
            else if(different>((PvpCfgData)PvpDataCfgHelper.Instance).battle_point_decline && mePoint>hePoint)
                enemy_status.text="您匹配到 [00ffff]"+((PvpCfgData)PvpDataCfgHelper.Instance).point_weaker+"[-] 的对手!!!";
            else 
                enemy_status.text="您匹配到 [00ffff]"+((PvpCfgData)PvpDataCfgHelper.Instance).point_equal+"[-] 的对手!!!";

            // Stays 0 when lastPressType is neither handled type; the currency icons then keep
            // their previous state and both labels show 0.
            long cost_num=0;
            if (PvpWindow.lastPressType==PVP_PRESS_TYPE.PRESS_GOLD1)
            {
                cost_num=((PvpCfgData)PvpDataCfgHelper.Instance).pvp_datas_[(sbyte)PVPTYPE.GOLD1].cost_;
                costGold.SetActive(true);
                costSilver.SetActive(false);
            }
            else if(PvpWindow.lastPressType==PVP_PRESS_TYPE.PRESS_SILDER1)
            {
                cost_num=((PvpCfgData)PvpDataCfgHelper.Instance).pvp_datas_[(sbyte)PVPTYPE.SLIDER1].cost_;
                costGold.SetActive(false);
                costSilver.SetActive(true);
            }
            // Splits the stake 80/20: a cost of 100 shows 80 in costMoneyDown and 20 in
            // costMoneyUp. Because these are doubles, costs not divisible by 5 show decimal parts.
            double win=cost_num*0.8;
            double fail= cost_num*0.2;
            costMoneyDown.text=win.ToString();
            costMoneyUp.text=fail.ToString();
			
            base.OnRefresh();
        }

        /// <summary>
        /// Hides both buttons so the confirmation can't be pressed again; the countdown keeps
        /// running until it reaches zero or the window closes.
        /// </summary>
        private void EnterBattle(UIEventDispatcher sender)
        {
            buttonCancel.SetActive(false);
            buttonEnter.SetActive(false);
            UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.MATCH_CONFIRM, new object[]{ });
        }

        private void CancelBattle(UIEventDispatcher sender)
        {
            UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.MATCH_CANCEL, new object[]{ });
        }
    }

    /// <summary>
    /// Widgets of one cost row in PvpPopUpWindow; OnRefresh uses child index 0 for entering and
    /// index 1 for leaving.
    /// </summary>
    public class PvpPopupItem:MonoBehaviour
    {
        public UILabel upLabel=null;
        public UILabel downLabel=null;
        public GameObject gold=null;
        public GameObject sliver=null;
    }

    [AddComponentMenu("SylaNo/UIWindows/PvpPopUpWindow")]
    public sealed class PvpPopUpWindow : UIWindow
    {
        public GameObject cancelMatch=null;
        public GameObject beginMatch=null;
        public UILabel cancelMatchLabel=null;
        /// <summary>
        /// Press type from the last refresh; OnPressEnter maps it to the match type it requests.
        /// </summary>
        private PRESSTYPE tempPressType=PRESSTYPE.ENTER_GOLD1;
        /// <summary>
        /// 窗口准备
        /// </summary>
        /// <returns></returns>
        override protected bool OnPrepared()
        {
            return base.OnPrepared();
        }

        /// <summary>
        /// 窗口关闭
        /// </summary>
        override protected void OnShutdown()
        {
            base.OnShutdown();
        }

        /// <summary>
        /// 窗口更新
        /// </summary>
        override protected void OnUpdate()
        {
            base.OnUpdate();
        }

        /// <summary>
        /// 窗口初始化
        /// </summary>
        /// <returns></returns>
        override protected bool OnInitialized()
        {
            return base.OnInitialized();
        }

        /// <summary>
        /// 窗口界面加载
        /// </summary>
        override protected void OnLoaded()
        {
            base.OnLoaded();
        }

        /// <summary>
        /// 窗口在显示前被调用
        /// </summary>
        override protected void OnPreShow()
        {
            
            base.OnPreShow();
        }

        /// <summary>
        /// 窗口被显示后被调用
        /// </summary>
        override protected void OnPostShow()
        {

        }

        /// <summary>
        /// 窗口刷新
        /// </summary>
        override protected void OnRefresh()
        {
            // Request data must be a press type followed by a boxed int amount; the amount is the
            // entry cost for entering and the stake to split for leaving.
            PRESSTYPE pressType=(PRESSTYPE)(int)requestDataArray[0];
            int mainNumber=(int)requestDataArray[1];
            tempPressType=pressType;
            // Inactive children are included so both rows are found while hidden; at least two
            // rows must exist because indexes 0 and 1 are used.
            PvpPopupItem[] items=this.GetComponentsInChildren<PvpPopupItem>(true);
            // Leaving keeps 80% and loses 20%, truncated toward zero: 150 gives win 120 and fail
            // 30, and 7 gives 5 and 1.
            int win=(int)(mainNumber*0.8);
            int fail=(int)(mainNumber*0.2);
            // Entry types fill row 0 and show the begin button; leave types fill row 1 and show
            // the loss label and the cancel button. ENTER_GOLD2, ENTER_SLIDER2 and any other type
            // match no branch and leave the widgets as last set.
            if(tempPressType==PRESSTYPE.ENTER_GOLD1)
            {
                items[0].gold.SetActive(true);
                items[0].sliver.SetActive(false);
                items[0].upLabel.text="消耗 [ffbf00]"+mainNumber.ToString()+"[-]元宝 报名擂台吗？";
                items[0].downLabel.text=mainNumber.ToString();
                this.cancelMatchLabel.gameObject.SetActive(false);
                cancelMatch.SetActive(false);
                beginMatch.SetActive(true);
            }
            else if(tempPressType==PRESSTYPE.LEAVE_GOLD1)
            {
                items[1].gold.SetActive(true);
                items[1].sliver.SetActive(false);
                items[1].upLabel.text=fail.ToString();
                items[1].downLabel.text=win.ToString();
                cancelMatchLabel.text="[ca0101]*[-]损失元宝：";
                cancelMatchLabel.gameObject.SetActive(true);
                cancelMatch.SetActive(true);
                beginMatch.SetActive(false);
            }
            else if(tempPressType==PRESSTYPE.ENTER_SLIDER1)
            {
                items[0].gold.SetActive(false);
                items[0].sliver.SetActive(true);
                items[0].upLabel.text="消耗 [ffbf00]"+mainNumber.ToString()+"[-]银币 报名擂台吗？";
                items[0].downLabel.text=mainNumber.ToString();
                cancelMatch.SetActive(false);
                beginMatch.SetActive(true);
                this.cancelMatchLabel.gameObject.SetActive(false);
            }
            else if(tempPressType==PRESSTYPE.LEAVE_SLIDER1)
            {
                items[1].gold.SetActive(false);
                items[1].sliver.SetActive(true);
                items[1].upLabel.text=fail.ToString();
                items[1].downLabel.text=win.ToString();
                cancelMatchLabel.text="[ca0101]*[-]损失银币：";
                cancelMatchLabel.gameObject.SetActive(true);
                cancelMatch.SetActive(true);
                beginMatch.SetActive(false);
            }
            base.OnRefresh();
        }

        /// <summary>
        /// Maps the stored entry type to its PVPTYPE and raises MATCH_BEGIN with it as an sbyte.
        /// Any other stored type, including LEAVE_GOLD1 and LEAVE_SLIDER1, raises MATCH_CANCEL. The
        /// window itself stays open.
        /// </summary>
        private void OnPressEnter(UIEventDispatcher sender)
        {
            if(tempPressType==PRESSTYPE.ENTER_GOLD1)
            {
                UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.MATCH_BEGIN, new object[]{(sbyte)PVPTYPE.GOLD1});
            }
            else if(tempPressType==PRESSTYPE.ENTER_GOLD2)
            {
                UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.MATCH_BEGIN, new object[]{(sbyte)PVPTYPE.GOLD2});
            }
            else if(tempPressType==PRESSTYPE.ENTER_SLIDER1)
            {
                UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.MATCH_BEGIN, new object[]{(sbyte)PVPTYPE.SLIDER1});
            }
            else if(tempPressType==PRESSTYPE.ENTER_SLIDER2)
            {
                UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.MATCH_BEGIN, new object[]{(sbyte)PVPTYPE.SLIDER2});
            }
            else
            {
                UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.MATCH_CANCEL, new object[]{ });
            }

        }

        private void OnPressCan(UIEventDispatcher sender)
        {
            // Only hides the dialog; no event is raised, so the match state is unchanged.
            this.Hide();
        }
    }



    /// <summary>
    /// Main PvP screen with a gold and a silver match button. Its static fields carry the match
    /// state across instances: curType selects which button shows the running timer and pvpTime
    /// holds elapsed seconds. Setting isUpdate makes the next OnUpdate call FlushAllData.
    /// </summary>
    [AddComponentMenu("SylaNo/UIWindows/PvpWindow")]
    public sealed class PvpWindow : UIWindow
    {
        public GameObject rightButton=null;
        public GameObject leftButton=null;
        public UILabel curRankNum=null;
        public UILabel curRankPoint=null;

        /// <summary>
        /// IDLE means no match is in progress; FlushAllData and the press handlers branch on this
        /// value.
        /// </summary>
        public static PVPTYPE curType=PVPTYPE.IDLE;
        public static PVP_STATUS curStatus=PVP_STATUS.IDLE;
        /// <summary>
        /// Elapsed seconds of the current match search; incremented here on each tick and handed to
        /// SafeHUDWindow when the window closes during a match.
        /// </summary>
        public static int pvpTime=0;
        /// <summary>
        /// One-shot flag polled in OnUpdate and cleared right after FlushAllData runs.
        /// </summary>
        public static bool isUpdate=false;
        /// <summary>
        /// Last currency button that passed the money check; PvpPopUpBattleWindow reads it to
        /// choose the cost and the icon.
        /// </summary>
        public static PVP_PRESS_TYPE lastPressType=PVP_PRESS_TYPE.PRESS_GOLD1;

        [SerializeField]
        private GameObject buttonContainer = null;

        /// <summary>
        /// Filled from buttonContainer in init; index 0 is the GOLD1 button and index 1 the SLIDER1
        /// button, so at least two PvpButtonItem children are required.
        /// </summary>
        private List<PvpButtonItem> btnList=new List<PvpButtonItem>();

        private bool isClockStart=false;
        private float tempTimeLeft=0f;
        /// <summary>
        /// 窗口准备
        /// </summary>
        /// <returns></returns>
        override protected bool OnPrepared()
        {
            return base.OnPrepared();
        }

        /// <summary>
        /// 窗口关闭
        /// </summary>
        override protected void OnShutdown()
        {
            
            base.OnShutdown();
        }

        /// <summary>
        /// 窗口更新
        /// </summary>
        override protected void OnUpdate()
        {
            // On each accumulated second, pvpTime increases and is written to the button that
            // matches curType; only GOLD1 and SLIDER1 have a label to update.
            if(isClockStart)
            {
                tempTimeLeft+=Time.deltaTime;
                if(tempTimeLeft>=1.0f)
                {
                    tempTimeLeft=0f;
                    pvpTime++;
                    if(curType==PVPTYPE.GOLD1)
                    {
                        btnList[0].match_timeLeft.text="取 消(匹配时间: "+ConvertTimeFormatCustom(pvpTime)+")";
                    }
                    else if(curType==PVPTYPE.GOLD2)
                    {
                        
                    }
                    else if(curType==PVPTYPE.SLIDER1)
                    {
                        btnList[1].match_timeLeft.text="取 消(匹配时间: "+ConvertTimeFormatCustom(pvpTime)+")";
                    }
                    else if(curType==PVPTYPE.SLIDER2)
                    {
                        
                    }
                    else 
                    {
                        FlyTipsWindow.PushFlyTips("PVP数据错误");
                    }
                }
            }
            // Runs after the tick so a state change flagged elsewhere is applied in the same
            // frame; FlushAllData stops the clock and restarts it only for an active match type.
            if(isUpdate)
            {
                FlushAllData();
                isUpdate=false;
            }
            base.OnUpdate();
        }

        /// <summary>
        /// 窗口初始化
        /// </summary>
        /// <returns></returns>
        override protected bool OnInitialized()
        {
            return base.OnInitialized();
        }

        /// <summary>
        /// 窗口界面加载
        /// </summary>
        override protected void OnLoaded()
        {
            base.OnLoaded();
        }

        private void init(){
            // Rebuilt before every show so the list follows the current children, inactive ones
            // included.
            PvpButtonItem[] items=buttonContainer.GetComponentsInChildren<PvpButtonItem>(true);
            btnList.Clear();
            btnList.AddRange(items);


        }

        /// <summary>
        /// 窗口在显示前被调用
        /// </summary>
        override protected void OnPreShow()
        {
            // init must run before FlushAllData, which indexes btnList.
            init();
            FlushAllData();
            base.OnPreShow();
        }

        /// <summary>
        /// 窗口被显示后被调用
        /// </summary>
        override protected void OnPostShow()
        {
         
        }

        /// <summary>
        /// 窗口刷新
        /// </summary>
        override protected void OnRefresh()
        {
            base.OnRefresh();
        }

        string ConvertTimeFormatCustom(int t)
        {
            if(t<=0)
                return "00:00";

            string str = "";
            int min=t/60;
            if (min<10)
            {
                str = str + "0" + min.ToString();
            }
            else
            {
                str += min.ToString();
            }
            
            str += ":";
            
            int sec=t%60;
            if(sec<10)
                str=str+"0"+sec.ToString();
            else
                str+=sec.ToString();
            
            return str;
        }


        public void FlushAllData()
        {
            // Entry costs come from the PvP config, keyed by the match type cast to sbyte.
            btnList[0].idle_enterMoney.text=((PvpCfgData)PvpDataCfgHelper.Instance).pvp_datas_[(sbyte)PVPTYPE.GOLD1].cost_.ToString();
            btnList[1].idle_enterMoney.text=((PvpCfgData)PvpDataCfgHelper.Instance).pvp_datas_[(sbyte)PVPTYPE.SLIDER1].cost_.ToString();
            curRankNum.text=GameObj.Components.RankComponent.RankNumber_Pvp.ToString();
            curRankPoint.text=DataProvider.SceneObjProvider.GetRealLocalPlayer().FullPlayerData.pvp_point_.ToString();

            // The clock is stopped first and restarted only in the GOLD1 and SLIDER1 branches, so
            // IDLE, GOLD2 and SLIDER2 leave it off.
            CloseClock();
            if(curType==PVPTYPE.IDLE)
            {
                // Idle resets every button to white, "00:00" and its cost view.
                for(int i=0;i<btnList.Count;i++)
                {
                    btnList[i].btnColor.color=Color.white;
                    btnList[i].match_timeLeft.text="00:00";
                    btnList[i]._idleStatus.SetActive(true);
                    btnList[i]._matchStatus.SetActive(false);
                }
            }
            else if(curType==PVPTYPE.GOLD1)
            {
                // The active GOLD1 button shows its timer from pvpTime and stays white, while the
                // SLIDER1 button is greyed and shows its cost view.
                btnList[0]._idleStatus.SetActive(false);
                btnList[0]._matchStatus.SetActive(true);
                btnList[1]._idleStatus.SetActive(true);
                btnList[1]._matchStatus.SetActive(false);
                btnList[0].btnColor.color=Color.white;
                btnList[1].btnColor.color=Color.gray;
                btnList[0].match_timeLeft.text=ConvertTimeFormatCustom(pvpTime).ToString();
                btnList[1].match_timeLeft.text="00:00";
                StartClock(pvpTime);
            }
            else if(curType==PVPTYPE.GOLD2)
            {

            }
            else if(curType==PVPTYPE.SLIDER1)
            {
                // Mirror of the GOLD1 branch: the SLIDER1 button is active and white, and the
                // GOLD1 button is greyed.
                btnList[0]._idleStatus.SetActive(true);
                btnList[0]._matchStatus.SetActive(false);
                btnList[1]._idleStatus.SetActive(false);
                btnList[1]._matchStatus.SetActive(true);
                btnList[0].btnColor.color=Color.gray;
                btnList[1].btnColor.color=Color.white;
                btnList[0].match_timeLeft.text="00:00";
                btnList[1].match_timeLeft.text=ConvertTimeFormatCustom(pvpTime).ToString();
                StartClock(pvpTime);

                
            }
            else if(curType==PVPTYPE.SLIDER2)
            {

            }
        }

        /// <summary>
        /// Types 0 and 1 compare gold_money_ with the GOLD1 and GOLD2 costs, and types 2 and 3
        /// compare silver_money_ with the SLIDER1 and SLIDER2 costs. A shortfall shows a tip and
        /// returns false. Any other type shows a configuration tip and returns true.
        /// </summary>
        private bool isMoneyPass(int type)
        {
            if(type==0)
            {
                long gold=DataProvider.LocalFullPlayerData.gold_money_;
                if(gold<((PvpCfgData)PvpDataCfgHelper.Instance).pvp_datas_[(sbyte)PVPTYPE.GOLD1].cost_)
                {
                    FlyTipsWindow.PushFlyTips("没有足够元宝");
                    return false;
                }
            }
            else if(type==1)
            {
                long gold=DataProvider.LocalFullPlayerData.gold_money_;
                if(gold<((PvpCfgData)PvpDataCfgHelper.Instance).pvp_datas_[(sbyte)PVPTYPE.GOLD2].cost_)
                {
                    FlyTipsWindow.PushFlyTips("没有足够元宝");
                    return false;
                }
            }
            else if(type==2)
            {
                long money=DataProvider.LocalFullPlayerData.silver_money_;
                if(money<((PvpCfgData)PvpDataCfgHelper.Instance).pvp_datas_[(sbyte)PVPTYPE.SLIDER1].cost_)
                {
                    FlyTipsWindow.PushFlyTips("没有足够银币");
                    return false;
                }
            }
            else if(type==3)
            {
                long money=DataProvider.LocalFullPlayerData.silver_money_;
                if(money<((PvpCfgData)PvpDataCfgHelper.Instance).pvp_datas_[(sbyte)PVPTYPE.SLIDER2].cost_)
                {
                    FlyTipsWindow.PushFlyTips("没有足够银币");
                    return false;
                }
            }
            else
            {
                FlyTipsWindow.PushFlyTips("配置错误");
            }
            return true;
        }

        /// <summary>
        /// The money check runs before the state branch, so it also gates the leave dialog. While
        /// idle this opens the entry dialog, and during a GOLD1 match the leave dialog, both with
        /// the GOLD1 cost; during any other match it shows a tip.
        /// </summary>
        private void OnPressGold1(UIEventDispatcher sender)
        {
            if(isMoneyPass(0))
            {
                lastPressType=PVP_PRESS_TYPE.PRESS_GOLD1;
                if(curType==PVPTYPE.IDLE)
                {
                    UIManager.Show<PvpPopUpWindow>(new object[]{PRESSTYPE.ENTER_GOLD1,((PvpCfgData)PvpDataCfgHelper.Instance).pvp_datas_[(sbyte)PVPTYPE.GOLD1].cost_});
                }
                else if(curType==PVPTYPE.GOLD1)
                {
                    UIManager.Show<PvpPopUpWindow>(new object[]{PRESSTYPE.LEAVE_GOLD1,((PvpCfgData)PvpDataCfgHelper.Instance).pvp_datas_[(sbyte)PVPTYPE.GOLD1].cost_});
                }
                else
                {
                    FlyTipsWindow.PushFlyTips("操作无效");
                }
            }
        }
        private void OnPressGold2(UIEventDispatcher sender)
        {

        }

        /// <summary>
        /// Same flow as OnPressGold1, using the silver check, the SLIDER1 cost and the SLIDER1
        /// press types.
        /// </summary>
        private void OnPressSlider1(UIEventDispatcher sender)
        {
            if(isMoneyPass(2))
            {
                lastPressType=PVP_PRESS_TYPE.PRESS_SILDER1;
                if(curType==PVPTYPE.IDLE)
                {
                    UIManager.Show<PvpPopUpWindow>(new object[]{PRESSTYPE.ENTER_SLIDER1,((PvpCfgData)PvpDataCfgHelper.Instance).pvp_datas_[(sbyte)PVPTYPE.SLIDER1].cost_});
                }
                else if(curType==PVPTYPE.SLIDER1)
                {
                    UIManager.Show<PvpPopUpWindow>(new object[]{PRESSTYPE.LEAVE_SLIDER1,((PvpCfgData)PvpDataCfgHelper.Instance).pvp_datas_[(sbyte)PVPTYPE.SLIDER1].cost_});
                }
                else
                {
                    FlyTipsWindow.PushFlyTips("操作无效");
                }
            }
        }
        private void OnPressSlider2(UIEventDispatcher sender)
        {
            
        }
        private void OnClosePvpWindow(UIEventDispatcher sender)
        {
            this.Hide();
            // While a match is running, the SafeHUDWindow float window is shown and given pvpTime,
            // so the elapsed time stays visible outside this screen.
            if(curType!=PVPTYPE.IDLE)
            {
                UIManager.Window<SafeHUDWindow>().pvpFloatWindow.SetActive(true);
                UIManager.Window<SafeHUDWindow>().StartClock(pvpTime);
            }
        }
        private void OnOpenPvpShopWindow(UIEventDispatcher sender)
        {
            UIManager.Show<PvpShopWindow>();
        }
        private void OnOpenPvpRuleWindow(UIEventDispatcher sender)
        {
            UIManager.Show<PvpRuleWindow>();
        }
        private void OnOpenPvpRankList(UIEventDispatcher sender)
        {
            UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.UPDATE_RANK_LIST, new object[] {(sbyte)8 });
        }

        /// <summary>
        /// 开启Clock
        /// </summary>
        void StartClock(int time)
        {
            // The argument is not used; counting resumes from the static pvpTime, which the caller
            // has already displayed.
            isClockStart=true;
        }
        /// <summary>
        /// 关闭Clock
        /// </summary>
        void CloseClock()
        {
            isClockStart=false;
        }
    }
}
