/*
 * Keeps one shared registry of condition functions, keyed by the hash of each delegate's method
 * name. Init has ConditionsPool register every group through Add, and until then Get finds
 * nothing.
 */
namespace GameWorld.Conditions
{
    using CoreSystem.Basis;
    using GameObj.Configs;
    using System.Reflection;

    internal class ConditionsFuncMgr : IConditionPool
    {
        private static ConditionsFuncMgr instance;
        private Map<int, ExprCall> funcsMap = new Map<int, ExprCall>();

        public static ConditionsFuncMgr Instance
        {
            get
            {
                // The instance is created on first access and then reused.
                if (instance == null)
                {
                    instance = new ConditionsFuncMgr();
                }
                return instance;
            }
        }

        public ExprCall Get(string funcName)
        {
            ExprCall call = null;
            // Yields null when no function with that name was added.
            this.funcsMap.TryGetValue(funcName.GetHashCode(), out call);
            return call;
        }

        public void Add(ExprCall func)
        {
            // Keyed by the hash of the method name, so a later function with the same method name
            // replaces the earlier one.
            this.funcsMap[((MemberInfo) func.Method).Name.GetHashCode()] = func;
        }

        public void Init()
        {
            ConditionsPool.InitAboutAi(this);
            ConditionsPool.InitAboutBuff(this);
            ConditionsPool.InitAboutCreature(this);
            ConditionsPool.InitAboutData(this);
            ConditionsPool.InitAboutScene(this);
            ConditionsPool.InitAboutTalk(this);
            ConditionsPool.InitAboutTask(this);
            ConditionsPool.InitAboutTest(this);
            ConditionsPool.InitAboutGuide(this);
            ConditionsPool.InitAboutHegemony(this);
        }
    }
}
