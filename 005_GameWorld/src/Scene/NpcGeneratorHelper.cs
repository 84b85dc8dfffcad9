using GameObj;
namespace GameWorld.Scene
{
    /// <summary>
    /// Holds static id counters that every generator shares for the process lifetime. They are
    /// never reset.
    /// </summary>
    public class NpcGeneratorHelper
    {
        public static short DefaultOrgID = -1;
        //Follows are used for create transporter
        public static int TransporterDefaultBatchID = -1000;
        /// <summary>
        /// Decremented for each trap created, starting at -1000.
        /// </summary>
        public static short TransporterDefaultOrgID = -1000;
    }
}
