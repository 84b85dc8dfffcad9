/*
 * Records value and event changes together with the callback that made each one; the value
 * overloads take int or double.
 */
using GameObj.Configs;

namespace GameObj.Interfaces
{
    /// <summary>
    /// 事件撤销处理器
    /// </summary>
    public interface IEventUndoHandler
    {
        void StoreValChange(EventCallType valEventFunc, int val);

        void StoreValChange(EventCallType valEventFunc, double val);

        void StoreEventChange(EventCallType func, params object[] parameters);
    }
}
