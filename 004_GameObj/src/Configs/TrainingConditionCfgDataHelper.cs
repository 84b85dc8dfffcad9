/*
 * Extends a training condition record with a parsed condition expression, which stays null until
 * Prepare parses condition_str_. The second constructor passes a source record to the base.
 */
using GameData;
using GameData.DataDefs;

namespace GameObj.Configs
{
    public class TrainingConditionCfgDataHelper : TrainingConditionCfgData
    {
        public ExprBase conditions;

        public TrainingConditionCfgDataHelper() {}

        public TrainingConditionCfgDataHelper(TrainingConditionCfgData data) : base(data) {}

        public void Prepare()
        {
            conditions = ConditionParser.Instance.Parse(condition_str_);
        }
    }
}
