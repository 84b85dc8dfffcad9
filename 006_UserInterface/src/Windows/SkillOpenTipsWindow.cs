/*
 * A tips window shown when a skill unlocks. It displays the skill icon, an operation sprite chosen
 * by operation type, and a localized message, and its button enters a training scene. The refresh
 * data must be exactly three values: skill id, operation type and training scene number. The skill
 * cell comes from InitSkillCell and must be set before FillData runs. The stored scene number is
 * what OnGoButtionClick sends with ENTER_ROOM.
 */
using System;
using UnityEngine;
using CoreSystem;
using UserInterface.Events;
using UserInterface.Basis;
using UserInterface.Controls;
using GameObj.Configs;
using GameObj;
using UserInterface.Data;

namespace UserInterface.Windows
{
    /// <summary>
    /// 技能解锁激活界面
    /// </summary>
    public class SkillOpenTipsWindow : UIWindow
    {
        [SerializeField] private UILabel mTipsLable = null;
        [SerializeField] private UISprite mEffectGo = null;
        [SerializeField] private UISprite mOpSprite = null;
        /// <summary>
        /// Maps each skill operation type to the sprite name shown in mOpSprite.
        /// </summary>
        [SerializeField] private OpTipsElement[] mOpTips = null;
        [HideInInspector]
        [Serializable]
        public class OpTipsElement
        {
            public string mSpriteName = string.Empty;
            public SkillOpTypes mOpType = SkillOpTypes.SKILL_OP_TYPE_HIT;
        }

        private UIGridItem mSkillCell = null;
        private short mTrainSceneNo = 0;

        protected override bool OnPrepared()
        {
            return base.OnPrepared();
        }

        protected override bool OnInitialized()
        {
            return base.OnInitialized();
        }

        protected override void OnRefresh()
        {
            // Any other array length skips filling, so the window keeps its previous skill and
            // scene number.
            if (null != requestDataArray && requestDataArray.Length == 3)
            {
                int skillId = Convert.ToInt32(requestDataArray[0]);
                sbyte opType = Convert.ToSByte(requestDataArray[1]);
                mTrainSceneNo = Convert.ToInt16(requestDataArray[2]);
                FillData(skillId, opType);
            }
            base.OnRefresh();
        }

        protected override void OnPreHide()
        {
            base.OnPreHide();
        }

        private void InitEffect()
        {
            if (null == mEffectGo)
            {
                return;
            }
        }

        private void InitSkillCell(GameObject[] gos)
        {
            if (gos.Length <= 0)            //技能格子
            {
                return;
            }
            // The first duplicated cell is moved to the local origin, with its count and name
            // hidden so only the skill icon shows.
            gos[0].gameObject.transform.localPosition = Vector3.zero;
            mSkillCell = gos[0].GetComponent<UIGridItem>();
            mSkillCell.ShowNum(false);      //不显示数量
            mSkillCell.ShowName(false);     //不显示名称
        }

        private void FillData(int skillId, sbyte opType)
        {
            SkillCfgDataHelper skillData = SkillCfgHelper.Instance.Get(
                skillId);
            //显示技能格子
            mSkillCell.SetWindow(this);
            mSkillCell.ShowSkillInfo(skillId);

            ////技能操作信息
            mOpSprite.spriteName = string.Empty;
            for (int cnt = 0; cnt < mOpTips.Length; cnt++)
            {
                // The first entry whose type matches is used.
                if (opType == (sbyte)mOpTips[cnt].mOpType)
                {
                    mOpSprite.spriteName = mOpTips[cnt].mSpriteName;
                    break;
                }
            }
            // "{1}" is replaced with the skill name and "{2}" with the localized label whose key
            // is "SkillopTypesLabel_" plus the numeric operation type.
            string msg = Localization.Get("NewSkillTipMsgDecText");
            msg = msg.Replace("{1}", skillData.data.name_);
            msg = msg.Replace("{2}", Localization.Get("SkillopTypesLabel_" + opType));
            mTipsLable.text = msg;
        }

        private void OnGoButtionClick(UIEventDispatcher sender)
        {
            // Sends the scene number saved during the last refresh.
            UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.ENTER_ROOM, new object[] { mTrainSceneNo});
        }
    }
}
