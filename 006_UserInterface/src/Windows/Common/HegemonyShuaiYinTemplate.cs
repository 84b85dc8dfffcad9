/*
 * Drives the base camp training panel, with one ShuaiYinItem per slot under itemContainer. Init
 * numbers the slots. FlushData reads the local player's hegemony data and config to put each slot
 * into a locked, idle, running or finished state and fills in the summary labels. Update counts
 * running slots down once per second and calls FlushData again when one reaches zero or when
 * servant data is marked dirty. Clicking an empty slot opens the servant pack, and the abort and
 * collect handlers open popups that carry the clicked ShuaiYinItem.
 */
using UnityEngine;
using System;
using CoreSystem;
using UserInterface.Basis;
using UserInterface.Controls;
using GameObj;
using GameObj.Configs;
using UserInterface.Data;
using GameData;
using CoreSystem.Basis;
namespace UserInterface.Windows.Common
{
    [AddComponentMenu("SylaNo/UIElement/HegemonyShuaiYinTemplate")]
    class HegemonyShuaiYinTemplate : UIDataSource
    {
        //
        // Fields
        //
        public UILabel curLevel = null;

        public UILabel getExp = null;

        public UILabel totalPanel = null;

        public GameObject itemContainer = null;

        public GameObject dataContainer = null;

        public UIWindow curWindow = null;
        /// <summary>
        /// Items cached by FlushData for the countdown in Update; it starts null, so FlushData must
        /// run before the first Update.
        /// </summary>
        private ShuaiYinItem[] referData = null;

        /// <summary>
        /// Seconds accumulated toward the next one-second countdown tick.
        /// </summary>
        private float elpaseTime = 0f;

        /// <summary>
        /// Both popup handlers pass the ShuaiYinItem on the clicked object as the window's only
        /// argument, or null if the object has none.
        /// </summary>
        private void OnAbortProcess(UIEventDispatcher sender, GameObject obj)
        {
            UIManager.Show<HegemonyAbortProcessWindow>(new object[]
			{
				obj.GetComponent<ShuaiYinItem>()
			});
        }

        private void GetFinishedExp(UIEventDispatcher sender, GameObject obj)
        {
            UIManager.Show<HegemonyExpPopUpWindow>(new object[]
			{
				obj.GetComponent<ShuaiYinItem>()
			});
        }

        public void Init()
        {
            // Relies on both arrays listing the same children in the same order, and on there
            // being as many ShuaiYinItem as UIGridItem; a shorter items array throws.
            UIGridItem[] gridItems = this.itemContainer.GetComponentsInChildren<UIGridItem>(true);
            ShuaiYinItem[] items = this.itemContainer.GetComponentsInChildren<ShuaiYinItem>(true);
            for (int i = 0; i < gridItems.Length; i++)
            {
                // Slot i is stored on both the grid item and its ShuaiYinItem, so the two sides
                // share one index.
                gridItems[i].Solt = i;
                items[i].pos = (short)i;
                gridItems[i].onClickEvent += new Param1Handler<int>(this.ClickItem);
            }
        }

        /// <summary>
        /// Opens the servant picker only for an unused slot and passes it the slot index; a click
        /// on an occupied slot does nothing.
        /// </summary>
        private void ClickItem(int index)
        {
            UIGridItem[] gridItems = this.itemContainer.GetComponentsInChildren<UIGridItem>(true);
            if (!gridItems[index].IsUsed())
            {
                UIManager.Show<ServantPackWindow>(new object[]
				{
					MESSAGE_TYPE.HEGEMONEY_SHUAIYING_WINDOW,
					index,
					0,
					EXE_TYPE.NORMAL
				});
            }
        }

        public void Show(bool flag)
        {
            if (this.gameObject.activeSelf != flag)
            {
                this.gameObject.SetActive(flag);
            }
        }

        /// <summary>
        /// Turns off all four state objects so FlushData can switch exactly one back on.
        /// </summary>
        private void ResetStatus(ShuaiYinItem item)
        {
            item.idleStatus.SetActive(false);
            item.runStatus.SetActive(false);
            item.lockStatus.SetActive(false);
            item.finishStatus.SetActive(false);
        }

        /// <summary>
        /// Rebuilds every slot. The level comes from building key 1, or is 1 when that building is
        /// absent. It selects the level_data_ entry used for experience, silver cost and the reward
        /// item.
        /// </summary>
        public void FlushData()
        {
            ShuaiYinItem[] items = this.itemContainer.GetComponentsInChildren<ShuaiYinItem>(true);
            this.referData = items;
            BaseCamp base_camp_ = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetHegemonyComponent().hegemony_data.base_camp_;
            Map<sbyte, HegemonyBuildData> builds_ = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetHegemonyComponent().hegemony_data.builds_;
            HegemonyBuildData hegemonyBuildData = null;
            builds_.Begin();
            while (builds_.Next())
            {
                // Building 1 supplies the training level. If it is missing, hegemonyBuildData
                // stays null and level 1 is used.
                if (builds_.Key == 1)
                {
                    hegemonyBuildData = builds_.Value;
                    break;
                }
            }
            this.curLevel.text = hegemonyBuildData != null ? hegemonyBuildData.level_.ToString() : "1";
            // Sum of the per-minute experience of running slots only; finished, idle and locked
            // slots add nothing.
            long expPerMinute = 0L;
            // slot is an sbyte used as the practice_pos_ key and as an index into items and
            // ConditionCfgDataHepers. (sbyte)items.Length wraps above 127, so the loop assumes at
            // most 127 slots and a config entry for each one.
            for (sbyte slot = 0; slot < (sbyte)items.Length; slot += 1)
            {
                this.ResetStatus(items[slot]);

                EventParams eventParams = new EventParams();
                eventParams.self = DataProvider.SceneObjProvider.GetRealLocalPlayer();

				ExprBase condition = HegemonyCfgHelper.Instance.ConditionCfgDataHepers[slot].conditions;

				bool unlocked;
				// A slot with no condition is always unlocked; otherwise the expression's result
				// is converted to bool.
				if (condition != null)
				{
					unlocked = Convert.ToBoolean(condition.Execute(eventParams));
				}
				else
				{
					unlocked = true;
				}
                if (unlocked)
                {
                    if (base_camp_.practice_pos_.ContainsKey(slot))
                    {
                        PracticePos practicePos = base_camp_.practice_pos_[slot];
                        // The limit is configured in minutes, so 120 gives 7200 seconds.
                        long limitSeconds = HegemonyCfgHelper.Instance.base_camp_.training_time_limit_ * 60L;
                        LocalPlayer realLocalPlayer = DataProvider.SceneObjProvider.GetRealLocalPlayer();
                        // Same server-time estimate as HegemonyDepartTemplate.GetServerTime.
                        long now = realLocalPlayer.GetLoginTime() + System.Convert.ToInt64( Time.realtimeSinceStartup - DataProvider.EnvDataMgr.LocalLoginTime );
                        long elapsedSeconds = now - practicePos.begin_time_;
                        items[slot].heroStatus.SetWindow(this.curWindow);
                        ServantItemData servantData = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetServantData(practicePos.servant_guid_);
                        items[slot].heroStatus.ShowName(false);
                        items[slot].heroStatus.ShowNum(false);
                        items[slot].heroStatus.ShowServantInfo(servantData, 0);
                        // servantData is dereferenced here, so the servant in the practice slot
                        // must exist in the player's data.
                        items[slot].guid = servantData.guid_;
                        // Once the limit is passed, experience is capped at the full duration: a
                        // limit of 120 minutes with exp_ 5 gives 600.
                        if (elapsedSeconds >= limitSeconds)
                        {
                            items[slot].finishStatus.SetActive(true);
                            items[slot].cdTime = 0L;
                            TrainingLevelData trainingLevelData = HegemonyCfgHelper.Instance.base_camp_.level_data_[hegemonyBuildData != null ? hegemonyBuildData.level_ : (short)1];
                            items[slot].getTotalExp.text = (limitSeconds / 60L * trainingLevelData.exp_).ToString();
                            items[slot].exp = limitSeconds / 60L * trainingLevelData.exp_;
                            this.totalPanel.text = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetItemCount(trainingLevelData.item_class_id_).ToString();
                        }
                        else if (items[slot].finishType == FinshType.CUR || items[slot].finishType == FinshType.IMMI)
                        {
                            items[slot].finishStatus.SetActive(true);
                            items[slot].cdTime = 0L;
                            TrainingLevelData trainingLevelData = HegemonyCfgHelper.Instance.base_camp_.level_data_[hegemonyBuildData != null ? hegemonyBuildData.level_ : (short)1];
                            items[slot].getTotalExp.text = (elapsedSeconds / 60L * trainingLevelData.exp_).ToString();
                            items[slot].exp = elapsedSeconds / 60L * trainingLevelData.exp_;
                            this.totalPanel.text = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetItemCount(trainingLevelData.item_class_id_).ToString();
                        }
                        else
                        {
                            items[slot].runStatus.SetActive(true);
                            // Remaining seconds for Update to count down; a 7200-second limit with
                            // 1800 seconds elapsed leaves 5400.
                            items[slot].cdTime = limitSeconds - elapsedSeconds;
                            items[slot].cdTimeLabel.text = this.ConvertTimeFormatCustom(items[slot].cdTime);
                            TrainingLevelData trainingLevelData = HegemonyCfgHelper.Instance.base_camp_.level_data_[hegemonyBuildData != null ? hegemonyBuildData.level_ : (short)1];
                            items[slot].getTotalExp.text = "获得经验 : " + (elapsedSeconds / 60L * trainingLevelData.exp_).ToString();
                            items[slot].exp = elapsedSeconds / 60L * trainingLevelData.exp_;
                            expPerMinute += trainingLevelData.exp_;
                            // Each trained slot overwrites totalPanel, so the last such slot
                            // visited decides its text.
                            this.totalPanel.text = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetItemCount(trainingLevelData.item_class_id_).ToString();
                        }
                    }
                    else
                    {
                        // Idle slots show the silver cost from the current level's data and an
                        // empty hero.
                        items[slot].idleStatus.SetActive(true);
                        items[slot].heroStatus.SetWindow(this.curWindow);
                        TrainingLevelData trainingLevelData = HegemonyCfgHelper.Instance.base_camp_.level_data_[hegemonyBuildData != null ? hegemonyBuildData.level_ : (short)1];
                        items[slot].costMoney.text = trainingLevelData.silver_cost_.ToString();
                        items[slot].heroStatus.SetWindow(this.curWindow);
                        items[slot].heroStatus.ShowServantInfo(null, 0);
                    }
                }
                else
                {
                    // Locked slots show the condition description and a masked empty hero.
                    items[slot].lockStatus.SetActive(true);
                    items[slot].heroStatus.SetWindow(this.curWindow);
                    items[slot].lockDescLabel.text = HegemonyCfgHelper.Instance.ConditionCfgDataHepers[slot].condition_desc_;
                    items[slot].heroStatus.ShowMask(true);
                    items[slot].heroStatus.ShowServantInfo(null, 0);
                }
            }
            // Also shown in the container below as a per-minute rate.
            this.getExp.text = expPerMinute.ToString();
            ShuaiYinDataContainer container = this.dataContainer.GetComponent<ShuaiYinDataContainer>();
            container.exp.text = this.getExp.text + "/分钟";
            if (hegemonyBuildData != null)
            {
                // The count of item 246001 is shown whether or not building 1 exists; only the
                // level text differs between the branches.
                container.num.text = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetItemCount(246001).ToString();
                container.level.text = hegemonyBuildData.level_.ToString();
            }
            else
            {
                container.num.text = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetItemCount(246001).ToString();
                container.level.text = "1";
            }
            // The icon is requested before BeginLoad starts the load; if the item has no config,
            // nothing is loaded.
            ItemCfgDataHelper itemCfgDataHelper = ItemCfgHelper.Instance.Get(246001);
            if (itemCfgDataHelper != null)
            {
                string url = "Textures/UI/Icon/" + itemCfgDataHelper.data.icon_id_;
                url += ".png";
                UIManager.Window<HegemonySliderWindow>().RequestLoad(url, container.lingpai);
                UIManager.Window<HegemonySliderWindow>().BeginLoad();
            }
        }

        /// <summary>
        /// Runs the countdown at most once per frame, after a second has accumulated. Any excess
        /// over one second is dropped on reset, so with 0.4-second frames a tick comes at 1.2
        /// seconds and the next one counts from zero.
        /// </summary>
        private void Update()
        {
            this.elpaseTime += UnityEngine.Time.deltaTime;
            if (this.referData.Length != 0 && this.elpaseTime >= 1f)
            {
                for (int i = 0; i < this.referData.Length; i++)
                {
                    if (this.referData[i].cdTime > 0L)
                    {
                        // Each tick takes one second off whatever real time has passed, and
                        // reaching zero triggers a full FlushData.
                        this.referData[i].cdTime -= 1L;
                        this.referData[i].cdTimeLabel.text = "剩余 : " + this.ConvertTimeFormatCustom(this.referData[i].cdTime);
                        if (this.referData[i].cdTime == 0L)
                        {
                            this.FlushData();
                        }
                    }
                }
                this.elpaseTime = 0f;
            }
            // ServantDataDirty is not cleared here, so FlushData runs on every frame while the
            // flag stays set and the window is shown.
            if (this.curWindow.IsShow() && DataProvider.LocalPlayerDataMgr != null && DataProvider.LocalPlayerDataMgr.ServantDataDirty)
            {
                this.FlushData();
            }
        }

        /// <summary>
        /// Formats seconds as zero-padded hours, minutes and seconds separated by " : ", so 3725
        /// gives 01 : 02 : 05. An input of -1 gives all zeros, and hours of 100 or more print in
        /// full.
        /// </summary>
        private string ConvertTimeFormatCustom(long totalSeconds)
        {
            if (totalSeconds == -1L)
            {
                return "00 : 00 : 00";
            }
            string formatted = "";
            long hours = totalSeconds / 3600L;
            if (hours < 10L)
            {
                formatted = formatted + "0" + hours.ToString();
            }
            else
            {
                formatted += hours.ToString();
            }
            formatted += " : ";
            long minutes = totalSeconds % 3600L / 60L;
            if (minutes < 10L)
            {
                formatted = formatted + "0" + minutes.ToString();
            }
            else
            {
                formatted += minutes.ToString();
            }
            formatted += " : ";
            long seconds = totalSeconds % 3600L % 60L;
            if (seconds < 10L)
            {
                formatted = formatted + "0" + seconds.ToString();
            }
            else
            {
                formatted += seconds.ToString();
            }
            return formatted;
        }
    }
}
