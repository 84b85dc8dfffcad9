/*
 * Three registries of callbacks looked up by name: one for events, one for condition expressions
 * and one for AI events. Each Add takes only the delegate, while Get finds an entry by its string
 * name.
 */
namespace GameObj.Configs
{
    /// <summary>
    /// 公式事件池,根据负责的效果类型执行不同的效果
    /// </summary>
    public interface IEventPoolMgr
    {
        /// <summary>
        /// 添加或者替换添加回调
        /// </summary>
        void Add(EventCallType func);

        /// <summary>
        /// 获取回调
        /// </summary>
        EventCallType Get(string funcName);
    }

    public interface IConditionPool
    {
        void Add(ExprCall func);

        ExprCall Get(string funcName);
    }

    public interface IAiEventPoolMgr
    {
        void Add(AiEventCallType func);

        AiEventCallType Get(string funcName);
    }
}
