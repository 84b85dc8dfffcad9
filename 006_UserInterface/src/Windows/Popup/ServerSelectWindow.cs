/*
 * Lists game servers from the static ServerList and shows up to two recently used servers, whose
 * ids are read from PlayerPrefs. OnPreShow reloads the two slot components, assigns the stored
 * ids, decides each slot's visibility and name through a sequence of rules, and sizes the list
 * view to the server count. When a slot is clicked, OnSelectServerExit looks up the ip and port
 * for the slot's id, passes them to an open LoginWindow, and hides. The lookup helpers search
 * ServerList linearly and return the first match. ServerItemData is the per-slot component, and
 * ServerCfgDataEx adds two short fields to ServerCfgData.
 */
using UnityEngine;
using System.Collections.Generic;
using CoreSystem.Basis;
using UserInterface.Events;
using UserInterface.Basis;
using UserInterface.Controls;
using GameObj.Configs;

namespace UserInterface.Windows.Popup
{
    [AddComponentMenu("SylaNo/UIWindows/ServerSelectWindow")]
    public class ServerSelectWindow : UIWindow
    {
        #region Inspector Members

        [SerializeField]
        private GameObject ServerContainerLast = null;

        [SerializeField]
        private UserInterface.Controls.UIListView listView = null;

        #endregion


        #region Protected Method

        /// <summary>
        /// Static, so every instance and GetAllServerName read the same list. No shown code fills
        /// it.
        /// </summary>
        public static List<ServerCfgDataEx> ServerList = new List<ServerCfgDataEx>();

        /// <summary>
        /// Recent-server slots from ServerContainerLast. OnPreShow uses indices 0 and 1, so at
        /// least two are required.
        /// </summary>
        private List<ServerItemData> ServerContainerLastGround = new List<ServerItemData>();

        protected override bool OnPrepared()
        {
            return base.OnPrepared();
        }
        protected override bool OnInitialized()
        {
            return base.OnInitialized();
        }
        protected override void OnLoaded()
        {
            base.OnLoaded();
        }
        protected override void OnRefresh()
        {
            base.OnRefresh();
        }
        protected override void OnPreShow()
        {
            // LoadAllGameObject hides each slot, and the loop then reactivates them all, so every
            // slot starts visible before the rules below.
            LoadAllGameObject();
            for (int i = 0; i < ServerContainerLastGround.Count; i++)
            {
                ServerContainerLastGround[i].gameObject.SetActive(true);
            }

            // Both keys default to -1 when absent. The first key fills slot 0 and the second fills
            // slot 1.
            int logonServerID = PlayerPrefs.GetInt("UI_WINDOW_SERVER_LOGIN_FIRST", -1);
            int LastlogonServerID = PlayerPrefs.GetInt("UI_WINDOW_SERVER_LOGIN_SECOND", -1);
            ServerContainerLastGround[0].server_id = (short)logonServerID;
            ServerContainerLastGround[1].server_id = (short)LastlogonServerID;

            // isLastLogon is true when the first stored id is in ServerList, and isLogon when the
            // second is.
            bool isLastLogon = false;
            bool isLogon = false;
            for (int i = 0; i < ServerList.Count; i++)
            {
                if (logonServerID == ServerList[i].server_id_)
                {
                    isLastLogon = true;
                }

                if (LastlogonServerID == ServerList[i].server_id_)
                {
                    isLogon = true;
                }
            }
            if (ServerContainerLastGround.Count != 0)
            {
                if (logonServerID == -1)
                {
                    ServerContainerLastGround[0].gameObject.SetActive(false);
                }
                if (LastlogonServerID == -1)
                {
                    ServerContainerLastGround[1].gameObject.SetActive(false);
                }
                if (logonServerID == LastlogonServerID)
                {
                    ServerContainerLastGround[1].gameObject.SetActive(false);
                }
                if (isLastLogon && !isLogon)
                {
                    ServerContainerLastGround[1].gameObject.SetActive(false);
                }
                if (!isLastLogon && !isLogon)
                {
                    ServerContainerLastGround[0].gameObject.SetActive(false);
                    ServerContainerLastGround[1].gameObject.SetActive(false);
                }

                ServerContainerLastGround[0].serverName.text = FindNameById(logonServerID);
                ServerContainerLastGround[1].serverName.text = FindNameById(LastlogonServerID);
                // If only the second id is still listed, its name and id move into the first
                // slot, and the second slot is cleared.
                if (!isLastLogon && isLogon)
                {
                    ServerContainerLastGround[0].serverName.text = FindNameById(LastlogonServerID);
                    ServerContainerLastGround[0].server_id = (short)LastlogonServerID;
                    ServerContainerLastGround[0].gameObject.SetActive(true);
                    ServerContainerLastGround[1].serverName.text = "";
                }
                // FindNameById returns an empty string for an unlisted id, so an empty label hides
                // its slot.
                if (ServerContainerLastGround[0].serverName.text == "")
                {
                    ServerContainerLastGround[0].gameObject.SetActive(false);
                }
                if (ServerContainerLastGround[1].serverName.text == "")
                {
                    ServerContainerLastGround[1].gameObject.SetActive(false);
                }
                // Two different ids with the same name hide both slots.
                if (ServerContainerLastGround[0].serverName.text == ServerContainerLastGround[1].serverName.text && logonServerID != LastlogonServerID)
                {
                    ServerContainerLastGround[0].gameObject.SetActive(false);
                    ServerContainerLastGround[1].gameObject.SetActive(false);
                }
            }
            // The list view's row count equals ServerList.Count. OnRefresh here only runs the base
            // refresh.
            listView.Count = GetAllServerName().Count;
            OnRefresh();
        }
        protected override void OnPostShow()
        {
            base.OnPostShow();
        }
        protected override void OnPreHide()
        {
        }
        protected override void OnPostHide()
        {
            base.OnPostHide();
        }

        #endregion

        #region Internal Method

        /// <summary>
        /// All the Find helpers below return the first match in ServerList. When nothing matches,
        /// the ip and name helpers return string.Empty, FindIdByName returns -1, and the port
        /// helpers return 0.
        /// </summary>
        private string FindIpByName(string name)
        {
            List<ServerCfgDataEx> list = ServerList;
            string str = string.Empty;
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].server_name_ == name)
                {
                    return list[i].server_ip_;
                }
            }

            return str;
        }

        private string FindIpById(int id)
        {
            List<ServerCfgDataEx> list = ServerList;
            string str = string.Empty;
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].server_id_ == id)
                {
                    return list[i].server_ip_;
                }
            }

            return str;
        }

        private int FindIdByName(string name)
        {
            List<ServerCfgDataEx> list = ServerList;
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].server_name_ == name)
                {
                    return list[i].server_id_;
                }
            }

            return -1;
        }

        private string FindNameById(int id)
        {
            string str = string.Empty;
            List<ServerCfgDataEx> list = ServerList;
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].server_id_ == id)
                {
                    return list[i].server_name_;
                }
            }

            return str;
        }

        private int FindPortByIp(string ip)
        {
            List<ServerCfgDataEx> list = ServerList;
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].server_ip_ == ip)
                {
                    return list[i].server_port_;
                }
            }

            return 0;
        }

        private int FindPortByName(string name)
        {
            List<ServerCfgDataEx> list = ServerList;
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].server_name_ == name)
                {
                    return list[i].server_port_;
                }
            }

            return 0;
        }

        private int FindPortById(int id)
        {
            List<ServerCfgDataEx> list = ServerList;
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].server_id_ == id)
                {
                    return list[i].server_port_;
                }
            }

            return 0;
        }

        /// <summary>
        /// Builds a new list on each call, in ServerList order.
        /// </summary>
        public static List<string> GetAllServerName()
        {
            List<string> result = new List<string>();

            List<ServerCfgDataEx> list = ServerList;
            for (int i = 0; i < list.Count; i++)
            {
                result.Add(list[i].server_name_);
            }

            return result;
        }

        #endregion

        #region Private Method

        /// <summary>
        /// Clearing first stops repeated shows from adding the same slots twice. Inactive children
        /// are included.
        /// </summary>
        private void LoadAllGameObject()
        {
            ServerContainerLastGround.Clear();
            ServerItemData[] tmpServerContainerLast = ServerContainerLast.GetComponentsInChildren<ServerItemData>(true);
            ServerContainerLastGround.AddRange(tmpServerContainerLast);
            for (int i = 0; i < ServerContainerLastGround.Count; i++)
            {
                ServerContainerLastGround[i].gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// send.paramGo must carry a ServerItemData. An unlisted id gives an empty ip and port 0.
        /// The login info is set only if LoginWindow returns an instance, but the window hides
        /// either way.
        /// </summary>
        private void OnSelectServerExit(UIEventDispatcher send)
        {
            string serverName = send.paramGo.GetComponent<ServerItemData>().serverName.text;
            string serverIP = FindIpById(send.paramGo.GetComponent<ServerItemData>().server_id);
            int serverPort = FindPortById(send.paramGo.GetComponent<ServerItemData>().server_id);
            LoginWindow currentWindow = UIManager.Window<LoginWindow>();
            if (currentWindow != null)
            {
                currentWindow.SetLoginInfo(serverIP,serverPort,serverName,send.paramGo.GetComponent<ServerItemData>().server_id);
            }
            Hide();
        }

        private ServerItemData FindDataByGameObject(GameObject val)
        {
            return null;
        }

        #endregion
    }

    /// <summary>
    /// Component on each recent-server slot. server_id is hidden in the inspector and set in
    /// OnPreShow.
    /// </summary>
    [AddComponentMenu("SylaNo/UIWindows/ServerItemData")]
    public class ServerItemData : MonoBehaviour
    {
        public UILabel serverName = null;
        public UILabel serverStatus = null;
        public UISprite serverStatusPicture = null;
        [HideInInspector]
        public int server_id = 0;
    }

    /// <summary>
    /// ServerList entry type. It adds the two short fields below to ServerCfgData.
    /// </summary>
    public class ServerCfgDataEx : ServerCfgData
    {
        public short server_status_ = 0;
        public short server_condition_ = 0;
    }

}
