/*
 * Wraps one TriggerInfo. In Prepare it parses the condition and event strings into an expression
 * and an EventCall, then nulls both strings so that the parsed forms are the only copies left.
 */
using Thrift.Collections;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

namespace GameObj.Configs
{
    public class TriggerInfoHelper
    {
        public TriggerInfo data = null;
        public ExprBase conditions = null;
        public EventCall events = null;

        public TriggerInfoHelper(TriggerInfo cfg)
        {
            this.data = cfg;
        }
        public void Prepare()
        {
            this.conditions = ConditionParser.Instance.Parse(this.data.conditions_str_);
            this.events = EventParser.Instance.Parse(this.data.events_str_);
            this.data.conditions_str_ = null;
            this.data.events_str_ = null;
        }
    }
}
