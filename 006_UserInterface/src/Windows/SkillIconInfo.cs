/*
 * Shows one skill's quality-coloured name and loads its icon through the owning window.
 */
using CoreSystem.Assistant;
using GameObj.Configs;
using UnityEngine;
using UserInterface.Basis;

namespace UserInterface.Windows
{
    public class SkillIconInfo : MonoBehaviour
    {
        [SerializeField]
        private UITexture icon = null;
        [SerializeField]
        private UILabel itemName = null;
        string iconPath = "Textures/UI/Icon/";

        public void ShowSkillInfo(UIWindow win, int skillID)
        {
            // A known skill loads Textures/UI/Icon/ plus skill_icon_ plus .png via RequestLoad and
            // then BeginLoad; an unknown id is logged and shown as error text in the label.
            SkillLearnCfgData data = SkillLearnCfgHelper.Instance.Get(skillID);
            string path = iconPath + (data != null ? data.skill_icon_ : string.Empty);
            if (data == null)
            {
                DebugHelper.LogError("配置错误，无此技能ID：" + skillID);
                itemName.text = "配置错误，无此技能ID：" + skillID;
                path = iconPath + "UI_Icon_09";
            }
            else
            {
                itemName.text = ColorCfgHelper.Instance.GetQualityColor(data.quality_) + data.name_;
                path += ".png";
                win.RequestLoad(path, icon);
                win.BeginLoad();
            }
        }
    }
}
