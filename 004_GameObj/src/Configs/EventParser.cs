/*
 * Gives lazy shared access to one EventParser; the parsing itself, such as the Parse calls the
 * config helpers make, comes from EventParserBase.
 */
using CoreSystem.Assistant;
using GameObj;

namespace GameObj.Configs
{
    public class EventParser : EventParserBase
    {
        private static EventParser instance;

        public EventParser() { }

        public static EventParser Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new EventParser();
                }
                return instance;
            }
        }
    }
}
