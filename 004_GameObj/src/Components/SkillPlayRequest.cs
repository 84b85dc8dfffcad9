/*
 * Value-type bundle of what is needed to play one skill: its config and level config, hit values
 * and target position. Reset sets level 1, -1 for hitRate and timeRelatedVal, and leaves damage
 * enabled. Enable is true only when both configs are set.
 */
using UnityEngine;
using GameObj;
using GameObj.Configs;
namespace GameObj.Components
{
    public struct SkillPlayRequest
    {
        public SkillCfgDataHelper cfg;
        public int skillLearnID;
        public int skillLevel;
        public SkillLevelDataHelper levelCfg;
        public double hitRate;
        public int hitVal;
        public double timeRelatedVal;
        public Vector3 targetPos;
        public bool ignoreEndStage;
        public bool hurtEnable;
        /// <summary>
        /// Being a struct, Reset changes only the copy it is called on, so call it on a variable,
        /// not on a copy returned by a property.
        /// </summary>
        public void Reset()
        {
            cfg = null;
            skillLearnID = 0;
            skillLevel = 1;
            levelCfg = null;
            hitRate = -1;
            hitVal = 0;
            timeRelatedVal = -1;
            targetPos = new Vector3();
            ignoreEndStage = false;
            hurtEnable = true;
        }
        public bool Enable()
        {
            return cfg != null && levelCfg != null;
        }

    }
}
