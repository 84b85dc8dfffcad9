/*
 * Shows one servant skill with its damage ratio, description and upgrade requirements, publishing
 * them through data-binder string fields rather than writing to labels. OnRefresh reads a servant
 * GUID and a skill ID. RefreshData looks up the learned skill and its SkillLearnCfg and builds the
 * description by skill position and addition effect type. It then computes the next-level ratio,
 * the silver cost and the skill-book cost, and ends with RefreshDataBinders. OnUpdate re-runs
 * RefreshData while player, money or servant data are flagged dirty, and plays the upgrade effect
 * once for each raised SKILL_UPGRADE flag. GuideManager is told when the window shows and hides.
 */
using UnityEngine;
using System;
using UserInterface.Basis;
using UserInterface.Events;
using GameData;
using GameObj;
using CoreSystem;
using CoreSystem.Assistant;
using UserInterface.Controls;
using CoreSystem.Basis;
using GameObj.Configs;
using GameObj.Assistant;
using UserInterface.Data;

namespace UserInterface.Windows
{
    [AddComponentMenu("SylaNo/UIWindows/SkillPopUpWindow")]
    public class SkillPopUpWindow : Basis.UIWindow
    {
        /// <summary>
        /// Active only while the skill is below its level limit.
        /// </summary>
        [SerializeField]
        private GameObject levelUpRoot = null;

        /// <summary>
        /// Tween started by sending it OnClick, which replays the upgrade effect.
        /// </summary>
        [SerializeField]
        protected UIPlayTween effectObject = null;

        /// <summary>
        /// This and the following hidden string, color and bool fields are set by RefreshData and
        /// published by the RefreshDataBinders call at its end.
        /// </summary>
        [SerializeField]
        [HideInInspector]
        protected string skillInfo = string.Empty;

        [SerializeField]
        [HideInInspector]
        protected string skillLevel = string.Empty;

        [SerializeField]
        [HideInInspector]
        protected string skillMaxLevel = string.Empty;

        [SerializeField]
        [HideInInspector]
        protected string skillName = string.Empty;

        [SerializeField]
        [HideInInspector]
        protected string curRatio = string.Empty;

        [SerializeField]
        [HideInInspector]
        protected string afterRatio = string.Empty;

        [SerializeField]
        [HideInInspector]
        protected string expendMoney = string.Empty;

        [SerializeField]
        [HideInInspector]
        protected string expendItemCount = string.Empty;

        [SerializeField]
        [HideInInspector]
        protected string expendItemName = string.Empty;

        [SerializeField]
        [HideInInspector]
        protected string money = string.Empty;

        /// <summary>
        /// White when every upgrade check passes, gray otherwise.
        /// </summary>
        [SerializeField]
        [HideInInspector]
        protected Color btnColor = Color.white;

        /// <summary>
        /// Mirrors the same upgrade check and is true only when the skill can be upgraded.
        /// </summary>
        [SerializeField]
        [HideInInspector]
        protected bool isTrigger = true;

        [SerializeField]
        private UISprite skillQuality = null;

        /// <summary>
        /// Set by OnDuplicateEnd; RefreshData calls it unchecked, so it must be set before the
        /// first refresh.
        /// </summary>
        private UIGridItem LevelUpIcon = null;

        /// <summary>
        /// 仆从GUID
        /// </summary>
        private long servantGuid = 0;

        /// <summary>
        /// 现实的技能Icon
        /// </summary>
        private int skillID = 0;

        /// <summary>
        /// Key this window passes to GuideManager in OnPostShow and OnPostHide.
        /// </summary>
        private int GuideWindowID = "SkillPopUpWindow".GetHashCode();

        public SkillPopUpWindow()
            : base()
        {
        }

        protected override bool OnInitialized()
        {
            return base.OnInitialized();
        }
        protected override void OnRefresh()
        {
            // requestDataArray is [servant GUID, skill ID]; unboxing needs a boxed long and a
            // boxed int exactly.
            servantGuid = (long)requestDataArray[0];
            skillID = (int)requestDataArray[1];
            
            RefreshData();

            base.OnRefresh();
        }

        protected override void OnUpdate()
        {
            //角色
            if (DataProvider.LocalPlayerDataMgr != null)
            {
                //角色属性脏了，刷新
                if (DataProvider.LocalPlayerDataMgr.PlayAttrDirty
                    || DataProvider.LocalPlayerDataMgr.MoneyDataDirty
                    || DataProvider.LocalPlayerDataMgr.ServantDataDirty)
                {
                    // Any of the three dirty flags forces a full rebuild, because the costs and
                    // owned counts depend on money and servant data. The flags are not cleared
                    // here.
                    RefreshData();
                }
            }

            // Consumes the SKILL_UPGRADE flag: the effect plays once and the flag is reset, so
            // later frames do not replay it.
            if(DataProvider.EnvDataMgr.UpdateSourceFlag[(int)EnumUpdateSourceFlag.SKILL_UPGRADE])
            {
                PlayEffect();
                DataProvider.EnvDataMgr.UpdateSourceFlag[(int)EnumUpdateSourceFlag.SKILL_UPGRADE] = false;
            }

            base.OnUpdate();
        }

        protected override void OnPostHide()
        {
            GuideManager.Instance.OnWindowHide(GuideWindowID);
            base.OnPostHide();
        }

        protected override void OnPostShow()
        {
            GuideManager.Instance.OnWindowShow(GuideWindowID);
            base.OnPostShow();
        }

        /// <summary>
        /// 重复使用GameObject 初始化回调，在初始化UIWindow绑定GameObject时使用
        /// </summary>
        /// <param name="items">返回GameObject的数组</param>
        private void OnDuplicateEnd(UnityEngine.Object[] items)
        {
            // Binds every created GameObject that carries a UIGridItem; if several do, the last
            // one becomes LevelUpIcon.
            if (items == null)
            {
                return;
            }
            // Fetched once from UIManager, and that instance is handed to each grid item.
            var win = UIManager.Window<SkillPopUpWindow>();

            for (int i = 0; i < items.Length; i++)
            {
                GameObject go = items[i] as GameObject;
                if (go == null)
                {
                    continue;
                }
                UIGridItem comp = go.GetComponent<UIGridItem>();
                if (comp == null)
                {
                    continue;
                }

                comp.SetWindow(win);

                LevelUpIcon = comp;
            }
        }

        /// <summary>
        /// 重设数据
        /// </summary>
        private void RefreshData()
        {
            ServantItemData servantData = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetServantData(servantGuid);
            // learned_skills_ is indexed by skillID directly, so the servant must already have
            // this skill.
            var learnedSkill = servantData.learned_skills_[skillID];
            var curSkillLearnCfg = SkillLearnCfgHelper.Instance.Get(skillID);

            // A missing config logs and returns before any field is set, which leaves the previous
            // values on screen.
            if (curSkillLearnCfg == null)
            {
                DebugHelper.Log("ID = " + skillID + " skillLearnCfg Not Find");
                return;
            }

            // Starts true and is cleared by any failed check: the level limit, silver, or
            // skill-book count.
            bool isCanLevelUp = true;

            LevelUpIcon.ShowSkillInfo(skillID, learnedSkill.skill_level_);

            //当前倍率
            var curRatioValue = CalcFunctionHelper.Instance.CalcSkillHurtRate(curSkillLearnCfg, learnedSkill.skill_level_, servantData) * 100;
            // The rate is scaled by 100 and shown with two decimals, so 1.2345 becomes 123.45%.
            curRatio = string.Format("{0:f2}%", curRatioValue);
            //常量值（用于三个介绍类型）
            var curConnValue = CalcFunctionHelper.Instance.CalcSkillTimeRelatedVal(curSkillLearnCfg, learnedSkill.skill_level_, servantData);
            //等级信息
            skillLevel = learnedSkill.skill_level_.ToString();
            skillMaxLevel = curSkillLearnCfg.level_up_limit_.ToString();

            skillName = ColorCfgHelper.Instance.GetQualityColor(curSkillLearnCfg.quality_) + curSkillLearnCfg.name_;
            //品质背景
            skillQuality.spriteName = "T_UI_Text_3" + curSkillLearnCfg.quality_;

            string descript = "";
            string curContent = "";
            // Normal attacks show only the ratio; combined skills use a fixed text; all other
            // positions go through the composite or anchor description below.
            if (curSkillLearnCfg.skill_pos_ == (int)ESkillPos.NORMAL_ATTACK)   //普通攻击
            {
                descript = Localization.Get("SkillDescriptEx2");
                skillInfo = string.Format(descript, curRatioValue);
            }
            else if (curSkillLearnCfg.skill_pos_ == (int)ESkillPos.MASSIVE_ATTACK)  //合体技
            {
                skillInfo = Localization.Get("SkillDescriptEx1");
            }
            else
            {
                // Non-anchor skills, and anchor skills with confusion or charm effects, get the
                // composite text. It is the base line, then store time, duration and hit count
                // sections only when each is nonzero, then the ratio.
                if (curSkillLearnCfg.skill_pos_ != (int)ESkillPos.ANCHOR_SKILL ||
                        curSkillLearnCfg.addition_effect_type_ == (int)EnumAdditionEffect.ADDITION_MONSTER_EFFECT_CONFUSION || 
                        curSkillLearnCfg.addition_effect_type_ == (int)EnumAdditionEffect.ADDITION_MONSTER_EFFECT_CHARMED)
                {
                    curContent = Localization.Get("SkillDescript1");

                    if (curSkillLearnCfg.display_store_time_ != 0)
                    {
                        descript = Localization.Get("SkillDescript2");
                        curContent += string.Format(descript, curSkillLearnCfg.display_store_time_);
                    }

                    if (curSkillLearnCfg.display_duration_ != 0)
                    {
                        descript = Localization.Get("SkillDescript3");
                        curContent += string.Format(descript, curSkillLearnCfg.display_duration_);
                    }

                    if (curSkillLearnCfg.display_hit_count_ != 0)
                    {
                        descript = Localization.Get("SkillDescript4");
                        curContent += string.Format(descript, curSkillLearnCfg.display_hit_count_);
                    }

                    {
                        // The ratio section is appended unconditionally.
                        descript = Localization.Get("SkillDescript5");
                        curContent += string.Format(descript, curRatioValue);
                    }
                }
                else
                {
                    // The localization key is built from the effect type number. Effect types not
                    // listed in the switch leave curContent empty.
                    descript = Localization.Get("AnchorSkillDescript" + curSkillLearnCfg.addition_effect_type_);
                    // The cases differ only in which values fill the placeholders, and the
                    // argument order must match each localized string's {0} to {3}.
                    switch (curSkillLearnCfg.addition_effect_type_)
                    {
                        case (int)EnumAdditionEffect.ADDITION_EFFECT_IMPACT:
                        case (int)EnumAdditionEffect.ADDITION_EFFECT_PAIN:
                            curContent = string.Format(descript, curSkillLearnCfg.display_duration_, curSkillLearnCfg.display_hit_count_, curRatioValue);
                            break;
                        case (int)EnumAdditionEffect.ADDITION_EFFECT_SNOWY:
                        case (int)EnumAdditionEffect.ADDITION_EFFECT_BLIZZARD:
                            curContent = string.Format(descript, curSkillLearnCfg.display_duration_, curSkillLearnCfg.display_hit_count_, curRatioValue);
                            break;
                        case (int)EnumAdditionEffect.ADDITION_EFFECT_WINDMILL:
                            curContent = string.Format(descript, curRatioValue);
                            break;
                        case (int)EnumAdditionEffect.ADDITION_EFFECT_VENOMOUS:
                        case (int)EnumAdditionEffect.ADDITION_EFFECT_BALEFULNESS:
                        case (int)EnumAdditionEffect.ADDITION_EFFECT_DEADLY:
                        case (int)EnumAdditionEffect.ADDITION_EFFECT_DESOLATE:
                        case (int)EnumAdditionEffect.ADDITION_EFFECT_CORRODE:
                            curContent = string.Format(descript, curRatioValue);
                            break;
                        case (int)EnumAdditionEffect.ADDITION_EFFECT_BLOODYATTACK:
                            curContent = string.Format(descript, curSkillLearnCfg.display_duration_, curSkillLearnCfg.display_hit_count_, curRatioValue, curConnValue);
                            break;
                        case (int)EnumAdditionEffect.ADDITION_EFFECT_ASSIMILATE:
                            curContent = string.Format(descript, curConnValue, curRatioValue);
                            break;
                        case (int)EnumAdditionEffect.ADDITION_EFFECT_REVIVE:
                        case (int)EnumAdditionEffect.ADDITION_EFFECT_BEZERK:
                        case (int)EnumAdditionEffect.ADDITION_EFFECT_ECLIPSE:
                        case (int)EnumAdditionEffect.ADDITION_EFFECT_PURE:
                            curContent = string.Format(descript, curRatioValue, curConnValue);
                            break;
                    }
                }

                skillInfo = curContent;
            }

            // The upgrade panel applies only below level_up_limit_. At the limit, the panel hides
            // and upgrading is blocked.
            if (learnedSkill.skill_level_ < curSkillLearnCfg.level_up_limit_)
            {
                levelUpRoot.SetActive(true);

                //升级的倍率
                var levelUpRatio = CalcFunctionHelper.Instance.CalcSkillHurtRate(curSkillLearnCfg, learnedSkill.skill_level_ + 1, servantData) * 100;
                // Same rate formula evaluated at the next level.
                afterRatio = string.Format("{0:f2}%", levelUpRatio);

                //需求的银币
                int needMoney = Convert.ToInt32(Math.Ceiling(Math.Pow((double)(learnedSkill.skill_level_), 3) * curSkillLearnCfg.need_silver_initial_ / 10.0) * 10.0);

                string sourceType = string.Empty;

                // needMoney is level cubed times need_silver_initial_, divided by 10, rounded up,
                // then times 10. Level 3 with initial 25 gives 27*25/10 = 67.5, rounded up to 68,
                // so 680 silver; level 0 costs 0. More than silver_money_ adds a color prefix and
                // blocks the upgrade.
                if (needMoney > DataProvider.LocalFullPlayerData.silver_money_)
                {
                    sourceType = ColorCfgHelper.Instance.Get("条件不足");
                    isCanLevelUp = false;
                }

                expendMoney = sourceType + needMoney.ToString();

                //升级需求的技能书
                ItemCfgDataHelper item = ItemCfgHelper.Instance.Get(curSkillLearnCfg.need_item_);
                // When need_item_ has no item config, the book requirement is blanked and does not
                // block the upgrade.
                if (item != null)
                {
                    expendItemName = ColorCfgHelper.Instance.GetQualityColor(item.data.quality_) + item.data.name_;
                    // Reset so the silver color prefix does not carry into the book count.
                    sourceType = string.Empty;

                    int needItemCur = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetItemCount(curSkillLearnCfg.need_item_);
                    // Books needed scale with the current level: level 4 with need_item_count_ 2
                    // requires 8. They are shown as owned/needed.
                    int needItemConsume = learnedSkill.skill_level_ * curSkillLearnCfg.need_item_count_;
                    if (needItemConsume > needItemCur)
                    {
                        sourceType = ColorCfgHelper.Instance.Get("条件不足");
                        isCanLevelUp = false;
                    }

                    expendItemCount = sourceType + needItemCur + "/" + needItemConsume;
                }
                else
                {
                    expendItemName = string.Empty;
                    expendItemCount = string.Empty;
                }
            }
            else
            {
                isCanLevelUp = false;
                levelUpRoot.SetActive(false);
            }

            if (isCanLevelUp)
            {
                btnColor = Color.white;
            }
            else
            {
                btnColor = Color.gray;
            }

            isTrigger = isCanLevelUp;

            // Current silver is shown whatever branch was taken above.
            money = DataProvider.LocalFullPlayerData.silver_money_.ToString();

            // All fields set above reach the UI only through this call.
            RefreshDataBinders(UIDataRefreshRate.WindowRefresh);
        }

        /// <summary>
        /// 技能升级到下一板子
        /// </summary>
        private void OnSkillLevelUp(UIEventDispatcher send)
        {
            // Without servant data for the GUID, the event carries true and GUID 0; otherwise it
            // carries false and the servant's guid_.
            var servantData = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetServantData(servantGuid);
            if (servantData == null)
            {
                UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.SKILL_LEVELUP, new object[] { true, skillID, (long)0 });
            }
            else
            {
                UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.SKILL_LEVELUP, new object[] { false, skillID, servantData.guid_ });
            }
        }

        private void PlayEffect()
        {
            // DontRequireReceiver keeps SendMessage from logging an error when nothing handles
            // OnClick.
            effectObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
        }
    }
}
