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
    /// <summary>
    /// Hero training slots. Each slot is locked, idle, running or finished, and shows its
    /// countdown, experience earned and cost.
    /// </summary>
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
        private ShuaiYinItem[] referData = null;

        private float elpaseTime = 0f;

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
            // being as many ShuaiYinItem as UIGridItem; a shorter components array throws.
            UIGridItem[] array = this.itemContainer.GetComponentsInChildren<UIGridItem>(true);
            ShuaiYinItem[] components = this.itemContainer.GetComponentsInChildren<ShuaiYinItem>(true);
            for (int i = 0; i < array.Length; i++)
            {
                array[i].Solt = i;
                components[i].pos = (short)i;
                array[i].onClickEvent += new Param1Handler<int>(this.ClickItem);
            }
        }

        private void ClickItem(int index)
        {
            UIGridItem[] array = this.itemContainer.GetComponentsInChildren<UIGridItem>(true);
            // Only an empty slot opens the hero picker; clicking a filled slot does nothing here.
            if (!array[index].IsUsed())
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

        private void ResetStatus(ShuaiYinItem tempItem)
        {
            tempItem.idleStatus.SetActive(false);
            tempItem.runStatus.SetActive(false);
            tempItem.lockStatus.SetActive(false);
            tempItem.finishStatus.SetActive(false);
        }

        /// <summary>
        /// Rebuilds every slot from hegemony data. It also caches the items for the per-second
        /// countdown in Update.
        /// </summary>
        public void FlushData()
        {
            ShuaiYinItem[] componentsInChildren = this.itemContainer.GetComponentsInChildren<ShuaiYinItem>(true);
            this.referData = componentsInChildren;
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
            long num = 0L;
            // The sbyte index serves as the key into the condition table and into practice_pos_.
            for (sbyte b = 0; b < (sbyte)componentsInChildren.Length; b += 1)
            {
                this.ResetStatus(componentsInChildren[(int)b]);

                EventParams eventParams = new EventParams();
                eventParams.self = DataProvider.SceneObjProvider.GetRealLocalPlayer();

				ExprBase conditionInterface = (ExprBase)HegemonyCfgHelper.Instance.ConditionCfgDataHepers[b].conditions;

				bool flag;
				// A slot with no condition is always unlocked.
				if (conditionInterface != null)
				{
					flag = Convert.ToBoolean(conditionInterface.Execute(eventParams));
				}
				else
				{
					flag = true;
				}
                if (flag)
                {
                    if (base_camp_.practice_pos_.ContainsKey(b))
                    {
                        PracticePos practicePos = base_camp_.practice_pos_[b];
                        // training_time_limit_ is in minutes; times here are in seconds.
                        long num2 = HegemonyCfgHelper.Instance.base_camp_.training_time_limit_ * 60L;
                        long num3 = practicePos.begin_time_;
                        LocalPlayer realLocalPlayer = DataProvider.SceneObjProvider.GetRealLocalPlayer();
                        long num4 = realLocalPlayer.GetLoginTime() + System.Convert.ToInt64( Time.realtimeSinceStartup - DataProvider.EnvDataMgr.LocalLoginTime );
                        long num5 = num4 - num3;
                        componentsInChildren[(int)b].heroStatus.SetWindow(this.curWindow);
                        ServantItemData servantData = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetServantData(practicePos.servant_guid_);
                        componentsInChildren[(int)b].heroStatus.ShowName(false);
                        componentsInChildren[(int)b].heroStatus.ShowNum(false);
                        componentsInChildren[(int)b].heroStatus.ShowServantInfo(servantData, 0);
                        componentsInChildren[(int)b].guid = servantData.guid_;
                        // Full duration reached: experience is capped at the whole limit. For
                        // example, a 120-minute limit at exp_ 5 gives 120 * 5 = 600.
                        if (num5 >= num2)
                        {
                            componentsInChildren[(int)b].finishStatus.SetActive(true);
                            componentsInChildren[(int)b].cdTime = 0L;
                            TrainingLevelData trainingLevelData = HegemonyCfgHelper.Instance.base_camp_.level_data_[hegemonyBuildData != null ? hegemonyBuildData.level_ : (short)1];
                            componentsInChildren[(int)b].getTotalExp.text = (num2 / 60L * (long)trainingLevelData.exp_).ToString();
                            componentsInChildren[(int)b].exp = num2 / 60L * (long)trainingLevelData.exp_;
                            this.totalPanel.text = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetItemCount((int)trainingLevelData.item_class_id_).ToString();
                        }
                        else if (componentsInChildren[(int)b].finishType == FinshType.CUR || componentsInChildren[(int)b].finishType == FinshType.IMMI)
                        {
                            componentsInChildren[(int)b].finishStatus.SetActive(true);
                            componentsInChildren[(int)b].cdTime = 0L;
                            TrainingLevelData trainingLevelData2 = HegemonyCfgHelper.Instance.base_camp_.level_data_[hegemonyBuildData != null ? hegemonyBuildData.level_ : (short)1];
                            componentsInChildren[(int)b].getTotalExp.text = (num5 / 60L * (long)trainingLevelData2.exp_).ToString();
                            componentsInChildren[(int)b].exp = num5 / 60L * (long)trainingLevelData2.exp_;
                            this.totalPanel.text = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetItemCount((int)trainingLevelData2.item_class_id_).ToString();
                        }
                        else
                        {
                            componentsInChildren[(int)b].runStatus.SetActive(true);
                            componentsInChildren[(int)b].cdTime = num2 - num5;
                            componentsInChildren[(int)b].cdTimeLabel.text = this.ConvertTimeFormatCustom(componentsInChildren[(int)b].cdTime);
                            long num6 = num5;
                            TrainingLevelData trainingLevelData3 = HegemonyCfgHelper.Instance.base_camp_.level_data_[hegemonyBuildData != null ? hegemonyBuildData.level_ : (short)1];
                            componentsInChildren[(int)b].getTotalExp.text = "获得经验 : " + (num6 / 60L * (long)trainingLevelData3.exp_).ToString();
                            componentsInChildren[(int)b].exp = num6 / 60L * (long)trainingLevelData3.exp_;
                            // Adds the per-minute rate of running slots only; the total is shown
                            // as experience per minute.
                            num += (long)trainingLevelData3.exp_;
                            this.totalPanel.text = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetItemCount((int)trainingLevelData3.item_class_id_).ToString();
                        }
                    }
                    else
                    {
                        componentsInChildren[(int)b].idleStatus.SetActive(true);
                        componentsInChildren[(int)b].heroStatus.SetWindow(this.curWindow);
                        TrainingLevelData trainingLevelData4 = HegemonyCfgHelper.Instance.base_camp_.level_data_[hegemonyBuildData != null ? hegemonyBuildData.level_ : (short)1];
                        componentsInChildren[(int)b].costMoney.text = trainingLevelData4.silver_cost_.ToString();
                        componentsInChildren[(int)b].heroStatus.SetWindow(this.curWindow);
                        componentsInChildren[(int)b].heroStatus.ShowServantInfo(null, 0);
                    }
                }
                else
                {
                    componentsInChildren[(int)b].lockStatus.SetActive(true);
                    componentsInChildren[(int)b].heroStatus.SetWindow(this.curWindow);
                    componentsInChildren[(int)b].lockDescLabel.text = HegemonyCfgHelper.Instance.ConditionCfgDataHepers[b].condition_desc_;
                    componentsInChildren[(int)b].heroStatus.ShowMask(true);
                    componentsInChildren[(int)b].heroStatus.ShowServantInfo(null, 0);
                }
            }
            this.getExp.text = num.ToString();
            ShuaiYinDataContainer component = this.dataContainer.GetComponent<ShuaiYinDataContainer>();
            component.exp.text = this.getExp.text + "/分钟";
            if (hegemonyBuildData != null)
            {
                component.num.text = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetItemCount(246001).ToString();
                component.level.text = hegemonyBuildData.level_.ToString();
            }
            else
            {
                component.num.text = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetItemCount(246001).ToString();
                component.level.text = "1";
            }
            string str = "Textures/UI/Icon/";
            ItemCfgDataHelper itemCfgDataHelper = ItemCfgHelper.Instance.Get(246001);
            if (itemCfgDataHelper != null)
            {
                string url = str + itemCfgDataHelper.data.icon_id_;
                url += ".png";
                UIManager.Window<HegemonySliderWindow>().RequestLoad(url, component.lingpai);
                UIManager.Window<HegemonySliderWindow>().BeginLoad();
            }
        }

        private void Update()
        {
            this.elpaseTime += UnityEngine.Time.deltaTime;
            // Ticks once after at least a second, taking one second off each countdown. Time
            // beyond a second is lost when elpaseTime resets, so the countdown can lag behind real
            // time.
            if (this.referData.Length != 0 && this.elpaseTime >= 1f)
            {
                for (int i = 0; i < this.referData.Length; i++)
                {
                    if (this.referData[i].cdTime > 0L)
                    {
                        this.referData[i].cdTime -= 1L;
                        this.referData[i].cdTimeLabel.text = "剩余 : " + this.ConvertTimeFormatCustom(this.referData[i].cdTime);
                        // When a countdown reaches zero, a full refresh moves that slot to
                        // finished.
                        if (this.referData[i].cdTime == 0L)
                        {
                            this.FlushData();
                        }
                    }
                }
                this.elpaseTime = 0f;
            }
            if (this.curWindow.IsShow() && DataProvider.LocalPlayerDataMgr != null && DataProvider.LocalPlayerDataMgr.ServantDataDirty)
            {
                this.FlushData();
            }
        }

        /// <summary>
        /// Formats seconds as HH : MM : SS. For example, 3725 gives "01 : 02 : 05". Hours are not
        /// wrapped at 24, and -1 is shown as all zeros.
        /// </summary>
        private string ConvertTimeFormatCustom(long t)
        {
            if (t == -1L)
            {
                return "00 : 00 : 00";
            }
            string text = "";
            long num = t / 3600L;
            if (num < 10L)
            {
                text = text + "0" + num.ToString();
            }
            else
            {
                text += num.ToString();
            }
            text += " : ";
            long num2 = t % 3600L / 60L;
            if (num2 < 10L)
            {
                text = text + "0" + num2.ToString();
            }
            else
            {
                text += num2.ToString();
            }
            text += " : ";
            long num3 = t % 3600L % 60L;
            if (num3 < 10L)
            {
                text = text + "0" + num3.ToString();
            }
            else
            {
                text += num3.ToString();
            }
            return text;
        }
    }
}
