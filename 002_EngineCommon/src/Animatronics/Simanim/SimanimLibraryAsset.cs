/*
 * Serializable records describe animation transitions, their conditions and named parameters, and
 * a ScriptableObject asset pairs a RuntimeAnimatorController source with a SimanimLibrary; the
 * copy constructors build new transition and parameter records from existing ones.
 */
using UnityEngine;
using System.Collections.Generic;

namespace EngineCommon.Animatronics.Simanim
{
    [System.Serializable]
    public class ConditionData
    {
        public int id = 0;
        public string name;
        public float threshold = 0.1f;
        public ConditionMethod method = ConditionMethod.ExitTime;

        public ConditionData() { }
    }

    [System.Serializable]
    public class TransitionData
    {
        public string name;
        public string nick;
        public int id = 0;

        public float duration = 0f;
        public float offset = 0f;
        public int srcStateId = 0;
        public int dstStateId = 0;

        public List<ConditionData> conditions = null;

        public TransitionData()
        {
            // Starts with an empty list so conditions can be appended without a null check; the
            // copy constructor below instead reuses the source's list.
            conditions = new List<ConditionData>();
        }

        public TransitionData(TransitionData src)
        {
            this.name = src.name;
            this.nick = src.nick;
            this.duration = src.duration;
            this.offset = src.offset;
            this.srcStateId = src.srcStateId;
            this.dstStateId = src.dstStateId;
            // The copy shares the source's list object, so adding or removing conditions on either
            // transition changes both.
            this.conditions = src.conditions;
        }
    }

    [System.Serializable]
    public class ParamData
    {
        public int id;
        public string name;
        public ParamValue value;

        public ParamData() { }
        public ParamData(ParamData src)
        {
            this.id = src.id;
            this.name = src.name;
            // A new ParamValue is constructed from the source's value instead of assigning the
            // same reference.
            this.value = new ParamValue(src.value);
        }
    }

    public class SimanimLibraryAsset : ScriptableObject
    {
        public RuntimeAnimatorController dataSource = null;
        public SimanimLibrary library = new SimanimLibrary();
    }
}
