using System.Collections.Generic;
using CoreSystem.Assistant;

namespace GameObj.Configs
{
    /// <summary>
    /// Turns a config AI event string (see ExprInfoReader) into an AiEventCall chain, looking each
    /// call up by name in the pool given to Init.
    /// </summary>
    public class AiEventParser
    {
        private static AiEventParser instance;
        IAiEventPoolMgr pool;

        public static AiEventParser Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new AiEventParser();
                }
                return instance;
            }
        }

        public void Init(IAiEventPoolMgr pool)
        {
            this.pool = pool;
        }

        /// <summary>
        /// Returns null for a null or empty string; a call the pool does not know is left out.
        /// </summary>
        public AiEventCall Parse(string eventsStr)
        {
            List<FuncExprInfo> funcs = new List<FuncExprInfo>();
            EventParserBase.Collect(ExprInfoReader.Read(eventsStr), funcs);

            AiEventCall head = null;
            AiEventCall tail = null;
            for (int i = 0; i < funcs.Count; i++)
            {
                AiEventCallType func = pool.Get(funcs[i].funcName);
                if (func == null)
                {
                    DebugHelper.LogError("AI event call not found: " + funcs[i].funcName);
                    continue;
                }
                AiEventCall call = new AiEventCall(func, funcs[i].parameters);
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
    }
}
