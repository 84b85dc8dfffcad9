/*
 * Turns one guide step record into runtime form at construction. For each of three phases
 * (execute, trigger and complete), the condition string is parsed into an expression and the event
 * string into an EventCall chain. Every entry of effect_list_ becomes a GuideEffectDataHelper,
 * kept in list order.
 */
using System.Collections.Generic;
using GameData;
using GameData.DataDefs;
namespace GameObj.Configs
{
    public class GuideStepDataHelper
    {
        //Define of Loaded data
        public GuideStepData defData;
        /// <summary>
        /// Copied from the record's index_. The owning helpers keep steps in list order, so this
        /// value does not sort them.
        /// </summary>
        public sbyte stepIndex;
        public ExprBase executeConditions;
        public EventCall executeEvents;
        public ExprBase triggerConditions;
        public EventCall triggerEvents;
        public ExprBase completeConditions;
        public EventCall completeEvents;

        public List<GuideEffectDataHelper> stepEffects = new List<GuideEffectDataHelper>();

        public GuideStepDataHelper(GuideStepData stepData)
        {
            defData = stepData;
            stepIndex = defData.index_;
            executeConditions = (ConditionParser.Instance.Parse(defData.execute_condition_str_));
            executeEvents = EventParser.Instance.Parse(defData.execute_event_str_);
            triggerConditions = (ConditionParser.Instance.Parse(defData.trigger_condition_str_));
            triggerEvents = EventParser.Instance.Parse(defData.trigger_event_str_);
            completeConditions = (ConditionParser.Instance.Parse(defData.complete_condition_str_));
            completeEvents = EventParser.Instance.Parse(defData.complete_event_str_);
            
            defData.effect_list_.ForEach(delegate (GuideEffectData effectData)
            {
                this.stepEffects.Add(new GuideEffectDataHelper(effectData));
            });
        }
    }
}
