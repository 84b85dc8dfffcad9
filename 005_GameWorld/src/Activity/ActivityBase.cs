/*
 * Base class for one activity's scene logic. It holds the scene, the two NPC generators, the
 * status and the skill-effect handler, all passed in by the constructor, and it declares virtual
 * hooks with empty defaults. Each subclass overrides only the hooks it needs.
 */
using GameObj;
using GameObj.Configs;
using GameWorld.Scene;
using GameObj.Interfaces;

namespace GameWorld.Activity
{
    class ActivityBase
    {
        /// <summary>
        /// Left null here. Subclasses set it in their constructors from ActivityCfgHelper.
        /// </summary>
        protected ActivityCfgDataHelp cfgData = null;

        protected ActivityScene Scene = null;
        protected ActivityNpcGenerator activityNpcGenerator = null;
        protected NpcGenerator npcGenerator = null;
        protected ActivityStatus status = null;

        protected PrepareSkillEffectsHandler effectsHandler = null;

        public ActivityBase(ActivityScene scene, ActivityNpcGenerator activitynpcgenerator, NpcGenerator npcgenerator, ActivityStatus activityStatus, PrepareSkillEffectsHandler Handler)
        {
            this.Scene = scene;
            this.activityNpcGenerator = activitynpcgenerator;
            this.npcGenerator = npcgenerator;
            this.status = activityStatus;
            this.effectsHandler = Handler;
        }
        /// <summary>
        /// This flag is static, so it is shared by every activity instance and subclass.
        /// ActivityDefend uses it to show its main window only once.
        /// </summary>
        public static bool isShow = false;

        public virtual void OnSceneNpcCreate()
        { }

        public virtual void OnAcitivitySceneLoaded()
        { }
        public virtual void OnLocalPlayerServantInit()
        { }

        public virtual void OnMissionReward()
        { }

        public virtual void ChangeScene(short sceneNo)
        { }

        public virtual void OnInitialize()
        { }

        public virtual void OnUnIntialize()
        { }

        public virtual void PrepareCreature(Creature creature)
        { }
        public virtual void OnAddNpc(Creature creature)
        { }

        public virtual void OnInitActivity()
        { }


        public virtual void StartActivityOver(long time)
        { }

    }
}
