/*
 * Drives a single level node on the map: its name, icon, star row, lock mask, task marker and
 * unlock tween. The icon sprite is chosen from SceneType and the mask state, so SceneType has to
 * be assigned before IsMask. Whenever the icon changes size, the star row is moved to sit 30 units
 * below the icon's bottom.
 */
using System.Collections.Generic;
using UnityEngine;
using UserInterface.Basis;

namespace UserInterface.Windows
{
    [AddComponentMenu("SylaNo/UIElement/MissionTemplate")]
    public class MissionTemplate : UIDataSource
    {
        [SerializeField]
        private UILabel missionName = null;
        [SerializeField]
        private UISprite missionIcon = null;                    // 任务头像
        [SerializeField]
        private GameObject missionScoreRoot = null;             // 星级节点 
        [SerializeField]
        private GameObject missionMask = null;
        [SerializeField]
        private GameObject taskMask = null;                     // 任务遮罩
        [SerializeField]
        private UIPlayTween effect = null;

        /// <summary>
        /// Star sprites collected in Awake; UpdateMissionScore shows the first score of them.
        /// </summary>
        private List<UISprite> missionScore = new List<UISprite>();

        private bool isMask = false;        // 关卡头像是否遮罩，true:遮罩，false:不遮罩

        public string Name
        {
            set
            {
                missionName.text = value;
            }
        }

        public string Icon
        {
            set
            {
                missionIcon.spriteName = value;
                // The sprite is resized to its native size and its collider refitted before the
                // new height is read below.
                missionIcon.MakePixelPerfect();
                missionIcon.ResizeCollider();
                Vector3 pos = missionScoreRoot.transform.localPosition;
                // Example: an icon at y 0 with height 100 puts the star row at y -130.
                pos.y = missionIcon.transform.localPosition.y - (missionIcon.height + 30);
                missionScoreRoot.transform.localPosition = pos;
            }
        }

        public sbyte Score
        {
            set
            {
                UpdateMissionScore(value);
            }
        }

        public short SceneID { get; set; }

        public sbyte SceneType { get; set; }

        public bool IsMask
        {
            get { return isMask; }
            set
            {
                isMask = value;
                missionMask.SetActive(isMask);
                missionIcon.spriteName = GetSceneIcon(SceneType, isMask);
                missionIcon.MakePixelPerfect();

                Vector3 pos = missionScoreRoot.transform.localPosition;
                pos.y = missionIcon.transform.localPosition.y - (missionIcon.height + 30);
                missionScoreRoot.transform.localPosition = pos;
            }
        }

        public bool TaskMask
        {
            set
            {
                taskMask.SetActive(value);
            }
        }

        private void Awake()
        {
            if (missionScoreRoot != null)
            {
                // Without includeInactive, only the star sprites that are active at Awake are
                // collected.
                UISprite[] arr = missionScoreRoot.GetComponentsInChildren<UISprite>();
                missionScore.AddRange(arr);
            }
        }

        private void OnEnable()
        {
            // Refreshes the icon's visibility and collider each time the node is enabled.
            missionIcon.UpdateVisibility(true, true);
            missionIcon.ResizeCollider();
        }

        // 得到节点头像对象
        public GameObject GetGuideObj()
        {
            return missionIcon.gameObject;
        }


        // 播放关卡解锁特效
        public void PlayEffect()
        {
            // The mask hides as soon as the tween starts. When the tween finishes, a one-shot
            // callback removes itself, sets IsMask false to switch to the unlocked icon, and sets
            // Score 0 to hide every star.
            effect.Play(true);
            missionMask.SetActive(false);

            EventDelegate finishedCallback = null;
            finishedCallback = new EventDelegate(() =>
            {
                effect.onFinished.Remove(finishedCallback);

                IsMask = false;
                Score = 0;
            });

            effect.onFinished.Add(finishedCallback);
        }

        // 更新关卡评分
        private void UpdateMissionScore(sbyte score)
        {
            for (int i = 0; i < missionScore.Count; i++)
            {
                // Stars show by index from the first: score 2 with 3 sprites shows sprites 0 and
                // 1, and 0 or a negative score hides them all.
                if (i < score)
                {
                    missionScore[i].gameObject.SetActive(true);
                }
                else
                {
                    missionScore[i].gameObject.SetActive(false);
                }
            }
        }

        // 得到关卡图标
        private string GetSceneIcon(sbyte type, bool mask)
        {
            // Types outside 1 to 3 match no branch and keep this initial value.
            string iconName = "";

            // 1-普通 2-精英  3-boss
            if (type == 1)                            // 是否遮罩
            {
                if (mask)
                {
                    iconName = "UI_Panels_Images_61";
                }
                else
                {
                    iconName = "UI_Panels_Images_71";
                }
            }
            else if (type == 2)
            {
                if (mask)
                {
                    iconName = "UI_Panels_Images_62";
                }
                else
                {
                    iconName = "UI_Panels_Images_72";
                }
            }
            else if (type == 3)
            {
                if (mask)
                {
                    iconName = "UI_Panels_Images_63";
                }
                else
                {
                    iconName = "UI_Panels_Images_73";
                }
            }
            return iconName;
        }
    }
}
