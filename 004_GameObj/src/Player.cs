/*
 * Base for player characters. It tags the entity data as a player, resolves the job's role config
 * and its resource config lazily, and after assets load applies name, speeds, scale and attack
 * float before registering with the current scene. IsEnemy defers to the scene and treats monsters
 * as enemies when the scene gives no verdict. InitResCfg always runs InitRoleCfg first, so a
 * missing job config stops initialization with an exception.
 */
using UnityEngine;
using System;
using GameData.DataDefs;
using CoreSystem.Basis;
using GameObj.Interfaces;
using GameObj.Assistant;
using GameObj.Configs;
using GameObj.Components;

namespace GameObj
{
    public class Player : Creature
    {
        protected PlayerInfo playerData;
        RoleCfgData roleCfgData;
        protected ActivityComponent activityComponent;
        protected bool isPlaySpawnSkill = false;
        public Servant CurrServant = null;
        public FightPointCalcData TotalAssistAttrs = new FightPointCalcData();
        public Player(PlayerInfo data)
            :base(data)
        {
            // Marks the info as a PLAYER entity before storing it.
            data.type_flag_ = BaseTypePolicy.GenType(EntityKindTypes.FORX, BaseObjectKindTypes.PLAYER,FormKindTypes.FORX);
            playerData = data;
        }

        public PlayerInfo PlayerData
        {
            get { return playerData; }
        }
        public RoleCfgData RoleData
        {
            get
            {
                // The first read runs InitRoleCfg, which throws when the job has no config. A read
                // therefore either returns a config or throws; it never returns null.
                if (roleCfgData == null)
                {
                    InitRoleCfg();
                }
                return roleCfgData;
            }
            set
            {
                roleCfgData = value;
            }
        }

        public override bool IsEnemy(Creature target)
        {
            EnemyResult res = CurrScene.IsEnemy(this, target);
            // Any result other than IS_ENEMY or NOT_ENEMY falls through to the monster check.
            switch (res)
            {
                case EnemyResult.IS_ENEMY:
                    return true;
                case EnemyResult.NOT_ENEMY:
                    return false;
            }
            //怪总是敌人
            return target is Monster;
        }

        protected void InitRoleCfg()
        {
            if (roleCfgData != null)
            {
                return;
            }
            roleCfgData = JobRoleCfgHelper.Instance.Get(playerData.job_);
            if (roleCfgData == null)
            {
                throw new Exception("职业角色配置不存在:" + playerData.job_);
            }
        }
        protected override void InitResCfg()
        {
            InitRoleCfg();
            // Once loaded, the resource config is kept. skinPath is only filled when nothing set
            // it earlier.
            if (roleResCfgData != null)
            {
                return;
            }
            if (roleCfgData == null)
            {
                return;
            }
            roleResCfgData = RoleResCfgHelper.Instance.Get(roleCfgData.misc_data_.res_id_);
            if (roleResCfgData == null)
            {
                return;
            }
            if (skinPath == null)
            {
                skinPath = roleResCfgData.skin_path_;
            }
        }
        protected override void InitLogicComponents()
        {
            base.InitLogicComponents();
            // The animation group uses the role's resource id.
            animation.GroupId = RoleResData.res_id_;
        }

        public override bool IsReady()
        {
            return isObjectReady && isActive;
        }

        protected override void OnAssetLoaded()
        {
            base.OnAssetLoaded();
            CategoryHelper.Attach(Transform, "Player",true);
            prefab.name = "Player_" + creatureData.id_;
            IdleSpeed = roleCfgData.misc_data_.idle_speed_;
            FightSpeed = roleCfgData.misc_data_.fight_speed_;
            // The data speed starts at the idle speed, not the fight speed.
            DataSpeed = roleCfgData.misc_data_.idle_speed_;
        }

        protected override void OnInitComplete()
        {
            base.OnInitComplete();
            Vector3 scale = new Vector3(roleCfgData.scale_, roleCfgData.scale_, roleCfgData.scale_);
            Transform.localScale = Vector3.Scale(Transform.localScale, scale);
            // Registration happens after scaling. CurrScene is dereferenced here, so it must be
            // set by this point.
            CurrScene.AddPlayer(this);
            atkFloat = JobAttrCfgHelper.Instance.Get(PlayerData.job_).floating_atk_;
        }

        public override void ReEnterScene()
        {
            CurrScene.AddPlayer(this);
        }

        public override void Destroy()
        {
            base.Destroy();
        }
        public override void DoDie(BaseObjectInfo killer, float timeOut, RespawnTypes respawnType, RespawnRecoveryTypes recoveryType)
        {
            // diePolicy is cleared before the base death handling runs.
            diePolicy = null;
            base.DoDie(killer, timeOut, respawnType, recoveryType);
        }
        public override int GetSpawnSkill()
        {
            return roleCfgData.spawn_skill_id_;
        }
    }

}
