/*
 * Drives the strengthen panel. For a given item, RefreshData computes the next strengthen level,
 * the stat after it and the silver cost, and decides whether the button is usable. OnStrengthen
 * raises EQUIP_STRENGTHEN with the stored item's guid and owner guid, so it depends on an earlier
 * RefreshData. Init has to run before PlayEffect for the touch sound to play.
 */
using System;
using UnityEngine;
using CoreSystem;
using GameCommon;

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
    /// 装备强化模块
    /// </summary>
    [AddComponentMenu("SylaNo/UIElement/EquipStrengthenTemplate")]
    public class EquipStrengthenTemplate : UIDataSource
    {
        /// <summary>
        /// 强化预览节点
        /// </summary>
        [SerializeField]
        private GameObject strengthenPreviewRoot = null;
        /// <summary>
        /// 提示节点
        /// </summary>
        [SerializeField]
        private UILabel errorText = null;

        [SerializeField]
        private UIPlayTween effectObject = null;


        /// <summary>
        /// 追加属性
        /// </summary>
        [SerializeField]
        [HideInInspector]
        protected String afterProperty = String.Empty;

        /// <summary>
        /// 追加属性
        /// </summary>
        [SerializeField]
        [HideInInspector]
        protected String beforProperty = String.Empty;

        /// <summary>
        /// 追加属性
        /// </summary>
        [SerializeField]
        [HideInInspector]
        protected String afterLevel = String.Empty;

        /// <summary>
        /// 追加属性
        /// </summary>
        [SerializeField]
        [HideInInspector]
        protected String beforLevel = String.Empty;


        /// <summary>
        /// 消耗银币
        /// </summary>
        [SerializeField]
        [HideInInspector]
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
        /// Optional sound on the same object, looked up by Init; PlayEffect skips it when it is
        /// null.
        /// </summary>
        UITouchSound m_TouchSound = null;

        /// <summary>
        /// Set at the end of RefreshData; an unknown class id leaves the previous item in place.
        /// </summary>
        ItemDataBase equipdata = null;

        public EquipStrengthenTemplate()
        {

        }


        /// <summary>
        /// 改变状态
        /// </summary>
        /// <param name="flag"></param>
        public void ChangeState(bool flag)
        {
            gameObject.SetActive(flag);
        }


        /// <summary>
        /// 初始化操作
        /// </summary>
        public void Init()
        {
            m_TouchSound = gameObject.GetComponent<UITouchSound>();
        }


        /// <summary>
        /// 刷新数据
        /// </summary>
        /// <param name="itemdata"></param>
        public void RefreshData(ItemDataBase itemdata)
        {
            ItemCfgDataHelper itemcfg = ItemCfgHelper.Instance.Get(itemdata.class_id_);
            FullPlayerInfo playerInfo = DataProvider.LocalFullPlayerData;
            if (itemcfg == null)
            {
                return;
            }
            bool btnTriggle = true;

            // Main stat: the last entry with a positive value wins; with no such entry the type
            // stays -1 and the value 0.
            sbyte addtype = -1;
            int addvalue = 0;
            for (int index = 0; index < itemdata.attrs_.Count; index++)
            {
                if (itemdata.attrs_[index].val_ > 0)
                {
                    addtype = itemdata.attrs_[index].attr_type_;
                    addvalue = itemdata.attrs_[index].val_;
                }
            }

            short equipquality = CalcFunctionHelper.Instance.GetEquipExAttr((sbyte)MapDataType.Quality, itemdata);
            short star = CalcFunctionHelper.Instance.GetEquipExAttr((sbyte)MapDataType.Star, itemdata);
            short strenlevel = CalcFunctionHelper.Instance.GetEquipExAttr((sbyte)MapDataType.StrenLevel, itemdata);
            double cratio = itemcfg.equipData.add_quality_;
            double qR = CalcFunctionHelper.TurnQuality((sbyte)equipquality);
            double qS = CalcFunctionHelper.TurnQuality((sbyte)ItemQualityType.Blue);
            // Cost multiplier that doubles for each 0.2 by which add_quality_ plus the item's
            // turned quality exceeds blue's; a blue item with add_quality_ 0 gets 2^0 = 1.
            double scoef = System.Math.Pow(2, (cratio + qR - qS) / (0.2));


            // Strengthening is offered only while the level is below the player level times the
            // config ratio, e.g. player level 30 with a ratio of 2 allows it while strenlevel is
            // below 60.
            if (strenlevel < playerInfo.level_ * GlobalConstCfgHelper.Instance.strengthen_level_ratio)
            {
                beforProperty = Localization.Get("PlayProperyName" + addtype.ToString()) + "   " + addvalue.ToString();
                afterProperty = CalcFunctionHelper.Instance.EquipAttrValue(equipquality, star, strenlevel + 1, itemdata.class_id_).ToString();

                beforLevel = Localization.Get("Role_Level") + "   " + strenlevel.ToString();
                afterLevel = (strenlevel + 1).ToString();

                // Cost is ratio × (next level)² × scoef, truncated to int, e.g. ratio 10 going
                // from level 2 to 3 with scoef 1 costs 90.
                int money = (int)(itemcfg.equipData.strengthen_cost_ratio_ * System.Math.Pow((strenlevel + 1), 2) * scoef);
                costmoney = money.ToString();
                // Too little silver only greys the button; the preview is still shown.
                if (money > DataProvider.LocalFullPlayerData.silver_money_)
                {
                    btnTriggle = false;
                }

                strengthenPreviewRoot.SetActive(true);
                errorText.gameObject.SetActive(false);
            }
            else
            {
                // At the cap the preview is hidden and the error label shown; the label's text is
                // not changed here.
                strengthenPreviewRoot.SetActive(false);
                errorText.gameObject.SetActive(true);
                btnTriggle = false;
            }


            if (btnTriggle)
            {
                btnColor = Color.white;
            }
            else
            {
                btnColor = Color.gray;
            }

            isTrigger = btnTriggle;

            equipdata = itemdata;

            RefreshDataBinders();
        }


        public void PlayEffect()
        {
            // Plays the tween through its OnClick message; the sound plays only if Init found one.
            effectObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
            if (m_TouchSound != null)
            {
                m_TouchSound.Play();
            }
        }


        /// <summary>
        /// 强化装备.
        /// </summary>
        /// <param name="gameobj"></param>
        void OnStrengthen(UIEventDispatcher gameobj)
        {
            // Sends the item stored by the last successful RefreshData, not a fresh read.
            UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.EQUIP_STRENGTHEN, (object)equipdata.guid_, (object)equipdata.owner_guid_);
        }

    }
}
