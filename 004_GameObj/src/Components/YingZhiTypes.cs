/*
 * Byte constants naming the hit-reaction statuses, their animation ids and the launch stages.
 */
using UnityEngine;

namespace GameObj.Components
{
    public class YingZhiTypes
    {
        /// <summary>
        /// Status values index YingZhiComponent's status array, and MAX sizes it.
        /// </summary>
        public const byte HURT = 0;
        public const byte DAODI = 1;
        public const byte FUKONG = 2;
        public const byte JIFEI = 3;

        public const byte MAX = 4;
        /// <summary>
        /// These aliases share values with the statuses above.
        /// </summary>
        public const byte LVL_YING = HURT;
        public const byte LVL_DAO = DAODI;
        public const byte JINZHI_YIDONG = DAODI;
        public const byte JINZHI_DONGZUO = FUKONG;
        public const byte JINZHI_DAZUO = JIFEI;
    }

    public class YingZhiAniIDs
    {
        /// <summary>
        /// Passed as ids to PlayAlongAnimation and StopAlongAnimation.
        /// </summary>
        public const byte NOTHING = 0;
        public const byte FUKONG = 2;
        public const byte JIFEI = 3;
        public const byte DAODI = 10;
    }

    public class FukongStage
    {
        public const byte NONE = 0;
        public const byte UPING = 1;
        public const byte DOWNNING = 2;
        public const byte MAX = 3;
    }
}
