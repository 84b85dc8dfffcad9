/*
 * Fills the servant breakthrough panel. OnDuplicateEnd captures the duplicated grid item as
 * servantIcon, which RefreshData then uses to show the servant. RefreshData compares the soul and
 * silver costs with what the player holds. It also works out the before/after growth stats, the
 * stars for the next grade and which skill preview to show. It stores the results in hidden
 * serialized fields and calls RefreshDataBinders. btnColor and isTrigger end up white and true
 * only when both costs are covered and the grade is below the maximum, and OnClickPromote raises
 * SERVANT_PROMOTE for the servant last passed to RefreshData.
 */
using System.Collections.Generic;
using CoreSystem.Assistant;
using CoreSystem.Basis;
using GameObj.Assistant;
using GameObj.Configs;
using UnityEngine;
using UserInterface.Basis;
using UserInterface.Controls;
using UserInterface.Data;
using UserInterface.Events;
          
namespace UserInterface.Windows {
    [AddComponentMenu("SylaNo/UIElement/CreaturePromoteTemplate")]
    public class CreaturePromoteTemplate : UIDataSource {
        /// <summary>
        /// Index 1 shows the current grade's stars and index 0 the next grade's, so at least two
        /// entries are required.
        /// </summary>
        [SerializeField]
        protected List<GameObject> starListRoot = null;								//记录已拥有星魂的对象List

        [SerializeField]
        protected GameObject previewRoot = null;									//当前天赋下次天赋面板

        [SerializeField]
        protected GameObject maxText = null;										//已满级文本

        [SerializeField]
        protected UIPlayTween effectObject = null;									//星魂完整动画表现

        [HideInInspector, SerializeField]
        protected string moneyNeedCount = string.Empty;

        [SerializeField, HideInInspector]                                           //获取升级神将所需灵魂描述文本
        protected string covenantHoldCount = string.Empty;

        [SerializeField, HideInInspector]                                           //获取升级神将所需银币文本
        protected string moneyHoldCount = string.Empty;

        [SerializeField, HideInInspector]
        protected string beforeAtkGrowUp = string.Empty;							//突破前用于显示Text文本的内容

        [SerializeField, HideInInspector]
        protected string beforeDefGrowUp = string.Empty;							//武神防御Text文本前内容

        [SerializeField, HideInInspector]
        protected string beforeHpGrowUp = string.Empty;								//武神护盾Text文本前内容

        [SerializeField, HideInInspector]
        protected string beforeHpRateGrowUp = string.Empty;

        [SerializeField, HideInInspector]
        protected string beforeSkillPower = string.Empty;

        [SerializeField, HideInInspector]
        protected string afterAtkGrowUp = string.Empty;                             //突破后用于显示Text文本的内容

        [SerializeField, HideInInspector]
        protected string afterDefGrowUp = string.Empty;

        [SerializeField, HideInInspector]
        protected string afterHpGrowUp = string.Empty;

        [SerializeField, HideInInspector]
        protected string afterHpRateGrowUp = string.Empty;

        [SerializeField, HideInInspector]
        protected string afterSkillPower = string.Empty;

        /// <summary>
        /// Set by OnDuplicateEnd; RefreshData uses it directly, so duplication must finish before
        /// the first refresh.
        /// </summary>
        UIGridItem servantIcon = null;

        /// <summary>
        /// Together with isTrigger, mirrors missFull after each RefreshData: white and true when
        /// promotion is possible, grey and false otherwise.
        /// </summary>
        [HideInInspector, SerializeField]
        protected Color btnColor = Color.white;
        [HideInInspector, SerializeField]
        protected bool isTrigger = true;

        ServantItemData servantItemData = null;
        /// <summary>
        /// RefreshData uses indices 0 and 1 for the current and next evolved skill, and 2 for the
        /// purple skill at the star-influence grade.
        /// </summary>
        [SerializeField]
        List<SkillIconInfo> skillIconGridItems = new List<SkillIconInfo>();
        /// <summary>
        /// Three panels toggled by RefreshData: 0 for the evolution preview, 1 for the purple skill
        /// power preview, 2 shown when neither applies.
        /// </summary>
        [SerializeField]
        private List<GameObject> skillEffectType = new List<GameObject>();

        //创建实例模板函数
        private void OnDuplicateEnd(Object[] items)
        {
            if (items == null)
            {
                return;
            }
            UIWindow window = UIManager.Window<ServantInfoWindow>();
            // Every valid item is set up the same way, but servantIcon ends up holding the last
            // valid one; null entries and objects without a UIGridItem are skipped.
            for (int a = 0; a < items.Length; ++a)
            {
                GameObject localItem = items[a] as GameObject;
                if (localItem == null)
                {
                    continue;
                }
                UIGridItem gridItem = localItem.GetComponent<UIGridItem>();
                if (gridItem == null)
                {
                    continue;
                }
                gridItem.SetWindow(window);
                servantIcon = gridItem;
                gridItem.ShowConvantTag(true);
                // Turning off the collider keeps the captured icon from receiving clicks.
                gridItem.collider.enabled = false;
            }
        }

        private void OnClickPromote(UIEventDispatcher send)
        {
            // Sends the guid_ of the servant stored by the latest RefreshData.
            UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.SERVANT_PROMOTE, servantItemData.guid_);
        }


        //使用表现层数据更新界面(重要)
        public void RefreshData(ServantItemData servantItemData)
        {
            maxText.SetActive(false);
            this.servantItemData = servantItemData;
            ServantAttrCfg attr = ServantCfgHelper.Instance.GetAttrCfg(servantItemData.class_id_);
            ServantMiscData miscCfg = ServantCfgHelper.Instance.servant_misc_cfg_;
            // Starts true and is cleared by too few souls, too little silver or the maximum grade;
            // it decides the button colour and trigger at the end.
            bool missFull = true;

            //神将名字展示
            servantIcon.ShowServantInfo(servantItemData, 0);
            servantIcon.NameLabel.text = servantIcon.NameLabel.text + "魂魄";
            servantIcon.NameLabel.gameObject.SetActive(true);
            //Flag/***计算所需灵魂文本***/
            Map<short, int> v_covenant = DataProvider.LocalFullPlayerData.servant_bag_data_.covenant_;
            int _Have = 0;
            int _Need = 0;
            // A servant class with no entry in the covenant map counts as holding zero.
            if (v_covenant.ContainsKey(servantItemData.class_id_))
            {
                _Have = v_covenant[servantItemData.class_id_];
            }
            else
            {
                _Have = 0;
            }
            // Soul cost grows geometrically with grade: breakthrough_const_^grade ×
            // expend_covenant_, rounded by adding 0.5 before truncation. Example: const 1.5, grade
            // 2 and expend 10 give 2.25 × 10 = 22.5, plus 0.5 truncates to 23.
            _Need = (int)(System.Math.Pow(miscCfg.breakthrough_const_, servantItemData.grade_) * attr.expend_covenant_ + 0.5);
            // The text reads need/have; when souls are short, the need is wrapped in the colour
            // configured for the shortfall key and closed with [-].
            if (_Have < _Need)				//条件不足
            {
                //将他置为描述判定
                missFull = false;
                //变个颜色
                covenantHoldCount =
                    string.Format("x {0}{1}[-]/{2}", ColorCfgHelper.Instance.Get("条件不足"), _Need, _Have);
            }
            else								//条件充足
            {
                //变个颜色
                covenantHoldCount = string.Format("x {0}/{1}", _Need, _Have);
            }
            //Flag/***计算所需银币文本***/
            long v_BaseCost = (long)(miscCfg.servant_grade_silver_cost_base_ *
                                     Mathf.Pow((servantItemData.grade_ + 1), 2));
            // Silver cost above is servant_grade_silver_cost_base_ × (grade + 1)²; for base 1000
            // and grade 2 that is 1000 × 9 = 9000, compared here with silver_money_.
            long v_Limit = DataProvider.LocalFullPlayerData.silver_money_;
            if (v_Limit < v_BaseCost)
            {
                //将他置为描述判定
                missFull = false;
                // Both amounts go through ConvertLongToString before display, in the same
                // need/have order as the soul text.
                moneyHoldCount = string.Format("x {0}{1}[-]/{2}",
                                               ColorCfgHelper.Instance.Get("条件不足"),
                                               CalcFunctionHelper.Instance.ConvertLongToString(v_BaseCost),
                                               CalcFunctionHelper.Instance.ConvertLongToString(v_Limit));
            }
            else
            {
                moneyHoldCount = string.Format("x {0}/{1}",
                                               CalcFunctionHelper.Instance.ConvertLongToString(v_BaseCost),
                                               CalcFunctionHelper.Instance.ConvertLongToString(v_Limit));
            }
            //判定是否达到顶级

            //神将攻击力文本
            if(servantItemData.grade_ < miscCfg.max_servant_grade_)
            {
                // Below the max grade the preview panel is shown; at or above it the else branch
                // shows the max text and blocks promotion.
                previewRoot.SetActive(true);
                // Growth multiplier is fabric_/1000 + grade/10, so each grade adds 0.1. Example:
                // fabric 1200 at grade 3 gives 1.5 now and 1.6 next; with growing_atk_ 100 the
                // texts read 150.00 and →  160.00  (10.00).
                float v_NowRate = servantItemData.fabric_ / 1000f + servantItemData.grade_ / 10f;
                float v_NextRate = servantItemData.fabric_ / 1000f + (servantItemData.grade_ + 1) / 10f;
                beforeAtkGrowUp = string.Format("{0:f2}", (attr.growing_atk_ * v_NowRate));
                beforeDefGrowUp = string.Format("{0:f2}", (attr.growing_def_ * v_NowRate));
                beforeHpGrowUp = string.Format("{0:f2}", (attr.growing_hp_ * v_NowRate));
                // HP rate is servant_grade_hp_rate_ × grade as a percentage: rate 0.05 at grade 3
                // shows 15%, and the after text uses grade + 1.
                beforeHpRateGrowUp = string.Format("{0}%", (miscCfg.servant_grade_hp_rate_ * servantItemData.grade_ * 100d));

                afterAtkGrowUp = (string.Format("→  {0:f2}", (attr.growing_atk_ * v_NextRate))) + "  (" +
                                 (string.Format("{0:f2}", (v_NextRate - v_NowRate) * attr.growing_atk_)) + ")";
                afterDefGrowUp = (string.Format("→  {0:f2}", (attr.growing_def_ * v_NextRate))) + "  (" +
                                 (string.Format("{0:f2}", (v_NextRate - v_NowRate) * attr.growing_def_)) + ")";
                afterHpGrowUp = (string.Format("→  {0:f2}", (attr.growing_hp_ * v_NextRate))) + "  (" +
                                (string.Format("{0:f2}", (v_NextRate - v_NowRate) * attr.growing_hp_)) + ")";
                afterHpRateGrowUp = string.Format("→  {0}%", (miscCfg.servant_grade_hp_rate_ * (servantItemData.grade_ + 1) * 100d));
                ServantInfoWindow.ShowStar(servantItemData.grade_, starListRoot[1]);
                ServantInfoWindow.ShowStar(servantItemData.grade_ + 1, starListRoot[0]);

                ServantGradeLevelUpCfg gradeLevelUpCfg = ServantCfgHelper.Instance.servant_grade_level_up_;
                // The level-up entry is looked up by the next grade cast to sbyte; only the first
                // of its evolution_skill_type_ op types is used below.
                ServantGradeLevelUpData gradeLevelUpData = gradeLevelUpCfg.datas_[(sbyte)(servantItemData.grade_ + 1)];
                List<sbyte> evolutionType = gradeLevelUpData.evolution_skill_type_;
                int oldSkill = -1;
                // At exactly the star-influence grade the purple skill's damage boost is previewed
                // instead of an evolution; the first learned skill with op type PURPLE is used,
                // and if there is none panel 2 is shown.
                if (servantItemData.grade_ == GlobalConstCfgHelper.Instance.stars_influence_level_)
                {
                    skillEffectType[0].SetActive(false);
                    skillEffectType[1].SetActive(true);
                    skillEffectType[2].SetActive(false);
                    servantItemData.learned_skills_.Begin();
                    while (servantItemData.learned_skills_.Next())
                    {
                        if (servantItemData.learned_skills_.Value.op_type_ == (byte)SkillOpTypes.PURPLE)
                        {
                            oldSkill = servantItemData.learned_skills_.Value.skill_id_;
                            break;
                        }
                    }
                    if (oldSkill != -1)
                    {
                        SkillLearnCfgData old = SkillLearnCfgHelper.Instance.Get(oldSkill);
                        // Boost is hurt_rate_initial_ × (1 + stars_influence_rate_ × (grade / 5)),
                        // shown with a leading plus and a percent sign.
                        afterSkillPower = string.Format("+{0}%",
                            (old.hurt_rate_initial_ * (1 + GlobalConstCfgHelper.Instance.stars_influence_rate_ * (servantItemData.grade_ / 5))));
                        ServantInfoWindow win = UIManager.Window<ServantInfoWindow>();
                        skillIconGridItems[2].ShowSkillInfo(win, oldSkill);
                    }
                    else
                    {
                        skillEffectType[0].SetActive(false);
                        skillEffectType[1].SetActive(false);
                        skillEffectType[2].SetActive(true);
                    }
                }
                else
                {
                    skillEffectType[1].SetActive(false);
                    skillEffectType[0].SetActive(true);
                    skillEffectType[2].SetActive(false);
                    // With no evolution types for the next grade panel 2 is shown; otherwise the
                    // first learned skill matching the first listed op type is shown with its
                    // next_skill_id_.
                    if (evolutionType.Count != 0)
                    {
                        servantItemData.learned_skills_.Begin();
                        while (servantItemData.learned_skills_.Next())
                        {
                            if (servantItemData.learned_skills_.Value.op_type_ == evolutionType[0])
                            {
                                oldSkill = servantItemData.learned_skills_.Value.skill_id_;
                                break;
                            }
                        }
                        if (oldSkill == -1)
                        {
                            DebugHelper.LogError("突破技能升级配置错误：无此技能操作类型" + evolutionType[0]);
                        }
                        SkillLearnCfgData old = SkillLearnCfgHelper.Instance.Get(oldSkill);
                        // The two icons are updated only when a skill config is returned.
                        if (old != null)
                        {
                            ServantInfoWindow win = UIManager.Window<ServantInfoWindow>();
                            skillIconGridItems[0].ShowSkillInfo(win, oldSkill);
                            skillIconGridItems[1].ShowSkillInfo(win, old.next_skill_id_);
                        }
                    }
                    else
                    {
                        skillEffectType[1].SetActive(false);
                        skillEffectType[0].SetActive(false);
                        skillEffectType[2].SetActive(true);
                    }
                }
            }
            else
            {
                // At max grade missFull is forced false, so the promote button is grey and not
                // triggerable whatever the costs.
                maxText.SetActive(true);
                previewRoot.SetActive(false);
                missFull = false;
            }
            if (missFull)
            {
                btnColor = Color.white;
                isTrigger = true;
            }
            else
            {
                btnColor = Color.gray;
                isTrigger = false;
            }

            // Runs after every field above is set, at the WindowRefresh rate.
            RefreshDataBinders(UIDataRefreshRate.WindowRefresh);
        }


        /// <summary>
        /// Calls SetActive only when the state actually changes.
        /// </summary>
        public void Show(bool flag)
        {
            if(gameObject.activeSelf != flag)
            {
                gameObject.SetActive(flag);
            }
        }

        public void PlayEffect()
        {
            // DontRequireReceiver stops SendMessage from reporting an error when no component on
            // the tween object has an OnClick method.
            effectObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
        }
    }
}
