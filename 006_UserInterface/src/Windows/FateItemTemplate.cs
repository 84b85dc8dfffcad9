/*
 * Fills one fate entry's display strings from the fate config and the current hero, and opens the
 * fate detail popup on click. FillData picks colors from the activation flag and builds the name
 * and the attribute bonus. It also builds a description naming the related heroes, items or
 * talents, then refreshes the data binders so the strings appear. OnClickFateItem passes the fate
 * ID and hero that FillData stored.
 */
using UnityEngine;
using CoreSystem.Asset;
using GameObj;
using GameObj.Configs;
using GameData;
using CoreSystem.Basis;
using UserInterface.Basis;
using UserInterface.Controls;
using System.Collections.Generic;

namespace UserInterface.Windows
{
    /// <summary>
    /// 情义UI模板绑定类
    /// 
    /// 用于配置情义模板绑定的文本，根据情义的激活状态取不同颜色显示，
    /// 该模板内部绑定了点击事件，点击传递数据到情义详细窗口
    /// </summary>
    [AddComponentMenu("SylaNo/UIElement/FateItemTemplate")]
    public class FateItemTemplate : UIDataSource
    {
        //情义名称
        [SerializeField, HideInInspector]
        protected string fateName = string.Empty;
        //情义介绍
        [HideInInspector, SerializeField]
        protected string fateInfo = string.Empty;
        //情义属性
        [SerializeField, HideInInspector]
        protected string fateProperty = string.Empty;
        //情义配置ID
        [HideInInspector, SerializeField]
        private short fateRelationID = 0;
        //当前武将的数据
        private ServantItemData servantdata = null;

        /// <summary>
        /// 填充数据
        /// </summary>
        public void FillData(short fateID,ServantItemData servantdata, bool flag)
        {
            // The ID and hero are stored before the lookup. For an unknown ID a click still opens
            // the popup with them, while the text fields and binders keep their previous values.
            FateRelation fater=null;

            ((FateRelationCfgData)FateRelationCfgDataHelper.Instance).data_.TryGetValue(fateID, out fater);

            fateRelationID = fateID;
            this.servantdata = servantdata;

            //如果空的，那么返回
            if (fater == null)

                return;

            // Color strings are prefixed to the text. The flag chooses between the active and the
            // default pair of color config entries: one for the name and bonus, one for the
            // description.
            string color = string.Empty,colorInfo=string.Empty;

            //根据激活状态对颜色配置进行取值
            if (flag)
            {
                //激活情义属性颜色取值
                ((ColorCfg)ColorCfgHelper.Instance).colors_data_.TryGetValue("情义激活", out color);
                ((ColorCfg)ColorCfgHelper.Instance).colors_data_.TryGetValue("情义描述激活", out colorInfo);
            }
            else
            {
                //情义属性原色取值
                ((ColorCfg)ColorCfgHelper.Instance).colors_data_.TryGetValue("情义原色", out color);
                ((ColorCfg)ColorCfgHelper.Instance).colors_data_.TryGetValue("情义描述原色", out colorInfo);
            }

            //情义名称
            fateName = color + fater.name_;

            //情义属性描述
            fateProperty =color + Localization.Get("PlayProperyName" + fater.accomplish_type_) + " +"+ (fater.accomplish_rate_/100)+"%";

            //部将情义、装备情义、功法情义描述字符串！
            string key = string.Empty;

            //需要激活的情义部将
            List<short> relateserverts = new List<short>();
            //部将情义
            if (fater.type_ == (int)FateType.FATE_TYPE_2_SERVANT)
            {
                //临时字符串
                string tem = string.Empty;
                //情义描述(根据部将情义的共鸣描述获取)
                key = Localization.Get("RoleFateDesc");

                //将需要激活的部将名字加入信息!
                for (int i = 0; i < fater.related_ids_.Count; i++)
                {
                    // The current hero's own class is left out. With related IDs 101, 102 and 103
                    // and a hero of class 102, only the names for 101 and 103 are listed, joined
                    // by a comma.
                    if ((short)fater.related_ids_[i] != servantdata.class_id_)
                    {
                        relateserverts.Add((short)fater.related_ids_[i]);
                    }
                }
                //拼接字符串
                for (int j = 0; j < relateserverts.Count; j++)
                {
                    //部将属性数据
                   ServantAttrCfg ac= ServantCfgHelper.Instance.GetAttrCfg(relateserverts[j]);
                   tem += ac.name_;
                    if (j != relateserverts.Count - 1)
                    {
                        tem += ",";
                    }
                }
                // Here the color is placed before the formatted text, while the gear and talent
                // branches put it into the format string; both produce the color followed by the
                // text.
                fateInfo = colorInfo + string.Format(key, tem);
            }
            //装备情义
            else if (fater.type_ == (int)FateType.FATE_TYPE_2_EQUIP)
            {
                key =colorInfo + Localization.Get("EquipFateDesc");

                //将相关装备名字加入信息!
                string names = string.Empty;
                // With no related IDs the loop never runs, and fateInfo keeps its previous value.
                for (int i = 0; i < fater.related_ids_.Count; i++)
                {
                   ItemCfgDataHelper itemcfg=ItemCfgHelper.Instance.Get(fater.related_ids_[i]);
                   // Names are joined with commas, so fateInfo lists every related item.
                   names += (i == 0 ? string.Empty : ",") + itemcfg.data.name_;
                   fateInfo = string.Format(key, names);
                }
            }
            //功法情义
            else if (fater.type_ == (int)FateType.FATE_TYPE_2_TALENT)
            {
                key = colorInfo + Localization.Get("TalentFateDesc");
                string names = string.Empty;
                // Related IDs here are looked up in the talent config instead of the item config.
                for (int i = 0; i < fater.related_ids_.Count; i++)
                {
                    TalentCfgData talentcfg = TalentCfgHelper.Instance.Get(fater.related_ids_[i]);
                    // As with gear, every related skill's name is joined into fateInfo.
                    names += (i == 0 ? string.Empty : ",") + talentcfg.name_;
                    fateInfo = string.Format(key, names);
                }
            }

            //刷新数据
            RefreshDataBinders(UIDataRefreshRate.WindowShow);
        }

        /// <summary>
        /// 单击情义模板调用
        /// </summary>
        /// <param name="sender"></param>
        private void OnClickFateItem(UIEventDispatcher sender)
        {
            //显示情义界面
            UIManager.Show<FateIntroductionPopUpWindow>(new object[] {fateRelationID,servantdata });
        }
    }
}
