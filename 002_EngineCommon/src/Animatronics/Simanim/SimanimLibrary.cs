/*
 * Serializable data model of a simanim controller. A library holds parameters and layers; each
 * layer has a tree of state machines whose states carry a motion, either a clip or a blend tree,
 * and a list of transitions. The Clone methods build deep copies from the top down, so a copy can
 * be changed without affecting its source. SimanimLibrary.Clone copies each layer,
 * StateMachineData.Clone recurses into sub machines, and BlendTreeData.Clone recurses into child
 * motions.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using CoreSystem.Basis;

namespace EngineCommon.Animatronics.Simanim
{
    /// <summary>
    /// A motion of a state: one clip or a blend tree of motions.
    /// </summary>
    [Serializable]
    public abstract class MotionData
    {
        public int id = 0;
        public string name = string.Empty;
        /// <summary>
        /// The motion's length and whether it loops, as set by whoever fills the library.
        /// </summary>
        public float length = 0f;
        public bool loop = false;

        public abstract MotionData Clone();
    }

    [Serializable]
    public class ClipData : MotionData
    {
        public WrapMode mode = WrapMode.Default;

        public ClipData() { }

        public ClipData(string name, int id)
        {
            this.name = name;
            this.id = id;
        }

        public override MotionData Clone()
        {
            // A memberwise copy is enough here because ClipData holds only value fields and
            // strings.
            return (ClipData)MemberwiseClone();
        }
    }

    /// <summary>
    /// Child motions with their thresholds on the float parameter named by controller.
    /// </summary>
    [Serializable]
    public class BlendTreeData : MotionData
    {
        public int controller = 0;
        /// <summary>
        /// MotionData overrides neither Equals nor GetHashCode, so keys compare by reference and a
        /// lookup needs the same motion instance.
        /// </summary>
        public Map<MotionData, float> motions = new Map<MotionData, float>();

        public override MotionData Clone()
        {
            BlendTreeData copy = (BlendTreeData)MemberwiseClone();
            // A new map is built so the copy shares no children with the source. Each child is
            // cloned in turn, so nested trees are copied to their full depth.
            copy.motions = new Map<MotionData, float>();
            foreach (KeyValuePair<MotionData, float> pair in motions)
                copy.motions.Add(pair.Key.Clone(), pair.Value);
            return copy;
        }
    }

    [Serializable]
    public class StateData
    {
        public int id = 0;
        public string name = string.Empty;
        public MotionData motion = null;
        public List<TransitionData> transitions = new List<TransitionData>();

        public StateData Clone()
        {
            StateData copy = (StateData)MemberwiseClone();
            // A null motion stays null in the copy.
            copy.motion = motion != null ? motion.Clone() : null;
            copy.transitions = new List<TransitionData>();
            foreach (TransitionData transition in transitions)
                copy.transitions.Add(new TransitionData(transition) { id = transition.id });
            return copy;
        }
    }

    [Serializable]
    public class StateMachineData
    {
        public List<StateData> states = new List<StateData>();
        public List<StateMachineData> stateMachines = new List<StateMachineData>();

        public StateMachineData Clone()
        {
            StateMachineData copy = new StateMachineData();
            foreach (StateData state in states)
                copy.states.Add(state != null ? state.Clone() : null);
            foreach (StateMachineData stateMachine in stateMachines)
                copy.stateMachines.Add(stateMachine.Clone());
            return copy;
        }

        public StateData Find(int stateId)
        {
            // The search is depth first, looking at this machine's own states before its sub
            // machines, so the first state with a matching id in that order wins.
            foreach (StateData state in states)
            {
                if (state != null && state.id == stateId)
                    return state;
            }
            foreach (StateMachineData stateMachine in stateMachines)
            {
                StateData state = stateMachine.Find(stateId);
                if (state != null)
                    return state;
            }
            return null;
        }
    }

    [Serializable]
    public class LayerData
    {
        public int index = 0;
        public BlendMode mode = BlendMode.Override;
        /// <summary>
        /// This id is resolved only at lookup time, so GetDefaultState returns null if no state has
        /// it.
        /// </summary>
        public int defaultStateId = 0;
        public StateMachineData stateMachine = new StateMachineData();

        /// <summary>
        /// Searches the sub state machines too; null when no state has the id.
        /// </summary>
        public StateData GetState(int stateId)
        {
            return stateMachine.Find(stateId);
        }

        public StateData GetDefaultState()
        {
            return GetState(defaultStateId);
        }
    }

    /// <summary>
    /// The layers and parameters of a simanim controller.
    /// </summary>
    [Serializable]
    public class SimanimLibrary
    {
        public List<ParamData> parameters = new List<ParamData>();
        public List<LayerData> layers = new List<LayerData>();

        /// <summary>
        /// Replaces this library's content with a deep copy of src, so the copy can be built and
        /// played without touching src.
        /// </summary>
        public void Clone(SimanimLibrary src)
        {
            // New lists are assigned rather than the old ones being cleared, so anything still
            // holding the previous lists keeps their old content.
            parameters = new List<ParamData>();
            foreach (ParamData parameter in src.parameters)
                parameters.Add(new ParamData(parameter));
            layers = new List<LayerData>();
            foreach (LayerData layer in src.layers)
            {
                // The layer is copied field by field, so any field added to LayerData must also be
                // copied here.
                LayerData copy = new LayerData();
                copy.index = layer.index;
                copy.mode = layer.mode;
                copy.defaultStateId = layer.defaultStateId;
                // The source layer must have a non-null stateMachine, because Clone is called on
                // it.
                copy.stateMachine = layer.stateMachine.Clone();
                layers.Add(copy);
            }
        }
    }
}
