/*
 * Lays out one chapter's level map. SetMapInfo fills a pool of MissionTemplate slots from the
 * chosen chapter's normal or elite level list and marks each level as cleared, locked or next to
 * play. It also shows the line tweens between cleared levels and loads the map texture through the
 * owning window. Init must run first so the line lists exist, and SetWindow must run before
 * SetMapInfo because the texture request goes through that window. Slot i, missionsdata[i],
 * missionsScore[i] and levelLine[i] all refer to the same level position. When
 * EnvDataMgr.firstPassID names a level on this map, SetMapInfo holds back the next unlock, and
 * PlayEffect animates it later and resets firstPassID to -1.
 */
using System.Collections.Generic;
using CoreSystem.Assistant;
using GameData;
using GameObj;
using GameObj.Configs;
using UnityEngine;
using UserInterface.Basis;
using UserInterface.Controls;
using UserInterface.Data;

namespace UserInterface.Windows
{
    [AddComponentMenu("SylaNo/UIElement/MapTemplate")]
    public class MapTemplate : UIListViewItem
    {
        [SerializeField]
        private UITexture battleMap = null;                 // 地图  
        [SerializeField]
        private TweenColor eliteBackGround = null;          // 精英本背景
        [SerializeField]
        private GameObject normalLevelLineRoot = null;      // 普通本关卡连线集合
        [SerializeField]
        private GameObject eliteLevelLineRoot = null;       // 精英本关卡连线集合

        List<SceneInfoCfgData> missionsdata = new List<SceneInfoCfgData>();     // 地图上关卡数据
        private List<MissionScoreInfo> missionsScore = new List<MissionScoreInfo>();    // 地图上通关数据
        /// <summary>
        /// Points to either normalLevelLine or eliteLevelLine, whichever SetMapInfo chose; entry i
        /// is the line from level i to level i+1, which PlayEffect relies on.
        /// </summary>
        private List<UIPlayTween> levelLine = new List<UIPlayTween>();                  // 当前关卡连线特效
        private List<UIPlayTween> normalLevelLine = new List<UIPlayTween>();            // 普通关卡之间的连线特效
        private List<UIPlayTween> eliteLevelLine = new List<UIPlayTween>();             // 精英关卡之间的连线特效

        private string MapPath = "Textures/UI/Background/";

        private UIWindow win;


        // 得到指定关卡头像节点
        public GameObject GetGuideObj(short sceneID)
        {
            GameObject mission = null;

            // Scans every slot without stopping, so if two slots share the scene ID the later one
            // wins; returns null when none match.
            for (int i = 0; i < missions.Count; i++)
            {
                if (missions[i].SceneID == sceneID)
                {
                    mission = missions[i].GetGuideObj();
                }
            }

            return mission;
        }

        /// <summary>
        /// Filled by OnDuplicateEnd; position i in this list pairs with missionsdata[i] in
        /// SetMapInfo.
        /// </summary>
        private List<MissionTemplate> missions = new List<MissionTemplate>();   // 地图上显示的关卡

        // 初始化
        public void Init()
        {
            // Passing true includes inactive children, so lines hidden in the scene are still
            // collected; SetMapInfo and PlayEffect index into these lists, so Init must run before
            // them.
            UIPlayTween[] normalArr = normalLevelLineRoot.GetComponentsInChildren<UIPlayTween>(true);
            normalLevelLine.AddRange(normalArr);

            UIPlayTween[] eliteArr = eliteLevelLineRoot.GetComponentsInChildren<UIPlayTween>(true);
            eliteLevelLine.AddRange(eliteArr);
        }


        // 设置界面引用
        public void SetWindow(UIWindow win)
        {
            this.win = win;
        }


        // 播放当前关卡下一个关卡的解锁特效
        public void PlayEffect()
        {
            for (int i = 0; i < missions.Count; i++)
            {
                if (i >= missionsdata.Count)
                {
                    break;
                }

                if (DataProvider.EnvDataMgr.firstPassID == missionsdata[i].scene_id_)
                {
                    if (i < levelLine.Count)
                    {
                        // The slot is copied into index so the callback keeps this value;
                        // finishedCallback is declared before it is assigned so the lambda can
                        // remove itself and fire only once.
                        int index = i;
                        levelLine[i].Play(true);

                        EventDelegate finishedCallback = null;
                        finishedCallback = new EventDelegate(() =>
                        {
                            levelLine[index].onFinished.Remove(finishedCallback);
                            missions[index + 1].PlayEffect();
                        });

                        levelLine[i].onFinished.Add(finishedCallback);
                    }

                    break;
                }
            }

            // Reset whether or not a matching slot was found, so the unlock animation plays at
            // most once per first clear.
            DataProvider.EnvDataMgr.firstPassID = -1;
        }


        public void SetMapInfo(int index, int type)
        {
            // index selects the chapter from battleList, and its battle_id_ keys the player's
            // stored mission record.
            BattleCfgData battleData = ChapterCfgHelper.Instance.battleList[index];

            LocalPlayer player = DataProvider.SceneObjProvider.GetRealLocalPlayer();
            FullPlayerInfo eData = player.FullPlayerData;

            MissionRecord missionRecord = eData.mission_track_.mission_data_[battleData.battle_id_];

            // type 1 shows the elite set and replays its background tween from the start; any
            // other value shows the normal set.
            if (type == 1)
            {
                missionsdata = battleData.elite_level_;
                missionsScore = missionRecord.level_elite_;
                levelLine = eliteLevelLine;
                normalLevelLineRoot.SetActive(false);
                eliteLevelLineRoot.SetActive(true);
                eliteBackGround.ResetToBeginning();
                eliteBackGround.PlayForward();
                eliteBackGround.gameObject.SetActive(true);
            }
            else
            {
                missionsdata = battleData.normal_level_;
                missionsScore = missionRecord.level_general_;
                levelLine = normalLevelLine;
                normalLevelLineRoot.SetActive(true);
                eliteLevelLineRoot.SetActive(false);
                eliteBackGround.gameObject.SetActive(false);
            }

            bool isNeedHide = false;

            // Only the first obtained task of type 0 is checked below.
            List<TaskStateInfo> missionTasks = player.GetAllObtainedTaskByType((sbyte)0);

            for (int i = 0; i < missions.Count; i++)
            {
                if (i < missionsdata.Count)
                {
                    SceneCfgDataHelper sceneData = SceneCfgHelper.Instance.Get(missionsdata[i].scene_id_);

                    if (!missions[i].gameObject.activeSelf)
                    {
                        missions[i].gameObject.SetActive(true);
                    }

                    // SceneType must be set before IsMask because the IsMask setter picks the icon
                    // from it.
                    missions[i].SceneType = missionsdata[i].scene_type_;

                    missions[i].Name = sceneData.data.name_;
                    missions[i].SceneID = missionsdata[i].scene_id_;

                    Vector3 pos = missions[i].transform.localPosition;
                    pos.x = missionsdata[i].map_pos_x_;
                    pos.y = missionsdata[i].map_pos_y_;
                    missions[i].transform.localPosition = pos;

                    // Levels with a stored score count as cleared, so they are unmasked and show
                    // their best grade as stars; the rest start masked with no stars.
                    if (i < missionsScore.Count)
                    {
                        missions[i].IsMask = false;
                        missions[i].Score = missionsScore[i].most_value_grade;
                    }
                    else
                    {
                        missions[i].IsMask = true;
                        missions[i].Score = 0;
                    }

                    if (missionTasks.Count > 0)
                    {
                        TaskDataHelper taskDataHelper = TaskCfgHelper.Instance.Get(missionTasks[0].task_id_);

                        // If the task has no config entry, the slot's TaskMask is left as it was.
                        if (taskDataHelper != null)
                        {
                            short missionID = taskDataHelper.data.mission_tag_;

                            if (missionsdata[i].scene_id_ == missionID)
                            {
                                missions[i].TaskMask = true;
                            }
                            else
                            {
                                missions[i].TaskMask = false;
                            }
                        }
                    }
                    else
                    {
                        missions[i].TaskMask = false;
                    }

                    if (i < levelLine.Count)
                    {
                        if (i < missionsScore.Count - 1)
                        {
                            levelLine[i].gameObject.SetActive(true);
                        }
                        else
                        {
                            levelLine[i].gameObject.SetActive(false);
                        }
                    }

                    // Marks that the level just cleared for the first time is on this map, so the
                    // next unlock is left for PlayEffect to animate.
                    if (missionsdata[i].scene_id_ == DataProvider.EnvDataMgr.firstPassID)
                    {
                        isNeedHide = true;
                    }
                }
                else
                {
                    if (missions[i].gameObject.activeSelf)
                    {
                        missions[i].gameObject.SetActive(false);
                    }
                }
            }

            if (DataProvider.EnvDataMgr.firstPassID == -1 || !isNeedHide)
            {
                if (missionsScore.Count < missionsdata.Count)
                {
                    missions[missionsScore.Count].IsMask = false;
                    missions[missionsScore.Count].Score = 0;

                    if (missionsScore.Count != 0)
                    {
                        levelLine[missionsScore.Count - 1].gameObject.SetActive(true);
                    }
                }
            }

            // The texture path is MapPath plus the chapter's map name, with .png appended, and it
            // is loaded through win, which SetWindow must have set.
            string resPath = MapPath + battleData.battle_map_;

            if (resPath != "")
            {
                resPath += ".png";
                win.RequestLoad(resPath, battleMap);
                win.BeginLoad();
            }

            // 刷新
            RefreshDataBinders(UIDataRefreshRate.WindowRefresh);
        }



        /// <summary>
        /// Appends, in order, the MissionTemplate of each GameObject in items and skips nulls and
        /// objects without one; the list is never cleared here, so each call adds more slots.
        /// </summary>
        private void OnDuplicateEnd(Object[] items)
        {
            if (items == null)
            {
                return;
            }

            for (int i = 0; i < items.Length; ++i)
            {
                GameObject view = items[i] as GameObject;

                if (view == null)
                {
                    continue;
                }


                MissionTemplate mission = view.GetComponent<MissionTemplate>();

                if (mission == null)
                {
                    continue;
                }
                missions.Add(mission);
            }
        }
    }
}
