/*
 * Lays out a servant's learned skills in a row of slots. Init collects every SkillInfoTemplate
 * under skillListRoot and must run before RefreshData. RefreshData blanks every slot, then puts
 * each learned skill in the slot given by its config's skill_pos_, enabled or masked according to
 * the player's skill ops. Clicking a slot opens SkillPopUpWindow for the stored servant and that
 * slot's skill.
 */
using System.Collections.Generic;
using CoreSystem;
using CoreSystem.Basis;
using GameObj.Configs;
using UnityEngine;
using UserInterface.Basis;
using UserInterface.Controls;
using UserInterface.Data;
namespace UserInterface.Windows {
    [AddComponentMenu("SylaNo/UIElement/CreatureSkillTemplate")]
    public class CreatureSkillTemplate : UIDataSource {
        [SerializeField]
        private GameObject skillListRoot = null;
        private List<SkillInfoTemplate> skillTemplate = new List<SkillInfoTemplate>();
        ServantItemData servantItemData = null;

        public event Param2Handler<int, bool> SkillRequestEvent;

        public void SetWindow(UIWindow window) {
        }
        public void Init()
        {
            if (skillListRoot != null)
            {
                // The true argument includes inactive children, and slot indices follow the order
                // returned.
                SkillInfoTemplate[] skillTempl = skillListRoot.GetComponentsInChildren<SkillInfoTemplate>(true);
                skillTemplate.AddRange(skillTempl);
            }
        }
        public void RefreshData(ServantItemData servantItemData) {
            // SetSkillInfo(-1) leaves each slot empty, collider off and masked, so slots without a
            // learned skill stay locked.
            foreach (var slot in skillTemplate)
                slot.SetSkillInfo(-1);
            foreach (var skill in servantItemData.learned_skills_)
            {
                var skillID = skill.Value.skill_id_;
                var cfg = GameObj.Configs.SkillLearnCfgHelper.Instance.Get(skillID);
                if (cfg == null)
                    continue;
                var index = cfg.skill_pos_;
                // Skills without a config, with position -1 or a position past the last slot are
                // skipped; if two skills share a position, the later one overwrites.
                if (index == -1 || index >= skillTemplate.Count)
                    continue;
                var re = DataProvider.SceneObjProvider.GetRealLocalPlayer().SkillOpIsEnable((SkillOpTypes)(int)skill.Value.op_type_);
                // A purple skill stays masked until the servant reaches stars_influence_level_,
                // even when its op is enabled.
                if (skill.Value.op_type_ == (byte)SkillOpTypes.PURPLE && servantItemData.grade_ < GlobalConstCfgHelper.Instance.stars_influence_level_)
                    re = false;
                skillTemplate[index].SetSkillInfo(skillID, skill.Value.skill_level_, re);
            }
            this.servantItemData = servantItemData;
        }
        public void Show(bool flag) {
            if(gameObject.activeSelf != flag) {
                gameObject.SetActive(flag);
            }
        }
        /// <summary>
        /// Returns null for an index at or past the slot count.
        /// </summary>
        public GameObject GetGuideObj(int index)
        {
            GameObject guide = null;
            if (index < skillTemplate.Count)
            {
                guide = skillTemplate[index].gameObject;
            }
            return guide;
        }
        private void OnOpenSkill(UIEventDispatcher send) {
            var sender = send.gameObject.GetComponent<SkillInfoTemplate>();
            if (sender != null) {
                UIManager.Show<SkillPopUpWindow>(new object[]{servantItemData.guid_, sender.SkillID});
            }
        }
        /// <summary>
        /// Maps GREEN, BLUE, ORANGE, GOLD, HERO and PURPLE to 0 through 5 and any other type to -1.
        /// </summary>
        private int ConvertOpTypeToSkillPos(SkillOpTypes type) {
            var re = -1;
            switch (type) {
                case SkillOpTypes.GREEN:
                    re = 0;
                break;
                case SkillOpTypes.BLUE:
                    re = 1;
                break;
                case SkillOpTypes.ORANGE:
                    re = 2;
                break;
                case SkillOpTypes.GOLD:
                    re = 3;
                break;
                case SkillOpTypes.HERO:
                    re = 4;
                break;
                case SkillOpTypes.PURPLE:
                    re = 5;
                break;
            }
            return re;
        }
    }
}
