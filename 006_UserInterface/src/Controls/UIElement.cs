/*
 * Declares a list-view cell binding callback that returns a bool, and an enum of data source
 * kinds.
 */
using UnityEngine;
using UserInterface.Common;
using UserInterface.Data;

namespace UserInterface.Controls
{
    public delegate bool UIDataBindHandler(UIListView sender, GameObject go, int index);
}

namespace UserInterface.Data
{
    /// <summary>
    /// UI层数据收集对应的类型
    /// </summary>
    public enum UpdateSourceType
    {
        EQUIPSTRENGTHEN = 0,
        EQUIPUPSTAR,
        EQUIPMIX,
        SERVANTPROMOTE,
        SERVANTTRAIN,
        SERVANTSKILLUP,
        MAX,
        /// <summary>
        /// MAX is 6, the count of the values before it, and Promote is an alias that shares the
        /// value 3 with SERVANTPROMOTE.
        /// </summary>
        Promote = SERVANTPROMOTE,

    }
}
