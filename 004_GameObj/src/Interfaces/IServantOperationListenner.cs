/*
 * Callbacks for a servant being added with a reason code and for a fate becoming active.
 */
using UnityEngine;
using GameData.DataDefs;

namespace GameObj.Interfaces
{
    /// <summary>
    /// 部将操作侦听器
    /// </summary>
    public interface IServantOperationListenner
    {
        void OnServantAdd(ServantItemData item, short reason);
        void OnFateActive(short fateid);
    }
}
