/*
 * A single row in the hero mission list. FillData either binds a mission and shows it, or clears
 * the row and hides it when there is no mission for that slot. Binding loads the mission's head
 * icon through the owning window. It compares the mission's required stars with the local player's
 * star total to show or hide the lock overlay, and sets the selection tag.
 */
using UnityEngine;
using UserInterface.Controls;
using UserInterface.Basis;
using CoreSystem.Assistant;
using UserInterface.Data;

namespace UserInterface.Windows
{
    /// <summary>
    /// 英雄关卡列表项
    /// </summary>
    [AddComponentMenu("SylaNo/UIElement/HeroMissionSelectListItem")]
    public class HeroMissionSelectListItem : UIListViewItem
    {
        [SerializeField]
        private GameObject lockGo = null;
        [SerializeField]
        private UILabel startLabel = null;
        [SerializeField]
        private UITexture iconTexture = null;
        [SerializeField]
        private GameObject selectTag = null;
     
        /// <summary>
        /// The bound mission, or null after the empty-slot overload runs. The owning window reads
        /// it when the row is selected.
        /// </summary>
        [HideInInspector]
        public HeroMissionInfo curData = null;

        public override void Initialize(UIListView listView, GameObject go)
        {
                
        }

        /// <summary>
        /// This overload activates the row before binding missionInfo. The icon load is queued with
        /// RequestLoad and started with BeginLoad on the owning window.
        /// </summary>
        public void FillData(UIWindow win, HeroMissionInfo missionInfo, bool select)
        {
            if (!gameObject.activeSelf)
            {
                gameObject.SetActive(true);
            }

            curData = missionInfo;

            int stars = DataProvider.LocalFullPlayerData.mission_track_.stars_count_;
            ///刷新图片
            win.RequestLoad( "Textures/UI/Head/" + curData.icon_, iconTexture);
            win.BeginLoad();
            // For example, with 12 stars and a mission needing 15, the row locks and its label
            // reads 12 out of 15.
            if (curData.need_stars_ > stars)
            {
                ShowLock(stars, curData.need_stars_);
            }
            else
            {
                HideLock();
            }

            ChangeSelect(select);

        }

        /// <summary>
        /// This overload is used for slots beyond the end of the data. It hides the row and drops
        /// the bound mission.
        /// </summary>
        public void FillData(UIWindow win)
        {

            if (gameObject.activeSelf)
            {
                gameObject.SetActive(false);
            }
            curData = null;
        }

        public void ChangeSelect(bool bol)
        {
            if (selectTag.activeSelf != bol)
            {
                selectTag.SetActive(bol);
            }

        }

        public HeroMissionInfo GetData()
        {
            return curData;
        }

        /// <summary>
        /// When lockGo is missing nothing is shown. When only the label is missing the lock appears
        /// without text.
        /// </summary>
        private void ShowLock(int cur, int need)
        {
            if (lockGo == null)
            {
                return;
            }

            if (!lockGo.activeSelf)
            {
                lockGo.SetActive(true);
            }

            if (startLabel == null)
            {
                return;
            }

            // The needed count is wrapped in NGUI colour tags so that only that number is tinted.
            startLabel.text = cur + "/[ffc823]" + need + "[-]";
        }

        private void HideLock()
        {
            if (lockGo == null)
            {
                return;
            }
            if (lockGo.activeSelf)
            {
                lockGo.SetActive(false);
            }
        }
    }
}
