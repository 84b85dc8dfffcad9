/*
 * Delegate shapes for configuration-driven expressions and events, plus the kind of connector
 * between expressions. A ConnectHandler combines an already computed value with the next
 * expression under the same environment. Event calls return nothing, while expression calls return
 * a double built from double arguments.
 */
using GameCommon;
using GameData.DataDefs;
using GameObj.Assistant;
using GameObj.Interfaces;

namespace GameObj.Configs
{
    /// <summary>
    /// 技能效果处理器
    /// </summary>
    public delegate double ConnectHandler(double a, ExprBase nextExpr, EventParams envParams);

    public delegate void EventCallType(EventParams envParams, params object[] parametors);

    public delegate double ExprCall(EventParams envParams, params double[] parametors);

    /// <summary>
    /// 效果频繁搜索处理器
    /// </summary>
    public delegate void EffectPlayHandler(EffectCfgDataHelper cfg, uint effectID);

    /// <summary>
    /// 表达式连接类型
    /// </summary>
    public enum ExprInfoConnectType
    {
        NONE = 0,
        AND = 1,
        OR = 2,
    }
}
