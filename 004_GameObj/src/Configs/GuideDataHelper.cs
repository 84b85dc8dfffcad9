/*
 * Turns one loaded guide record into runtime form. Its ID and trigger type are copied, its
 * condition string is parsed once into an expression, and every step in step_list_ becomes a
 * GuideStepDataHelper in the same order.
 */
using System.Collections.Generic;
using GameData;
using GameData.DataDefs;
namespace GameObj.Configs
{
    public class GuideDataHelper
    {
        //Define of Loaded data
        public GuideData defData;

        //Runtime Params 
        public int guideID;
        public ExprBase guideCondition;
        public sbyte guideTriggerType;
        public List<GuideStepDataHelper> guideSteps = new List<GuideStepDataHelper>();

        public GuideDataHelper(GuideData guideData)
        {
            defData = guideData;
            guideID = defData.id_;
            guideCondition = ConditionParser.Instance.Parse(defData.condition_str_);
            guideTriggerType = defData.trigger_type_;

            defData.step_list_.ForEach(delegate (GuideStepData stepData)
            {
                this.guideSteps.Add(new GuideStepDataHelper(stepData));
            });
        }
    }
}
