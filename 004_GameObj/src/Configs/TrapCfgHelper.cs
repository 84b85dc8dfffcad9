/*
 * Pairs a raw TrapCfg with fields for its parsed condition expression, its events and its
 * alternative events. The constructor sets only data, so the three parsed fields start out null.
 */
using Thrift.Collections;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

namespace GameObj.Configs
{
    public class TrapCfgHelper
    {
        public TrapCfg data = null;
        public ExprBase conditions = null;
        public EventCall events = null;
        public EventCall elseEvents = null;

        public TrapCfgHelper(TrapCfg cfg)
        {
            this.data = cfg;
        }
    }
}
