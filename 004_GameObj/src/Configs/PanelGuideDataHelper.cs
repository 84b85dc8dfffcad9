/*
 * Turns one panel guide record into runtime form. Its ID is the hash code of its name string, and
 * every step in step_list_ becomes a GuideStepDataHelper, parsed at construction and kept in
 * order.
 */
using System.Collections.Generic;
using GameData;
using GameData.DataDefs;
namespace GameObj.Configs
{
    public class PanelGuideDataHelper
    {
        //Define of Loaded data
        public PanelGuideData defData;

        //Runtime Params 
        public int guideID;
        public List<GuideStepDataHelper> guideSteps = new List<GuideStepDataHelper>();

        public PanelGuideDataHelper(PanelGuideData data)
        {
            defData = data;
            guideID = defData.name_.GetHashCode();
            defData.step_list_.ForEach(delegate (GuideStepData stepData)
            {
                this.guideSteps.Add(new GuideStepDataHelper(stepData));
            });
        }
    }
}
