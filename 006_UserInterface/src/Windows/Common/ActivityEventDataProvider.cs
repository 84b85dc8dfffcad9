/*
 * List row for the activity window. BindData takes entry index from windowInstance.activityList,
 * shows its name, records its id and hides the clock. It sets the tag popup from the manager
 * matching that id and queues the icon load on the window. Indices past the list show a
 * placeholder text with the clock shown and the tag hidden. Rows whose GameObject is inactive are
 * left untouched.
 */
using UnityEngine;

using CoreSystem;

using GameCommon;

using GameData;
using GameObj;
using UserInterface.Controls;

using System;

namespace UserInterface.Windows.Common
{
    //活动事件数据
    class ActivityEventDataProvider : UIListViewItem
    {
        public UITexture ActivityName = null;
        public UILabel ActivityLabel = null;
        /// <summary>
        /// Stays -1 until a real entry is bound; placeholder rows keep their previous value.
        /// </summary>
        public Int16 activityID = -1;

        public ActivityCfgData current_act = null;

        public GameObject clock = null;

        public ActivityWindow windowInstance = null;
        public GameObject tagPopup = null;
        public override void Initialize(UIListView listView, GameObject go)
        {
        }

		public override bool BindData (GameObject go, int index)
		{
			// BindData returns true even when the inactive row is skipped.
			if(go.activeSelf)
			{
            if (windowInstance.activityList.Count != 0 && index < windowInstance.activityList.Count)
            {
                ActivityLabel.text = windowInstance.activityList[index].activityData.name_;
                activityID = windowInstance.activityList[index].activityData.activity_id_;


                // Each known id asks its own manager's CheckTag; any other id leaves tagPopup in
                // whatever state it had.
                if (activityID == 4)
                {

                    if(EatActivityManager.CheckTag())
                    {
                        tagPopup.SetActive(true);
                    }
                    else
                    {
                        tagPopup.SetActive(false);
                    }
                    
                }
                else if (activityID == 0)
                {


                    if (JBPActivityManager.CheckTag())
                    {
                        tagPopup.SetActive(true);
                    }
                    else
                    {
                        tagPopup.SetActive(false);
                    }
                }
                else if (activityID == 3)
                {

                    if (RemarkActivityManger.CheckTag())
                    {
                        tagPopup.SetActive(true);
                    }
                    else
                    {
                        tagPopup.SetActive(false);
                    }
                }
                else if(activityID == 1)
                {

                    if (DFActivityManager.CheckTag())
                    {
                        tagPopup.SetActive(true);
                    }
                    else
                    {
                        tagPopup.SetActive(false);
                    }
                }
                clock.SetActive(false);
                string iconpath = windowInstance.activityList[index].activityData.icon_path_;
                // The configured path has no extension, so ".png" is appended before the load is
                // requested into the ActivityName texture.
                iconpath = iconpath + ".png";
                windowInstance.RequestLoad(iconpath, ActivityName);
                // BeginLoad runs once per bound row, right after that row's request.
                windowInstance.BeginLoad();

            }
            else
            {
                // Placeholder shown for slots beyond the configured activities.
                ActivityLabel.text = "敬请期待";
                clock.SetActive(true);
				tagPopup.SetActive(false);
            }
			}
            return true;
        }


    }
}
