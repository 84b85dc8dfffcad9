/*
 * Maps AI event function names to callback delegates through one shared instance that is created
 * on first access. Init has AiEventsPool register each group of callbacks by calling Add, which
 * keys a delegate by the hash code of its method name. Get hashes the requested name the same way,
 * so callers must pass the exact method name.
 */
using CoreSystem.Assistant;
using GameObj.Configs;

namespace GameWorld.AiEvents
{


    class AiEventsFuncMgr : IAiEventPoolMgr
    {
        static AiEventsFuncMgr instance;
        CoreSystem.Basis.Map<int, AiEventCallType> funcsMap = new CoreSystem.Basis.Map<int, AiEventCallType>();

        public AiEventsFuncMgr()
        {
        }

        public static AiEventsFuncMgr Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new AiEventsFuncMgr();
                }
                return instance;
            }
        }

        public AiEventCallType Get(string funcName)
        {
            AiEventCallType call = null;
            if (!this.funcsMap.TryGetValue(funcName.GetHashCode(), out call))
            {
                // A missing name is logged, and Get then returns null for the caller to handle.
                DebugHelper.LogError("AI事件函数未实现: " + funcName);
            }
            return call;
        }

        public void Add(AiEventCallType func)
        {
            // A later delegate whose method has the same name replaces the earlier entry.
            funcsMap[func.Method.Name.GetHashCode()] = func;
        }

        public void Init()
        {
            AiEventsPool.InitAboutBase(this);
            AiEventsPool.InitAboutBuff(this);
            AiEventsPool.InitAboutMove(this);
            AiEventsPool.InitAboutSkill(this);
            AiEventsPool.InitAboutStatus(this);
            AiEventsPool.InitAboutScene(this);
        }
    }
}
