/*
 * Runs a servant-recruit window. OnRefresh reads recruit records and config into per-type
 * countdowns, places fight and assist servants on a ring of grid cells, and sets the board refresh
 * countdown; OnUpdate then ticks these once a second and rewrites the labels. The recruit buttons
 * check cost and cooldown, then raise a recruit event. StartRound, called with the drawn class,
 * walks a marker once around the cells every 0.1 s, steps it to a target cell, and plays the show
 * animation; ResetStatus then returns the window to idle. The flags isRoundStart, isSelectRun and
 * isWaitStatus block every button while a draw animates.
 */
using System.Collections.Generic;

using UnityEngine;

using CoreSystem.Basis;
using UserInterface.Basis;
using UserInterface.Controls;
using UserInterface.Events;
using GameObj;
using GameObj.Configs;
using UserInterface.Data;
using UserInterface.Windows.Common;

using System;

namespace UserInterface.Windows
{

    [AddComponentMenu("SylaNo/UIWindows/RecruitWindow")]
    public sealed class RecruitWindow : UIWindow
    {
        [SerializeField] 
        GameObject CDTimeContainer = null;
        [SerializeField] 
        GameObject FlushTimeContainer = null;
        [SerializeField]
        UILabel WineNum = null;
        [SerializeField]
        GameObject texContainer = null;
        [SerializeField]
        GameObject moveObject = null;

        /// <summary>
        /// Set when the window is shown through rollback. OnPreShow reads it to keep the current
        /// tab and then clears it.
        /// </summary>
        private bool rollbackFlag = false;

        /// <summary>
        /// Board cells in GetComponentsInChildren order. The indices in heropos, maxheropos and
        /// greenheropos refer to this list, and StepNext walks up to index 15, so at least 16 cells
        /// are needed.
        /// </summary>
        private List<UIGridItem> texList = new List<UIGridItem>();
        /// <summary>
        /// Holds one entry per recruit type that has both a record and a config, in type order.
        /// OnUpdate, isRecruitAllow and GetRecruitCostType index it by type number.
        /// </summary>
        private List<RecruitInfo> list = new List<RecruitInfo>();
        private List<UILabel> CDTimeGround = new List<UILabel>();
        private List<UILabel> FlushTimeGround = new List<UILabel>();

        /// <summary>
        /// Collects frame time so the countdowns tick roughly once per second.
        /// </summary>
        private float tempOneSeconds = 0.0f; // 临时全局秒数

        /// <summary>
        /// Seconds left until the board refresh. OnRefresh recomputes it and OnUpdate lowers it by
        /// one each second.
        /// </summary>
        private long RecruitFlushTimeRemain = 1000;

        /// <summary>
        /// Set by OnRefresh, so the refresh countdown only ticks after a refresh has succeeded.
        /// </summary>
        bool isRcruitMapRun = false;

        //New UI Rcruit map need
        bool isRoundStart = false;

        /// <summary>
        /// Cell the marker currently stands on.
        /// </summary>
        int curIndex = 0;
        /// <summary>
        /// Steps taken in the current phase. The selection phase compares it with selectStep.
        /// </summary>
        int curStepNum = 0;
        /// <summary>
        /// ProcessRound resets curStepNum to zero when it equals any element of the lap array.
        /// </summary>
        int[] firstRound = new int[]{5,6,5};
        int[] secondRound = new int[]{5,6,5};

        /// <summary>
        /// Cells that show fight servants, filled in order by OnRefresh; only the first six fight
        /// servants get a cell.
        /// </summary>
        int[] heropos = {2,4,6,10,12,14};                  // 当前list中占据位置

        /// <summary>
        /// Cells that show assist servants; only the first two assist servants get a cell.
        /// </summary>
        int[] maxheropos = { 0 ,8};

        /// <summary>
        /// Cells given a blue frame. InitSelectRound lands quality-1 draws that are not on the
        /// board on one of these.
        /// </summary>
        int[] greenheropos = {9,11,13,15};      // 当前list中占据位置


        /// <summary>
        /// Time since the last marker step; a step happens once it passes 0.1 s.
        /// </summary>
        float roundTime = 0.0f;                 // 走一格时间


        /// <summary>
        /// Lap flags. StepNext sets isSecondOver when the marker wraps while isFirstOver is already
        /// true, and that wrap starts selection.
        /// </summary>
        bool isFirstOver = false;
        bool isSecondOver = false;


        // select round need
        bool isSelectStart = false;
        /// <summary>
        /// True while the marker walks toward the selected cell.
        /// </summary>
        bool isSelectRun = false;

        /// <summary>
        /// Pairs a servant class with the cell showing it. OnRefresh rebuilds these and the
        /// selection phase searches them.
        /// </summary>
        class HeroAsIndex // 用于搜寻特定位置
        {
            public int index = 0;
            public Int16 classid = 0;
        }

        class RecruitInfo
        {
            public bool isTimeRun = false;
            public long remainTime = 0;
            public ServantRecruit servantRecruit = null;
            public ServantRecruitData servantRecruitData = null;
        }

        class HeroItemInfo
        {
            public UITexture picture = null;
            public UILabel name = null;
        }

        /// <summary>
        /// Target cell of the selection phase, set by InitSelectRound; it is also the number of
        /// steps from cell 0.
        /// </summary>
        int selectStep = 0;
        List<HeroAsIndex> heroAsList = new List<HeroAsIndex>();
        Int16 selectClassid = 0;
        /// <summary>
        /// Counts every StepNext call during a draw and is reset when selection ends.
        /// </summary>
        int accelerateStep = 0;

        /// <summary>
        /// Frame colours, passed as ints to OnlyShowFrameColor.
        /// </summary>
        enum TEXT_TYPE
        {
            VIOLET,
            BLUE,
            GREEN,
            WHITE
        }

        /// <summary>
        /// True when no draw is animating. StartRound clears it, and ResetStatus sets it again
        /// after the show animation ends.
        /// </summary>
        bool isWaitStatus = true;

        /// <summary>
        /// The same hash is passed to GuideManager on show and on hide, so both calls name one
        /// window.
        /// </summary>
        int GuideWindowID = "RecruitWindow".GetHashCode();
        public HeroShowTemplate showTemplate = null;
        public HeroShowTemplate newShowTemplate = null;
        public HeroTenRcruitTemplate tenTemplate = null;
        public HeroTenRcruitTemplate newTenTemplates = null;

        public GameObject btnContainer = null;

        /// <summary>
        /// Passed unchanged to the show animation.
        /// </summary>
        [HideInInspector]
        public bool isLastSoul = false;

        public UITabControl tabControl = null;

        public GameObject oldPartMask = null;
        public GameObject newPartMask = null;
        public RecruitNewTemplate newTemplatePart = null;

        /// <summary>
        /// True when the guide window was showing at OnPreShow. OnRefresh then shows a fixed set of
        /// fight servants instead of the player's own.
        /// </summary>
        bool isLead = false;

        public GameObject gray_mask = null;

        public GameObject _tab_item_1 = null;
        public GameObject _tab_item_2 = null;

        protected override bool OnInitialized()
        {
            // newTemplatePart is initialised before the base class runs its own initialisation.
            newTemplatePart.Init();
            return base.OnInitialized();
        }

        protected override bool OnPrepared()
        {
            return base.OnPrepared();
        }

        protected override void OnShutdown()
        {
            base.OnShutdown();
        }


        protected override void OnPostShow()
        {
            GuideManager.Instance.OnWindowShow(GuideWindowID);

            base.OnPostShow();
        }

        protected override void OnPostHide()
        {
            GuideManager.Instance.OnWindowHide(GuideWindowID);

            base.OnPostHide();
        }


        public void OnTabChanged()
        {
            // Goes on only when idle, meaning no lap, no selection and isWaitStatus set; tab
            // switches are also blocked while newTemplatePart runs.
            if (!isRoundStart && !isSelectRun && isWaitStatus) { } else { return; }
            if (newTemplatePart.isRun) { return; }
            // Only the tab being switched on acts, so the callback for the tab being switched off
            // does nothing.
            if (UITabControl.current.value)
            {
                UpdateFunPart(tabControl.selectIndex);
            }
        }

        void UpdateFunPart(int index)
        {
            // Index 0 shows the old part. Index 1 shows the new part and reloads its data. Any
            // other index changes nothing.
            if (index == 0)
            {
                oldPartMask.SetActive(true);
                newPartMask.SetActive(false);
            }
            else if (index == 1)
            {
                oldPartMask.SetActive(false);
                newPartMask.SetActive(true);
                newTemplatePart.FlushAllData();
            }
        }

        protected override object OnRequestShowByRollback()
        {
            this.rollbackFlag = true;

            return null;
        }

        protected override void OnPreShow()
        {
            // Guide detection must come before OnRefresh at the end of this method, because
            // OnRefresh reads isLead.
            if(UIManager.Window<OpGuideWindow>() && UIManager.Window<OpGuideWindow>().IsShow() )
            {
                isLead = true;
            }
            else
            {
                isLead = false;
            }

            // On rollback the current tab is assigned to itself; otherwise the default tab is
            // selected.
            if(this.rollbackFlag)
            {
                tabControl.selectIndex = tabControl.selectIndex;
            }
            else
            {
                tabControl.selectIndex = tabControl.defaultSelect;
            }

            this.rollbackFlag = false;

            // Must run before the colouring loops below, because they index texList.
            LoadAllGameObject();

            // The colouring order sets priority. Every cell starts violet, green-list cells turn
            // blue, cells in no list turn white, and OnRefresh then paints occupied cells green on
            // top.
            for (int i = 0; i < texList.Count; i++)
            {
                texList[i].SetWindow(UIManager.Window<RecruitWindow>());
                texList[i].OnlyShowFrameColor((int)TEXT_TYPE.VIOLET);
            }

            // Walks the green list so each listed cell gets the blue frame in place of violet.
            for (int i = 0; i < greenheropos.Length; i++)
            {
                texList[i].SetWindow(UIManager.Window<RecruitWindow>());
                texList[greenheropos[i]].OnlyShowFrameColor((int)TEXT_TYPE.BLUE);
            }

            for (int i = 0; i < texList.Count; i++)
            {
                bool isUse = false;

                for (int x = 0; x < heropos.Length; x++)
                {
                    if (i == heropos[x])
                    {
                        isUse = true;
                    }
                }

                for (int y = 0; y < maxheropos.Length; y++)
                {
                    if (i == maxheropos[y])
                    {
                        isUse = true;
                    }
                }

                for (int z = 0; z < greenheropos.Length; z++)
                {
                    if (i == greenheropos[z])
                    {
                        isUse = true;
                    }
                }

                if (!isUse)
                {
                    texList[i].OnlyShowFrameColor((int)TEXT_TYPE.WHITE);
                }
            }

            OnRefresh();

            base.OnPreShow();
        }

        // 清理绿武将位
        public void ReSetGreenPos()
        {
            // Empties the green list. LoadAllGameObject calls this and then restores the default
            // four cells.
            greenheropos = new int[0];
        }

        private void UpdateWineNum()
        {
            WineNum.text = "X" + GetWineNum().ToString();
        }

        void ProcessRound(int[] round, int roundNum)
        {
            roundTime += Time.deltaTime;

            // Wraps curStepNum to zero whenever it reaches a value in the lap array; with {5,6,5}
            // it climbs 0 to 4 and drops back at 5.
            if (curStepNum == round[0])
            {
                curStepNum = 0;
            }
            else if (curStepNum == round[1])
            {
                curStepNum = 0;
            }
            else if (curStepNum == round[2])
            {
                curStepNum = 0;
            }
            // Both laps step once every 0.1 s. In the first lap, all three accelerateStep ranges
            // use that same interval.
            if (roundNum == 1)
            {
                if (roundTime >= 0.1f && accelerateStep < 5)
                {
                    roundTime = 0.0f;
                    StepNext();
                }
                else if (roundTime >= 0.1f && accelerateStep >= 5 && accelerateStep < 8)
                {
                    roundTime = 0.0f;
                    StepNext();
                }
                else if (roundTime >= 0.1f && accelerateStep >= 8)
                {
                    roundTime = 0.0f;
                    StepNext();
                }
            }
            if (roundNum == 2)
            {
                if (roundTime >= 0.1f)
                {
                    roundTime = 0.0f;
                    StepNext();
                }
            }
        }

        //搜索武将位置
        int SearchClassid(Int16 classid)
        {
            // Returns the cell of the first board servant with this class, or -1 when the class is
            // not on the board.
            for (int i = 0; i < heroAsList.Count; i++)
            {
                if (heroAsList[i].classid == classid)
                {
                    return heroAsList[i].index;
                }
            }
            return -1;
        }

        // 判断数字是否在list
        bool IfNumInList(Int16 i, List<HeroAsIndex> list)
        {
            // Compares cell indices, not classes.
            for (int index = 0; index < list.Count; index++)
            {
                if (list[index].index == i)
                {
                    return true;
                }
            }
            return false;
        }

        void InitSelectRound()
        {
            // The marker stops on the drawn servant's own cell when it is on the board; otherwise
            // a random cell is chosen below.
            selectStep = SearchClassid(selectClassid);
            if (selectStep == -1)
            {
                // Random.Range with int bounds excludes the maximum, so candidates run from 1 to
                // 13. Cell 15 in greenheropos is never chosen, and the loop ends only if 9, 11 or
                // 13 is in greenheropos.
                if (ServantCfgHelper.Instance.GetAttrCfg(selectClassid).quality_ == 1)
                {
                    while (true)
                    {
                        int i = UnityEngine.Random.Range(1, 14);
                        for (int index = 0; index < greenheropos.Length; index++)
                        {
                            if (i == greenheropos[index])
                            {
                                selectStep = i;
                                isSelectStart = false;
                                isSelectRun = true;
                                roundTime = 0.0f;
                                curStepNum = 0;

                                return;
                            }
                        }
                    }
                }
                else
                {
                    // Other qualities land on a cell from 1 to 13 that has no board servant and is
                    // not green. With every board cell filled and the default lists, the
                    // candidates are 1, 3, 5 and 7.
                    while (true)
                    {
                        int i = UnityEngine.Random.Range(1, 14);
                        if (IfNumInList((Int16)i, heroAsList) == false)
                        {
                            bool isGreenpos = false;
                            for(int index = 0; index < greenheropos.Length; index++)
                            {
                                if(greenheropos[index] == i)
                                {
                                    isGreenpos = true;
                                }
                            }

                            if(isGreenpos == false)
                            {
                                selectStep = i;
                                break;
                            }
                        }
                    }
                }
            }
            // Clearing isSelectStart makes this init run only once. curStepNum is reset because
            // the lap ends with the marker on cell 0, so the step count then equals the cell
            // reached.
            isSelectStart = false;
            isSelectRun = true;
            roundTime = 0.0f;
            curStepNum = 0;
        }

        void ProcessSelectRound()
        {
            roundTime += Time.deltaTime;
            // The selection walk also moves one cell per 0.1 s.
            if (roundTime > 0.1f)
            {
                roundTime = 0.0f;
                StepSelectNext();
            }
        }

        protected override void OnUpdate() 
        {
            base.OnUpdate();
            // Nothing runs until LoadAllGameObject has filled the label and cell lists.
            if (CDTimeGround.Count == 0 || FlushTimeGround.Count == 0 || texList.Count == 0) { return; }
            tempOneSeconds += Time.deltaTime;

            // StartRound marks the first lap as already over, so after a draw only the second-lap
            // branch runs.
            if (isRoundStart == true)
            {
                if (isFirstOver == false)
                {
                    ProcessRound(firstRound, 1);
                }
                else if (isSecondOver == false && isFirstOver == true)
                {
                    ProcessRound(secondRound, 2);
                }
            }
            // Runs on the frame after the lap ends; InitSelectRound clears isSelectStart itself.
            if (isSelectStart == true)
            {
                InitSelectRound();
            }
            if (isSelectRun == true)
            {
                ProcessSelectRound();
            }
            if (tempOneSeconds > 1)
            {
                tempOneSeconds = 0;
                if (list != null && list.Count != 0)
                {
                    for (int i = 0; i < list.Count; i++)
                    {
                        // Running countdowns lose one second per tick. At zero they stop and clamp
                        // to 0, so later ticks leave them alone.
                        if (list[i].isTimeRun == true)
                        {
                            list[i].remainTime--;
                            if (list[i].remainTime <= 0)
                            {
                                list[i].remainTime = 0;
                                list[i].isTimeRun = false;

                            }
                        }
                    }
                }
                // Label roles depend on position: label 1 shows fixed text, label 0 reflects
                // list[2], and label 2 reflects list[1]. This needs at least three entries in
                // list.
                for (int i = 0; i < CDTimeGround.Count; i++)
                {
                    if (CDTimeGround.Count == 0 || list.Count == 0) { break; }
                    if (i == 1)
                    {
                        CDTimeGround[i].text = "必出甲级武将";
                        continue;
                    }

                    if (i == 0)
                    {
                        if (list[2].remainTime <= 0)
                        {
                            RecruitInfo info = list[2];
                            ServantRecruitData data = GameObj.Configs.ServantCfgHelper.Instance.GetServantRecruitData(2);

                            // A finished countdown reads as free only when free recruits remain
                            // today and the config allows any. Otherwise the daily-limit text is
                            // shown.
                            if (info.servantRecruit.recruit_leftcount_ <= 0 || data.max_recruit_ == 0)
                            {
                                CDTimeGround[i].text = ColorCfgHelper.Instance.GetAvailabilityColor() + "已达今日免费上限";
                            }
                            else
                            {
                                CDTimeGround[i].text = ColorCfgHelper.Instance.GetAvailabilityColor() + "当前免费拼酒";
                            }
                        }
                        else
                        {
                            CDTimeGround[i].text = ConvertTimeFormatCustom(list[2].remainTime) + "后免费拼酒";
                        }
                        continue;
                    }

                    if(i == 2)
                    {
                        if (list[1].remainTime <= 0)
                        {
                            RecruitInfo info = list[1];
                            ServantRecruitData data = GameObj.Configs.ServantCfgHelper.Instance.GetServantRecruitData(1);

                            if (info.servantRecruit.recruit_leftcount_ <= 0 || data.max_recruit_ == 0)
                            {
                                CDTimeGround[i].text = ColorCfgHelper.Instance.GetAvailabilityColor() + "已达今日免费上限";
                            }
                            else
                            {
                                CDTimeGround[i].text = ColorCfgHelper.Instance.GetAvailabilityColor() + "当前免费拼酒";
                            }
                        }
                        else
                        {
                            CDTimeGround[i].text = ConvertTimeFormatCustom(list[1].remainTime) + "后免费拼酒";
                        }
                        continue;
                    }
                }
                // Once the refresh countdown reaches zero while idle, FLUSH_RECRUIT is raised
                // every second until OnRefresh recomputes the countdown. During a draw the event
                // waits, and the labels show 00:00:00.
                if (isRcruitMapRun == true)
                {
                    RecruitFlushTimeRemain--;
                    if (RecruitFlushTimeRemain <= 0)
                    {
                        if (isWaitStatus == true)
                        {
                            UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.FLUSH_RECRUIT);
                        }
                    }
                    for (int i = 0; i < FlushTimeGround.Count; i++)
                    {
                        if (RecruitFlushTimeRemain <= 0 && isWaitStatus == false)
                        {
                            FlushTimeGround[i].text = ConvertTimeFormatCustom(0);
                        }
                        else
                        {
                            FlushTimeGround[i].text = ConvertTimeFormatCustom(RecruitFlushTimeRemain);
                        } 
                    }
                }
            }

            // Checked every frame, so new servant data redraws the board without waiting for the
            // one-second tick.
            UpdataWindow();
        }

        long GetRecruitRemainTime()
        {
            // The result is seconds until the board refresh. For example, a last update at 1000,
            // an interval of 3600 and a server time of 4000 give 600. It turns negative once the
            // refresh is overdue.
            long overTime = GetLastFlushTime() + GetFlushStepTime();
            long serverTime = GetServerTime();
            long remainTime = overTime - serverTime;

            return remainTime;
        }

        string ConvertTimeFormatCustom(long t)
        {
            // Formats seconds as HH:MM:SS with each part zero-padded. For example, 3725 gives
            // 01:02:05. Non-positive values give 00:00:00, and hours above 99 print in full.
            if (t <= 0)
            {
                return "00:00:00";
            }

            string re = "";

            // 小时
            long h = t / 3600;
            if (h < 10)
            {
                re += "0" + h.ToString();
            }
            else
            {
                re += h.ToString();
            }

            re += ":";

            // 分钟
            long m = (t % 3600) / 60;
            if (m < 10)
            {
                re += "0" + m.ToString();
            }
            else
            {
                re += m.ToString();
            }

            // 秒
            long s = (t % 3600) % 60;
            if (s < 10)
            {
                re += ":" + "0" + s.ToString();
            }
            else
            {
                re += ":" + s.ToString();
            }

            return re;
        }

        protected override void OnLoaded()
        {
            base.OnLoaded();
        }

        // 判断数字是否在位置中
        bool isNumInPos(int num)
        {
            // Only fight and assist cells count; green cells are not checked here.
            for (int i = 0; i < maxheropos.Length; i++)
            {
                if (maxheropos[i] == num)
                {
                    return true;
                }
            }
            for (int i = 0; i < heropos.Length; i++)
            {
                if (heropos[i] == num)
                {
                    return true;
                }
            }
            return false;
        }

        // 生成出现绿武将位置
        int[] GenGreenHeroPos(int greenHeroNum)
        {
            // Picks greenHeroNum distinct random cells from 0 to 14 outside the fight and assist
            // cells. The default lists leave only 7 such cells, so a larger count never finishes.
            List<int> re;
            re = new List<int>();

            for (int i = 0; i < greenHeroNum; i++)
            {
                while (true)
                {
                    int pos = UnityEngine.Random.Range(0, 15);
                    if (!isNumInPos(pos))
                    {
                        bool isExist = false;
                        for (int j = 0; j < re.Count; j++)
                        {
                            if (re[j] == pos)
                            {
                                isExist = true;
                            }
                        }

                        if (!isExist)
                        {
                            re.Add(pos);
                            break;
                        }
                    }
                }
            }
            return re.ToArray();
        }

        public static bool CheckTag()
        {
            // The check passes when any recruit type whose config name matches one of the two
            // names has finished its cooldown. Server time is estimated the same way as in
            // GetServerTime.
            LocalPlayer player = DataProvider.SceneObjProvider.GetRealLocalPlayer();
            if (!player.IsGameFunctionEnable(GameFunctionTypes.SERVANT_RECRUIT))
                return false;

            for (sbyte i = 0; i < (int)ServantRecruitType.MAX; i++)
            {
                ServantRecruit sr = null;
                DataProvider.LocalFullPlayerData.servant_bag_data_.servant_recruit_.TryGetValue(i, out sr);

                ServantRecruitData srData = ServantCfgHelper.Instance.GetServantRecruitData(i);

                if (srData.name_ == "高级")
                {
                    long serverTime = player.GetLoginTime() + Convert.ToInt64(Time.realtimeSinceStartup - DataProvider.EnvDataMgr.LocalLoginTime);
                    long timeSpan = serverTime - sr.recruit_time_;
                    // The config cooldown is in minutes and is turned into seconds to compare with
                    // the time span.
                    long time = srData.recruit_cooling_time_ * 60;
                    if (timeSpan > time)
                        return true;
                }
                else
                    if (srData.name_ == "超级")
                    {
                        long serverTime = player.GetLoginTime() + Convert.ToInt64(Time.realtimeSinceStartup - DataProvider.EnvDataMgr.LocalLoginTime);
                        long timeSpan = serverTime - sr.recruit_time_;
                        long time = srData.recruit_cooling_time_ * 60;
                        if (timeSpan > time)
                            return true;
                    }
            }



            return false;
        }


        protected override void OnRefresh()
        {
            base.OnRefresh();
            // Returns early until LoadAllGameObject has run, so OnRefresh is only useful after
            // OnPreShow has loaded the objects.
            if (texList.Count == 0 || CDTimeGround.Count == 0 || FlushTimeGround.Count == 0) { return; }

            list.Clear();
            for (sbyte i = 0; i < (int)ServantRecruitType.MAX; i++)
            {
                RecruitInfo info = new RecruitInfo();

                info.servantRecruit = GetServantRecruit(i);
                info.servantRecruitData = GetServantRecruitData(i);

                if (info.servantRecruit != null && info.servantRecruitData != null)
                {
                    long serverTime = GetServerTime();
                    long span = serverTime - info.servantRecruit.recruit_time_;
                    // The cooldown is in minutes and times are in seconds. A cooldown of 10 with
                    // the last recruit 400 s ago leaves 600 − 400 = 200 s; a span above 600 makes
                    // the type free.
                    long time = info.servantRecruitData.recruit_cooling_time_ * 60;

                    if (span > time)
                    {
                        info.remainTime = 0;
                        info.isTimeRun = false;
                    }
                    else
                    {
                        info.remainTime = time - span;
                        info.isTimeRun = true;
                    }

                    list.Add(info);
                }
            }

            LocalPlayer realPlayer = DataProvider.SceneObjProvider.GetRealLocalPlayer();
            Map<sbyte, List<Int16>> si_map = realPlayer.servant_map_;

            // Clearing this forgets servants that left the board. The cells themselves are only
            // repainted where a servant is placed.
            heroAsList.Clear();

            si_map.Begin();
            while(si_map.Next() == true)
            {
                if (si_map.Key == (sbyte)ServantBagGridType.FIGHT)
                {
                    List<Int16> fightList = new List<Int16>();
                    // While the guide shows, a fixed list of class ids is used instead of the
                    // player's fight servants.
                    if (isLead == true)
                    {
                        fightList.Add((short)13028);
                        fightList.Add((short)13049);
                        fightList.Add((short)13047);
                        fightList.Add((short)13085);
                        fightList.Add((short)13057);
                        fightList.Add((short)13086);
                    }
                    else
                    {
                        fightList.AddRange(si_map.Value);
                    }
                    for (int i = 0; i < fightList.Count; i++)
                    {
                        ServantItemData item = new ServantItemData();
                        item.class_id_ = fightList[i];

                        //process item
                        if (i < heropos.Length)
                        {
                            texList[heropos[i]].SetWindow(this);
                            texList[heropos[i]].ShowName(true);
                            texList[heropos[i]].ShowServantInfo(item, 0);
                            texList[heropos[i]].OnlyShowFrameColor((int)TEXT_TYPE.GREEN);
                            HeroAsIndex ai = new HeroAsIndex();
                            ai.classid = fightList[i];
                            ai.index = heropos[i];
                            heroAsList.Add(ai);
                        }

                    }

                }
                if (si_map.Key == (sbyte)ServantBagGridType.ASSIST)
                {
                    List<Int16> assistList = si_map.Value;
                    for (int i = 0; i < assistList.Count; i++)
                    {
                        ServantItemData item = new ServantItemData();
                        item.class_id_ = assistList[i];

                        //process item
                        if (i < maxheropos.Length)
                        {
                            texList[maxheropos[i]].SetWindow(this);
                            texList[maxheropos[i]].ShowName(true);
                            texList[maxheropos[i]].ShowServantInfo(item, 0);
                            texList[maxheropos[i]].OnlyShowFrameColor((int)TEXT_TYPE.GREEN);

                            HeroAsIndex ai = new HeroAsIndex();
                            ai.classid = assistList[i];
                            ai.index = maxheropos[i];
                            heroAsList.Add(ai);
                        }

                    }
                }
            }

            // Recomputed from server time on every refresh. This also stops the repeated
            // FLUSH_RECRUIT event once the new board's interval starts.
            RecruitFlushTimeRemain = GetRecruitRemainTime();
            isRcruitMapRun = true;

            WineNum.text = "X" + GetWineNum().ToString();
        }

        public void UpdataWindow()
        {
            // Refreshes only while the window is shown and the servant data is marked dirty.
            if (IsShow() == true && DataProvider.LocalPlayerDataMgr != null && DataProvider.LocalPlayerDataMgr.ServantDataDirty == true)
            {
                OnRefresh();
            }
        }

        long GetLastFlushTime()
        {
            LocalPlayer data = DataProvider.SceneObjProvider.GetRealLocalPlayer();

            return data.update_time_;
        }

        long GetFlushStepTime()
        {
            ServantMiscData data = GameObj.Configs.ServantCfgHelper.Instance.servant_misc_cfg_;

            return data.update_interval_time_;
        }

        ServantRecruit GetServantRecruit(sbyte index)
        {
            ServantRecruit sr = null;
            DataProvider.LocalFullPlayerData.servant_bag_data_.servant_recruit_.TryGetValue(index, out sr);

            return sr;
        }

        ServantRecruitData GetServantRecruitData(sbyte index)
        {
            return GameObj.Configs.ServantCfgHelper.Instance.GetServantRecruitData(index);
        }

        int GetWineNum()
        {
            ServantRecruitData srd = GetServantRecruitData(0);
            // Counts the item that type 0 costs. The buttons compare this count with each type's
            // own cost count.
            return DataProvider.SceneObjProvider.GetRealLocalPlayer().GetItemCount(srd.cost_item_);
        }

        long GetServerTime()
        {
            LocalPlayer player = DataProvider.SceneObjProvider.GetRealLocalPlayer();
            // Login time plus the real seconds since local login, rounded to a whole second.
            return player.GetLoginTime() + Convert.ToInt64(Time.realtimeSinceStartup - DataProvider.EnvDataMgr.LocalLoginTime);
        }

        public bool isRecruitAllow(sbyte i)
        {
            // Types 1 and 2 are allowed once their countdown is over. While it runs, and always
            // for other types, enough items are needed. list is indexed by type number.
            if (i == 1 || i == 2)
            {
                if (list[i].remainTime > 0)
                {
                    if (GetWineNum() < GetServantRecruitData(i).cost_item_count_)
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
                else
                {
                    return true;
                }
            }
            else
            {
                if (GetWineNum() < GetServantRecruitData(i).cost_item_count_)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        public enum RECRUIT_TYPE
        {
            FREE = 0,
            COST = 1
        }

        public RECRUIT_TYPE GetRecruitCostType(byte index)
        {
            // Starts as free. Any of three conditions switches it to cost: no free recruits left
            // today, a countdown still running, or a config maximum of 0.
            RECRUIT_TYPE type = RECRUIT_TYPE.FREE;
            RecruitInfo info = list[index];

            if (info.servantRecruit.recruit_leftcount_ <= 0)
            {
                type = RECRUIT_TYPE.COST;
            }

            if (info.isTimeRun == true && info.remainTime != 0)
            {
                type = RECRUIT_TYPE.COST;
            }

            ServantRecruitData srData =  GameObj.Configs.ServantCfgHelper.Instance.GetServantRecruitData((sbyte)index);
            if (srData.max_recruit_ == 0)
            {
                type = RECRUIT_TYPE.COST;
            }
            return type;
        }

        private void OnSelectRecruitLow(UIEventDispatcher send)
        {

            // Ignored during a draw. When allowed, it raises the recruit event with type 0 and its
            // cost type; otherwise it opens the item-shortage prompt.
            if (!isRoundStart && !isSelectRun && isWaitStatus) { } else { return; }

            if (isRecruitAllow(0))
            {
                UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.RECRUIT_TEST, (byte)0, (byte)GetRecruitCostType(0));
            }
            else
            {
                QuickBuyManager.Instance.ShowItemsNotEnough(600000, null);
            }
        }

        private void OnSelectRecruitMed(UIEventDispatcher send)
        {
            if (!isRoundStart && !isSelectRun && isWaitStatus) { } else { return; }

            if (isRecruitAllow(1))
            {
                UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.RECRUIT_TEST, (byte)1, (byte)GetRecruitCostType(1));
            }
            else
            {
                QuickBuyManager.Instance.ShowItemsNotEnough(600000, null);
            }
        }

        private void OnSelectRecruitHigh(UIEventDispatcher send)
        {
            if (!isRoundStart && !isSelectRun && isWaitStatus) { } else { return; }

            if (isRecruitAllow(2))
            {
                UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.RECRUIT_TEST, (byte)2, (byte)GetRecruitCostType(2));
            }
            else
            {
                QuickBuyManager.Instance.ShowItemsNotEnough(600000, null);
            }
        }

        private void OnShopPress(UIEventDispatcher sender)
        {
            // The window hides before the shop-open event is raised.
            Hide();

            UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.UI_OPEN_SHOP_WINDOW, (sbyte)ShopType.STT_ITEM_SHOP);
        }

        void LoadAllGameObject()
        {
            // The default green cells are restored on every show, so each show starts from the
            // same board layout.
            ReSetGreenPos();
            greenheropos = new int[]{9, 11, 13, 15};
            CDTimeGround.Clear();
            // Inactive children are included, so labels and cells are found even while hidden.
            UILabel[] labelArr = CDTimeContainer.GetComponentsInChildren<UILabel>(true);
            CDTimeGround.AddRange(labelArr);

            FlushTimeGround.Clear();
            UILabel[] rlabelArr = FlushTimeContainer.GetComponentsInChildren<UILabel>(true);
            FlushTimeGround.AddRange(rlabelArr);

            texList.Clear();
            UIGridItem[] itemArr = texContainer.GetComponentsInChildren<UIGridItem>(true);
            texList.AddRange(itemArr);
        }

        public void StartRound(Int16 classid)
        {
            selectClassid = classid;
            isWaitStatus = false;
            isRoundStart = true;
            moveObject.SetActive(true);
            moveObject.transform.position = texList[0].transform.position;
            UpdateWineNum();

            UISprite[] arr = btnContainer.GetComponentsInChildren<UISprite>(true);
            for(int i = 0; i < arr.Length; i ++)
            {
                arr[i].color = Color.gray;
                arr[i].gameObject.GetComponent<UIButtonScale>().enabled = false;
            }

            isFirstOver = true;
            isSecondOver = false;
        }

        void StepNext()
        {
            UIGridItem targetItem = null;
            // From cell 15 the marker wraps to cell 0: curIndex becomes -1 and the increment below
            // makes it 0. That wrap moves the lap flags forward.
            if (curIndex == 15)
            {
                targetItem = texList[0];
                curIndex = -1;

                if (isFirstOver == false && isSecondOver == false)
                {
                    isFirstOver = true;
                }
                else if (isFirstOver == true && isSecondOver == false)
                {
                    // The end of the second lap hands control to selection on the next OnUpdate.
                    isSecondOver = true;
                    isSelectStart = true;
                    isRoundStart = false;
                }
            }
            else
            {
                targetItem = texList[curIndex + 1];
            }
            moveObject.transform.position = targetItem.transform.position;
            curIndex++;
            curStepNum++;
            accelerateStep++;
        }

        void ProcessServantAnimation(ServantItemData data)
        {

        }

        bool StepSelectNext()
        {
            UIGridItem targetItem = null;
            // The check comes before the move. With selectStep 6, the marker moves six times from
            // cell 0 to cell 6, and the next tick starts the show animation.
            if (curStepNum == selectStep)
            {
                ServantAttrCfg Attrdata = GameObj.Configs.ServantCfgHelper.Instance.GetAttrCfg(selectClassid);

                // ResetStatus removes itself when the animation ends. Delegates compare by target
                // and method, so the new delegate created there matches this one.
                showTemplate.AnimationFinishEvent += new DefaultHandler(ResetStatus);
                showTemplate.SetWindow(this);
                gray_mask.SetActive(true);
                showTemplate.PlayAnimation(selectClassid, isLastSoul, false, 5.0f, true, 0);

                // All draw state resets here, but isWaitStatus stays false until the animation
                // finishes, so the buttons stay blocked.
                curIndex = 0;
                curStepNum = 0;
                selectStep = 0;
                selectClassid = 0;

                accelerateStep = 0;
                isSelectStart = false;
                isFirstOver = false;
                isSecondOver = false;
                isSelectRun = false;

                return true;
            }
            else
            {
                targetItem = texList[curIndex + 1];
            }
            moveObject.transform.position = targetItem.transform.position;
            curIndex++;
            curStepNum++;
            return false;
        }

        void ResetStatus()
        {
            // curIndex is 0 after selection, so the marker returns to cell 0 before it is hidden.
            moveObject.transform.position = texList[curIndex].transform.position;
            moveObject.SetActive(false);
            isWaitStatus = true;
            showTemplate.AnimationFinishEvent -= new DefaultHandler(ResetStatus);

            UISprite[] arr = btnContainer.GetComponentsInChildren<UISprite>(true);
            for (int i = 0; i < arr.Length; i++)
            {
                arr[i].color = Color.white;
                arr[i].gameObject.GetComponent<UIButtonScale>().enabled = true;
            }
        }

        private void CloseRcruitWindow(UIEventDispatcher sender)  // 关闭窗口
        {
            
            // The flag is updated before the idle guard, so it is refreshed even when closing is
            // refused during a draw or while newTemplatePart runs.
            if(CheckTag())
            {
                UseableDataManager.Instance.SetServantRcruitFlag(true);
            }
            else
            {
                UseableDataManager.Instance.SetServantRcruitFlag(false);
            }

            if (!isRoundStart && !isSelectRun && isWaitStatus) { } else { return; }

            if (!UIManager.Window<RecruitWindow>().newTemplatePart.isRun)
            {
                Hide();
            }
        }
    }

}
