/*
 * Builds the inheritance preview panel. It shows how a core hero's fabric_ value and stats would
 * change after inheriting from a chosen target hero in the player's bag, and what that costs. Init
 * collects the slot and attribute widgets from the scene and hooks the list view's selection.
 * RefreshData takes the core hero, lists every other bag hero as a candidate and previews the
 * first one. Selecting a row previews that candidate through the same path, and OnPressButton
 * raises the inheritance event with the two stored unique IDs. Init must run before RefreshData,
 * or the widget lists stay empty and RefreshData does nothing.
 */
using System;
using CoreSystem.Asset;
using GameObj;
using GameObj.Assistant;
using GameObj.Configs;
using System.Collections.Generic;
using UnityEngine;
using UserInterface.Basis;
using UserInterface.Controls;
using UserInterface.Data;
using UserInterface.Events;

namespace UserInterface.Windows.Common
{
    [AddComponentMenu("SylaNo/UIElement/CreatureInheritTemplate")]
    public class CreatureInheritTemplate : UIDataSource
    {
        /// <summary>
        /// Widget references are wired in the inspector. heroContainer and inheritInfoContainer are
        /// searched in Init, and servantList must carry a UIListView.
        /// </summary>
        [SerializeField]
        //费用
        private UILabel costMoney = null;
        //头像父物体
        [SerializeField]
        private GameObject heroContainer = null;
        //属性父物体
        [SerializeField]
        private GameObject inheritInfoContainer = null;
        //武将列表的ScrollView
        [SerializeField]
        private GameObject servantList = null;

        //头像列表
        private List<HeroItemData> heroItemList = new List<HeroItemData>();
        //属性列表
        private List<InheritAttrData> heroAttrList = new List<InheritAttrData>();
        //scrollview脚本
        private UIListView uiListView = null;
        //武将列表
        public List<ServantItemData> remoteServantList = new List<ServantItemData>();
        //武将数据
        private ServantItemData coreItemdata = null;
        //唯一ID
        private long guidCore = 0;
        /// <summary>
        /// Unique ID of the selected source hero. A value of 0 means nothing is selected, and
        /// OnPressButton then returns without raising the event.
        /// </summary>
        private long guidTarget = 0;

        [HideInInspector]
        public bool isOpen = false;

        public void Init()
        {
            heroItemList.Clear();
            heroAttrList.Clear();
            // Inactive children are included, so slots that RefreshData hides are still found.
            // List order follows the hierarchy, and RefreshData indexes these lists by
            // HeroItemPosition and InheritAttrType, so the child order must match those enums.
            HeroItemData[] items1=heroContainer.GetComponentsInChildren<HeroItemData>(true);
            heroItemList.AddRange(items1);
            InheritAttrData[] items2 = inheritInfoContainer.GetComponentsInChildren<InheritAttrData>(true);
            heroAttrList.AddRange(items2);
            uiListView = servantList.GetComponent<UIListView>();
            // Selections arrive with the row index, which OnItemSelectListView reads as an index
            // into remoteServantList.
            uiListView.selectItemEvent += OnItemSelectListView;
        }

        public void RefreshData(ServantItemData data)
        {
            // Skipped entirely when Init has not filled both widget lists.
            if(heroItemList.Count!=0 && heroAttrList.Count!=0)
            {
                //初始化头像，自身置于右边
                SetHeroInfo(data.class_id_, heroItemList[(int)HeroItemPosition.RIGHT].heroPicture, heroItemList[(int)HeroItemPosition.RIGHT].heroName,heroItemList[(int)HeroItemPosition.RIGHT].heroRate, heroItemList[(int)HeroItemPosition.RIGHT].heroLevel);
                //从玩家数据中得到部将列表
                FullPlayerInfo tempplayer=DataProvider.LocalFullPlayerData;
                // The bag list is copied into remoteServantList rather than edited, so removing
                // the core hero below leaves the player data untouched.
                List<ServantItemData> tempServants=tempplayer.servant_bag_data_.items_;
                //去除自身部将
                remoteServantList.Clear();
                remoteServantList.AddRange(tempServants);

                for (int i = 0; i < remoteServantList.Count;i++ )
                {
                    if (remoteServantList[i].guid_==data.guid_)
                    {
                        // The bag entry with the same unique ID is dropped, so the hero
                        // is never offered as its own source.
                        remoteServantList.RemoveAt(i);
                        // The loop stops after the first matching unique ID.
                        break;
                    }
                }
                //没有武将可以继承
                if (remoteServantList.Count == 0)
                {
                    SetHeroInfo(data.class_id_, heroItemList[(int)HeroItemPosition.RIGHT].heroPicture, heroItemList[(int)HeroItemPosition.RIGHT].heroName, heroItemList[(int)HeroItemPosition.RIGHT].heroRate, heroItemList[(int)HeroItemPosition.RIGHT].heroLevel);
                    heroItemList[(int)HeroItemPosition.LEFT].heroPicture.gameObject.SetActive(false);
                    heroItemList[(int)HeroItemPosition.LEFT].heroName.gameObject.SetActive(false);
                    heroItemList[(int)HeroItemPosition.LEFT].heroRate.gameObject.SetActive(false);
                    heroItemList[(int)HeroItemPosition.LEFT].heroLevel.gameObject.SetActive(false);
                    // Shows the current values with placeholder targets and cost, since there is
                    // no source hero to compute from.
                    ResetServantData(data);
                    // With no candidates, the target ID is cleared, so a press sends nothing.
                    coreItemdata = data;
                    guidCore = data.guid_;
                    guidTarget = 0;
                    // A count of 0 empties the candidate list view.
                    uiListView.Count = 0;
                    return;
                }
                else
                {
                    heroItemList[(int)HeroItemPosition.LEFT].heroPicture.gameObject.SetActive(true);
                    heroItemList[(int)HeroItemPosition.LEFT].heroName.gameObject.SetActive(true);
                    heroItemList[(int)HeroItemPosition.LEFT].heroRate.gameObject.SetActive(true);
                    heroItemList[(int)HeroItemPosition.LEFT].heroLevel.gameObject.SetActive(true);
                }
                // The first candidate is previewed by default. For example, a bag of [A, core, B]
                // gives candidates [A, B], and A fills the left slot and becomes guidTarget.
                SetHeroInfo(remoteServantList[0].class_id_, heroItemList[(int)HeroItemPosition.LEFT].heroPicture, heroItemList[(int)HeroItemPosition.LEFT].heroName, heroItemList[(int)HeroItemPosition.LEFT].heroRate, heroItemList[(int)HeroItemPosition.LEFT].heroLevel);
                UpdateServantData(data, remoteServantList[0]);

                //继承核心武将数据
                coreItemdata = data;
                //继承武将核心唯一ID
                guidCore = data.guid_;
                //继承武将目标唯一ID
                guidTarget = remoteServantList[0].guid_;
                //刷新listview显示
                uiListView.Count = remoteServantList.Count;

            }
        }

        /// <summary>
        /// Fills the source column with the core hero's stored values, and fills every target cell
        /// and the cost with the same placeholder text. Each growth row is fabric_ times the config
        /// growth over 1000, shown with two decimals: fabric_ 1500 and growing_hp_ 20 give 30.00.
        /// </summary>
        private void ResetServantData(ServantItemData core)
        {
            ServantAttrCfg heroAttr = GameObj.Configs.ServantCfgHelper.Instance.GetAttrCfg(core.class_id_);
            heroAttrList[(int)InheritAttrType.POTENTIAL].source.text = core.fabric_.ToString();
            heroAttrList[(int)InheritAttrType.POTENTIAL].target.text = "无";

            heroAttrList[(int)InheritAttrType.HEALTH].source.text = core.hp_.ToString();
            heroAttrList[(int)InheritAttrType.HEALTH].target.text = "无";

            heroAttrList[(int)InheritAttrType.ATTRACT].source.text = core.atk_.ToString();
            heroAttrList[(int)InheritAttrType.ATTRACT].target.text = "无";

            heroAttrList[(int)InheritAttrType.DEFEND].source.text = core.def_.ToString();
            heroAttrList[(int)InheritAttrType.DEFEND].target.text = "无";

            heroAttrList[(int)InheritAttrType.GROWING_HP].source.text = string.Format("{0:f2}", (core.fabric_ * heroAttr.growing_hp_ / 1000.0));
            heroAttrList[(int)InheritAttrType.GROWING_HP].target.text = "无";

            heroAttrList[(int)InheritAttrType.GROWING_ATK].source.text = string.Format("{0:f2}", (core.fabric_ * heroAttr.growing_atk_ / 1000.0));
            heroAttrList[(int)InheritAttrType.GROWING_ATK].target.text = "无";

            heroAttrList[(int)InheritAttrType.GROWING_DEF].source.text = string.Format("{0:f2}", (core.fabric_ * heroAttr.growing_def_ / 1000.0));
            heroAttrList[(int)InheritAttrType.GROWING_DEF].target.text = "无";

            costMoney.text = "无";
        }

        /// <summary>
        /// Computes the core hero's values as they would be after inheriting from target, then
        /// writes both columns and the cost.
        /// </summary>
        private void UpdateServantData(ServantItemData core, ServantItemData target)
        {
            ServantMiscData cfg = ((ServantCfg)GameObj.Configs.ServantCfgHelper.Instance).servant_misc_cfg_;
            // The helper's result is added to core.fabric_ on the next line. The target's quality_
            // selects the rate from servant_quality_rate_, so it must be a valid index there.
            int afterFabric = CalcFunctionHelper.InheritanceFabric(cfg.servant_quality_rate_[target.quality_], (int)core.fabric_, target.fabric_);
            afterFabric += core.fabric_;
            ServantAttrCfg heroAttr = GameObj.Configs.ServantCfgHelper.Instance.GetAttrCfg(core.class_id_);
            // growingPro combines the new fabric_ and the grade: afterFabric 1200 with grade_ 2
            // gives 1.2 + 0.2 = 1.4.
            double growingPro = (afterFabric / 1000.0f) + core.grade_ * 0.1f;

            // Each stat is base times growingPro, plus per-level growth times growingPro times
            // (level_ - 1), plus training growth times that stat's training points. With base_hp_
            // 100, growing_hp_ 10, level_ 5, no training and growingPro 1.4, this gives 140 + 56 =
            // 196 before 0.5 is added and the value is converted to long.
            long hp = Convert.ToInt64(heroAttr.base_hp_ * growingPro + heroAttr.growing_hp_ * growingPro * (core.level_ - 1) + heroAttr.train_growing_hp_ * core.training_point_[(sbyte)TrainingAttrType.HP] + 0.5);
            long atk = Convert.ToInt64(heroAttr.base_atk_ * growingPro + heroAttr.growing_atk_ * growingPro * (core.level_ - 1) + heroAttr.train_growing_atk_ * core.training_point_[(sbyte)TrainingAttrType.ATK] + 0.5);
            long def = Convert.ToInt64(heroAttr.base_def_ * growingPro + heroAttr.growing_def_ * growingPro * (core.level_ - 1) + heroAttr.train_growing_def_ * core.training_point_[(sbyte)TrainingAttrType.DEF] + 0.5);

            heroAttrList[(int)InheritAttrType.POTENTIAL].source.text = core.fabric_.ToString();
            heroAttrList[(int)InheritAttrType.POTENTIAL].target.text = afterFabric.ToString();

            // The source column shows the hero's stored hp_, atk_ and def_, not values recomputed
            // with the formula above.
            heroAttrList[(int)InheritAttrType.HEALTH].source.text = core.hp_.ToString();
            heroAttrList[(int)InheritAttrType.HEALTH].target.text = hp.ToString();

            heroAttrList[(int)InheritAttrType.ATTRACT].source.text = core.atk_.ToString();
            heroAttrList[(int)InheritAttrType.ATTRACT].target.text = atk.ToString();

            heroAttrList[(int)InheritAttrType.DEFEND].source.text = core.def_.ToString();
            heroAttrList[(int)InheritAttrType.DEFEND].target.text = def.ToString();

            heroAttrList[(int)InheritAttrType.GROWING_HP].source.text = string.Format("{0:f2}", (core.fabric_ * heroAttr.growing_hp_ / 1000.0));
            heroAttrList[(int)InheritAttrType.GROWING_HP].target.text = string.Format("{0:f2}", (afterFabric* heroAttr.growing_hp_ / 1000.0));

            heroAttrList[(int)InheritAttrType.GROWING_ATK].source.text = string.Format("{0:f2}", (core.fabric_ * heroAttr.growing_atk_ / 1000.0));
            heroAttrList[(int)InheritAttrType.GROWING_ATK].target.text = string.Format("{0:f2}", (afterFabric * heroAttr.growing_atk_ / 1000.0));

            heroAttrList[(int)InheritAttrType.GROWING_DEF].source.text = string.Format("{0:f2}", (core.fabric_ * heroAttr.growing_def_ / 1000.0));
            heroAttrList[(int)InheritAttrType.GROWING_DEF].target.text = string.Format("{0:f2}", (afterFabric * heroAttr.growing_def_ / 1000.0));

            // The cost depends only on the two heroes' fabric_ values.
            costMoney.text = CalcFunctionHelper.InheritanceCost((int)core.fabric_, target.fabric_).ToString();

        }

        /// <summary>
        /// Calls SetActive only when the state actually changes.
        /// </summary>
        public void Show(bool flag)
        {
            if (gameObject.activeSelf != flag)
            {
                gameObject.SetActive(flag);
            }
        }

        /// <summary>
        /// Relies on coreItemdata from the last RefreshData. The index must be a valid position in
        /// remoteServantList.
        /// </summary>
        private void OnItemSelectListView(GameObject obj, int index)
        {
            SetHeroInfo(remoteServantList[index].class_id_, heroItemList[(int)HeroItemPosition.LEFT].heroPicture, heroItemList[(int)HeroItemPosition.LEFT].heroName, heroItemList[(int)HeroItemPosition.LEFT].heroRate, heroItemList[(int)HeroItemPosition.LEFT].heroLevel);
            UpdateServantData(coreItemdata, remoteServantList[index]);
            guidTarget = remoteServantList[index].guid_;
        }

        public void OnPressButton(UIEventDispatcher send)
        {
            //发送继承事件
            if (guidTarget == 0) return;
            // The payload is an object array holding the core ID first and the target ID second,
            // both as long.
            UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.SERVANT_INHENIT,new object[] { guidCore,guidTarget});          
        }

        //武将设置传入大小头像，部将名称，稀有度，等级。
        private void SetHeroInfo(short classid,UITexture tempTex,UILabel tempLabel,UISprite rateTex,UILabel heroLevel)
        {
           // Fills the given slot's name, rarity sprite and level from the class config, and
           // requests its head texture through AssetManager.
           string path1="Textures/UI/Head/";
           ServantAttrCfg tempServantAttrCfg=ServantCfgHelper.Instance.GetAttrCfg(classid);
           tempLabel.text=tempServantAttrCfg.name_;

            AssetEventHandler handler = null;
            int handleId = 0;
            // The lambda captures handleId as a variable, so it compares against the ID that
            // LoadSource returns below. It ignores other loads and unsubscribes itself once its
            // own texture arrives.
            handler = (AssetEventArgs args) =>
            {
                if (args.handleId != handleId) return;
                tempTex.mainTexture = args.source as Texture;
                AssetManager.AssetLoadedEvent -= handler;
            };
            AssetManager.AssetLoadedEvent += handler;

            if (tempServantAttrCfg!=null)
            {
              string temp=HeadResCfgHelper.Instance.Get(tempServantAttrCfg.icon_id_);
                // No load is started when the head config returns an empty name.
                if (temp!=string.Empty)
                {
                    handleId=AssetManager.LoadSource(path1+temp);
                }
            }
            // The rarity sprite name is a fixed prefix followed by the quality_ number.
            string ratestr="T_UI_Text_3"+tempServantAttrCfg.quality_;
            rateTex.spriteName=ratestr;

            //找部将等级 

            FullPlayerInfo tempplayer=DataProvider.LocalFullPlayerData;
            List<ServantItemData> tempList=tempplayer.servant_bag_data_.items_;

            // The level shown is that of the first bag entry with the same class ID, which need
            // not be the same hero. If no entry matches, the label keeps its old text.
            for (int i = 0; i < tempList.Count;++i )
            {
                if (tempList[i].class_id_==tempServantAttrCfg.class_id_)
                {
                    heroLevel.text = "Lv."+tempList[i].level_.ToString();
                    break;
                }

            }

        }
 
    }

    /// <summary>
    /// Holds the widget references for one hero slot, picked by HeroItemPosition in
    /// CreatureInheritTemplate.
    /// </summary>
    [AddComponentMenu("SylaNo/UIElement/HeroItemData")]
    public class HeroItemData:MonoBehaviour
    {
        public UILabel heroName=null;
        public UILabel heroLevel=null;
        public UISprite heroRate=null;
        public UITexture heroPicture=null;

    }

    /// <summary>
    /// One attribute row: the current value goes in source and the previewed value in target.
    /// </summary>
    [AddComponentMenu("SylaNo/UIElement/InheritAttrData")]
    public class InheritAttrData : MonoBehaviour
    {
        public UILabel source = null;
        public UILabel target = null;
    }
}
