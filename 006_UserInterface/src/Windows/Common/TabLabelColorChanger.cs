/*
 * Keeps a tab bar's labels and backgrounds in step with the selected tab. Start adds a guard to
 * the UITabControl and marks the default tab. Each later switch runs that guard, which colors the
 * label at the selected index yellow and all others white, and shows the selected background while
 * hiding the unselected one for that index.
 */
namespace UserInterface.Windows.Common
{
    using CoreSystem.Assistant;
    using CoreSystem.Basis;
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    using UserInterface.Controls;

    public class TabLabelColorChanger : MonoBehaviour
    {
        [SerializeField]
        private List<UILabel> labelList = new List<UILabel>();
        /// <summary>
        /// Returns true, so this handler never vetoes a tab switch; it only restyles.
        /// </summary>
        private bool onSwitchGuard(UITabItem item, int index)
        {
            DebugHelper.Log("选择：" + index);
            this.SetLabelColorChanger(index);
            this.MaskObj(index);
            return true;
        }

        /// <summary>
        /// Loops over UnSelectBk's count and uses the same index into SelectBk, so SelectBk needs
        /// at least as many entries.
        /// </summary>
        private void MaskObj(int index)
        {
            for (int i = 0; i < this.UnSelectBk.Count; i++)
            {
                if (i == index)
                {
                    this.SelectBk[i].SetActive(true);
                    this.UnSelectBk[i].SetActive(false);
                }
                else
                {
                    this.SelectBk[i].SetActive(false);
                    this.UnSelectBk[i].SetActive(true);
                }
            }
        }

        private void SetLabelColorChanger(int index)
        {
            for (int i = 0; i < this.labelList.Count; i++)
            {
                if (i == index)
                {
                    this.labelList[i].color = Color.yellow;
                }
                else
                {
                    this.labelList[i].color = Color.white;
                }
            }
        }

        /// <summary>
        /// Appends the guard with Delegate.Combine, keeping any handlers already attached. Only the
        /// default tab's label is set here, so the other labels keep their inspector colors until
        /// the first switch.
        /// </summary>
        protected void Start()
        {
            this.m_UITabControl.onSwitchGuard = (Param2ReturnHandler<UITabItem, int, bool>) Delegate.Combine(this.m_UITabControl.onSwitchGuard, new Param2ReturnHandler<UITabItem, int, bool>(this.onSwitchGuard));
            // defaultSelect must be a valid index into labelList and the background lists, or
            // Start throws.
            this.labelList[this.m_UITabControl.defaultSelect].color = Color.yellow;
            this.MaskObj(this.m_UITabControl.defaultSelect);
        }

        [SerializeField]
        private List<GameObject> UnSelectBk = new List<UnityEngine.GameObject>();
        [SerializeField]
        private List<GameObject> SelectBk = new List<UnityEngine.GameObject>();
        [SerializeField]
        private UITabControl m_UITabControl = null;
    }
}
