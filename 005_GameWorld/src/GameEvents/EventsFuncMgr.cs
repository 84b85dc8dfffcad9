/*
 * Keeps one shared table of event callbacks that can be looked up by name. Init passes the manager
 * to each EventsPool group so that group can register delegates through Add, and Get later finds a
 * delegate by the hash of its method name.
 */
using GameObj;
using GameObj.Configs;

namespace GameWorld.GameEvents
{
    internal class EventsFuncMgr : IEventPoolMgr
    {
        private static EventsFuncMgr instance;
        /// <summary>
        /// Keys are string hash codes of method names, not the names themselves, so Add and Get
        /// must hash the same text.
        /// </summary>
        private CoreSystem.Basis.Map<int, EventCallType> funcsMap =
            new CoreSystem.Basis.Map<int, EventCallType>();
        public static EventsFuncMgr Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new EventsFuncMgr();
                }
                return instance;
            }
        }
        /// <summary>
        /// Looks up with the same hash Add stores under, so funcName has to match the registered
        /// delegate's method name exactly.
        /// </summary>
        public EventCallType Get(string funcName)
        {
            EventCallType func = null;
            funcsMap.TryGetValue(funcName.GetHashCode(), out func);
            return func;
        }

        public void Add(EventCallType func)
        {
            // Assigning through the indexer replaces any delegate already stored under the same
            // method-name hash.
            funcsMap[func.Method.Name.GetHashCode()] = func;
        }

        public void Init()
        {
            EventsPool.InitAboutAttr(this);
            EventsPool.InitAboutBuff(this);
            EventsPool.InitAboutFightCalc(this);
            EventsPool.InitAboutPos(this);
            EventsPool.InitAboutScene(this);
            EventsPool.InitAboutSkill(this);
            EventsPool.InitAboutStatus(this);
            EventsPool.InitAboutTalk(this);
            EventsPool.InitAboutTask(this);
            EventsPool.InitAboutTest(this);
            EventsPool.InitAboutYingZhi(this);
            EventsPool.InitAboutGuide(this);
            EventsPool.InitAboutUIFunc(this);
            EventsPool.InitAboutHegemony(this);
        }
    }
}
