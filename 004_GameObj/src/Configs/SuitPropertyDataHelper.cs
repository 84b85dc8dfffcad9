/*
 * Wraps one suit property record. Its events string is parsed into an EventCall chain only when
 * Prepare runs, so events stays null until then.
 */
using GameData;
using GameData.DataDefs;
namespace GameObj.Configs
{
    public class SuitPropertyDataHelper
    {
        public SuitPropertyData data;
        public EventCall events;

        public SuitPropertyDataHelper(SuitPropertyData cfg)
        {
            data = cfg;
        }

        public void Prepare()
        {
            this.events = EventParser.Instance.Parse(data.events_str_);
        }
    }
}
