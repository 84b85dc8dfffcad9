using System.Collections.Generic;
using CoreSystem.Assistant;

namespace GameObj.Configs
{
    /// <summary>
    /// Turns a config event string (see ExprInfoReader) into an EventCall chain, looking each call
    /// up by name in the pool given to Init. The calls run one after another whatever joins them.
    /// </summary>
    public class EventParserBase
    {
        protected IEventPoolMgr pool;

        public void Init(IEventPoolMgr pool)
        {
            this.pool = pool;
        }

        /// <summary>
        /// Returns null for a null or empty string. A call whose name the pool does not know is
        /// left out of the chain: a config row may name the other side's calls (an item's use is
        /// the server's, which reads the same ItemCfg row with its own pool).
        /// </summary>
        public EventCall Parse(string eventsStr)
        {
            List<FuncExprInfo> funcs = new List<FuncExprInfo>();
            Collect(ExprInfoReader.Read(eventsStr), funcs);

            EventCall head = null;
            EventCall tail = null;
            for (int i = 0; i < funcs.Count; i++)
            {
                EventCallType func = pool.Get(funcs[i].funcName);
                if (func == null)
                {
                    continue;
                }
                EventCall call = new EventCall(func, funcs[i].parameters ?? new object[0]);
                if (head == null)
                {
                    head = call;
                }
                else
                {
                    tail.Next = call;
                }
                tail = call;
            }
            return head;
        }

        /// <summary>
        /// One call by name with its parameters, or null (logged) when the pool lacks the name.
        /// </summary>
        public EventCall GetFunc(string funcName, object[] parameters)
        {
            EventCallType func = pool.Get(funcName);
            if (func == null)
            {
                DebugHelper.LogError("Event call not found: " + funcName);
                return null;
            }
            return new EventCall(func, parameters ?? new object[0]);
        }

        /// <summary>
        /// The calls of a chain in order, groups in brackets included.
        /// </summary>
        internal static void Collect(ExprInfo info, List<FuncExprInfo> funcs)
        {
            for (; info != null; info = info.next)
            {
                if (info is FuncExprInfo)
                {
                    funcs.Add((FuncExprInfo)info);
                }
                else if (info is SubExprInfo)
                {
                    Collect(((SubExprInfo)info).subExprInfo, funcs);
                }
                else
                {
                    throw new System.FormatException("An event string holds calls only, not " + ((ConstExprInfo)info).val);
                }
            }
        }
    }
}
