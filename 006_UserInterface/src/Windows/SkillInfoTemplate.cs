/*
 * Drives a single skill slot: InitGridItem captures the duplicated grid item as its icon, and
 * SetSkillInfo records the skill id and shows the skill enabled or masked.
 */
using UnityEngine;
using UserInterface.Basis;
using UserInterface.Controls;

namespace UserInterface.Windows {
    [AddComponentMenu("SylaNo/UIElement/SkillInfoTemplate")]
    public class SkillInfoTemplate : UIDataSource {
        [SerializeField]
        protected UILabel skillName = null;
        private int skillID = -1;
        private UIGridItem skillIcon = null;

        public int SkillID {
            get { return skillID; }
        }

        /// <summary>
        /// With flag false the collider is disabled and the icon cleared with -1 and masked, so the
        /// slot cannot be clicked. skillIcon must already be set by InitGridItem, and the name
        /// label is hidden either way.
        /// </summary>
        public void SetSkillInfo(int skillID, short Level = 0, bool flag = false) {
            this.skillID = skillID;
            var boxColider = GetComponent<BoxCollider>();
            if (!flag) {
                boxColider.enabled = false;
                skillIcon.ShowSkillInfo(-1, 0);
            }
            else {
                boxColider.enabled = true;
                skillIcon.ShowSkillInfo(skillID, Level);
            }
            skillIcon.ShowMask(!flag);
            skillName.gameObject.SetActive(false);
        }
        private void InitGridItem(Object[] items) {
            if (items == null) {
                return;
            }
            var window = UIManager.Window<ServantInfoWindow>();
            for (var a = 0; a < items.Length; ++a) {
                var localItem = items[a] as GameObject;
                if (localItem == null) {
                    continue;
                }
                var gridItem = localItem.GetComponent<UIGridItem>();
                if (gridItem == null) {
                    continue;
                }
                gridItem.SetWindow(window);
                gridItem.ShowName(true);
                gridItem.IsTrigger(false);
                // Null entries and objects without a UIGridItem are skipped; skillIcon keeps the
                // last valid item.
                skillIcon = gridItem;
            }
        }
    }
}
