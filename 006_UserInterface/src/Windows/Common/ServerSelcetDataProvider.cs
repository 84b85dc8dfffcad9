/*
 * Binds one server-list item. It writes the server name at the item's index and stores the
 * matching server_id_ from ServerSelectWindow.ServerList, after making the name label's parent
 * visible.
 */
using System.Collections.Generic;
using CoreSystem.Assistant;
using GameObj.Configs;
using UnityEngine;
using UserInterface.Basis;
using UserInterface.Controls;
using UserInterface.Windows.Popup;

namespace UserInterface.Windows.Common
{
    class ServerSelcetDataProvider : UIListViewItem
    {
        public ServerItemData tempItemData = null;

        public override void Initialize(UIListView listView, GameObject go)
        {
            
        }

        public override bool BindData(GameObject go, int index)
        {
            if(go.activeSelf)
            {
                // The same index is used for both the name list and ServerList, so the name and id
                // at each position are paired. The index must be valid for both.
                List<string> nameList = ServerSelectWindow.GetAllServerName();
                tempItemData.serverName.gameObject.transform.parent.gameObject.SetActive(true);
                tempItemData.serverName.text = nameList[index];
                tempItemData.server_id = ServerSelectWindow.ServerList[index].server_id_;
            }
            return true;
        }
    }
}
