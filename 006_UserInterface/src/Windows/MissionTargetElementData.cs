/*
 * Mission target trackers for a fight. Each subclass sets its target type and _showWin, builds its
 * display text in GetStr, advances in Refresh when given a monster class id, and reports through
 * CanShowEffect once its condition is met. Kill-boss needs each listed id reported once,
 * kill-monster and kill-all count up to a cap, and protect turns true when its protected monster's
 * id arrives. GetMonsterName supplies names coloured by elite type from the NPC config.
 */
using System.Collections.Generic;
using System;
using UserInterface.Data;
using GameObj;
using GameObj.Configs;

namespace UserInterface.Windows
{
    [Serializable]
    public class MissionTargetElementDataBase
    {
        public MissionTargetTypeEnum _type;
        public bool _showWin;

        public MissionTargetElementDataBase()
        {
        }

        /// <summary>
        /// Base defaults: empty text, Refresh does nothing and the effect is never shown.
        /// </summary>
        public virtual string GetStr()
        {
            return string.Empty;
        }

        public virtual void Refresh(short id)
        {
        }

        public virtual bool CanShowEffect()
        {
            return false;
        }

        /// <summary>
        /// Colours the name by elite type; an unknown id is logged and yields an empty name, so the
        /// target text then shows no name.
        /// </summary>
        protected string GetMonsterName(short classId)
        {
            NpcClassData data = GameObj.Configs.NpcCfgHelper.Instance.Get(classId);
            if (null == data)
            {
                CoreSystem.Assistant.DebugHelper.Log("NpcClassData is Null : " + classId);
            }
            else
            {
                return GameObj.Configs.ColorCfgHelper.Instance.GetQualityColor(data.elite_type_) + data.name_ + "[-]";
            }
            return string.Empty;
        }
    }

    public class MissionTargetElementKillBossData : MissionTargetElementDataBase
    {
        public List<short> _IDList;
        public List<short> _KillList;
        /// <summary>
        /// Resolved once in the constructor, in the same order as _IDList.
        /// </summary>
        private List<string> _targetName;


        public MissionTargetElementKillBossData(List<short> lt)
        {
            _type = MissionTargetTypeEnum.KILL_BOSS;
            _showWin = true;
            _IDList = lt;
            _KillList = new List<short>();
            _targetName = new List<string>();
            for (int i = 0, max = _IDList.Count; i < max; ++i)
            {
                _targetName.Add(GetMonsterName(_IDList[i]));
            }
        }

        /// <summary>
        /// Example: names A and B give the boss prefix followed by A, then the joining word, then
        /// B; an empty list gives an empty string.
        /// </summary>
        public override string GetStr()
        {
            string str = string.Empty;
            for (int i = 0, max = _targetName.Count; i < max; ++i)
            {
                if (0 == i)
                {
                    str += "击杀BOSS：" + _targetName[i];
                }
                else
                {
                    str += " 和 " + _targetName[i];
                }
            }
            return str;
        }

        /// <summary>
        /// Ignores ids outside the target list and ids already recorded, so _KillList holds each
        /// boss at most once.
        /// </summary>
        public override void Refresh(short id)
        {
            if (!_IDList.Contains(id))
            {
                return;
            }

            if (_KillList.Contains(id))
            {
                return;
            }

            _KillList.Add(id);
        }

        public override bool CanShowEffect()
        {
            // Complete once as many bosses have been recorded as are listed.
            if (_IDList.Count == _KillList.Count)
            {
                return true;
            }
            return base.CanShowEffect();
        }

    }




    public class MissionTargetElementKillMonsterData : MissionTargetElementDataBase
    {
        public short _classId;
        public int _count;
        /// <summary>
        /// Progress counter that Refresh stops at _count.
        /// </summary>
        private int _curCount;
        private string _monster_name;

        public MissionTargetElementKillMonsterData(short id, int cnt)
        {
            _type = MissionTargetTypeEnum.KILL_MONSTER;
            _showWin = true;
            _classId = id;
            _count = cnt;
            _curCount = 0;
            _monster_name = GetMonsterName(_classId);
        }

        public override string GetStr()
        {
            string str = string.Empty;
            str += "击杀 " + _monster_name + " " + _curCount.ToString() + " / " + _count.ToString();
            return str;
        }

        public override void Refresh(short id)
        {


            if (id != _classId)
                return;
            // Counting stops at the target. Example: with _count 3, a fourth matching kill leaves
            // the text at 3 / 3.
            if (_curCount == _count)
            {
                return;
            }

            _curCount++;
        }

        public override bool CanShowEffect()
        {
            if (_curCount == _count)
            {
                return true;
            }
            return base.CanShowEffect();
        }
    }


    public class MissionTargetElementKillNumData : MissionTargetElementDataBase
    {
        public int _count;
        public int _curCount;
        public MissionTargetElementKillNumData(int cnt)
        {
            _type = MissionTargetTypeEnum.KILL_ALL;
            _showWin = true;
            _count = cnt;
            _curCount = 0;

        }

        public override string GetStr()
        {
            string str = string.Empty;
            str += "击杀敌军 " + _curCount.ToString() + " / " + _count.ToString();
            return str;
        }

        /// <summary>
        /// Any id counts, so every kill reported here advances the total.
        /// </summary>
        public override void Refresh(short id)
        {
            if (_curCount == _count)
            {
                return;
            }

            _curCount++;
        }

        public override bool CanShowEffect()
        {
            // A target count of 0 reports complete from the start.
            if (_curCount == _count)
            {
                return true;
            }
            return base.CanShowEffect();
        }
    }

    public class MissionTargetElementProtectData : MissionTargetElementDataBase
    {
        public short _classId;
        private string _targetName;
        private bool _isLost;

        public MissionTargetElementProtectData(short id)
        {
            _type = MissionTargetTypeEnum.PROTECT_MONSTER;
            // Unlike the kill targets, this one sets _showWin to false.
            _showWin = false;
            _isLost = false;
            _classId = id;
            _targetName = GetMonsterName(_classId);
        }

        public override string GetStr()
        {
            string str = string.Empty;

            str += "保护 " + _targetName;

            return str;
        }

        /// <summary>
        /// Any matching id marks the target as lost, and nothing here resets it.
        /// </summary>
        public override void Refresh(short id)
        {
            if (id != _classId)
                return;
            _isLost = true;
            CoreSystem.Assistant.DebugHelper.Log("保护对象死翘翘咯~~");
        }

        /// <summary>
        /// Unlike the kill targets, this turns true when the protected monster's id has been
        /// reported, not when a count is reached.
        /// </summary>
        public override bool CanShowEffect()
        {
            if (_isLost)
            {
                return true;
            }
            return base.CanShowEffect();
        }
    }
}
