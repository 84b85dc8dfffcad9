/*
 * Runs the login screen: it switches between the debug account panel, the SDK login and relogin
 * panels and a CD-key panel, and hands the login, relogin and CD-key actions to handler fields set
 * by the owner. Each refresh applies the stored display quality and sound settings from
 * PlayerPrefs. On login it updates the recent-server ids in PlayerPrefs, copies the debug account
 * fields when there is no SDK proxy, records the chosen server in EnvDataMgr, and calls
 * LoginServerEvent with the stored ip and port. The lookup helpers scan
 * ServerSelectWindow.ServerList linearly and return the first match.
 */
using System.Collections.Generic;

using UnityEngine;

using CoreSystem.Basis;
using CoreSystem.App;

using UserInterface.Basis;
using UserInterface.Controls;
using static UserInterface.Data.DataProvider;
using UserInterface.Windows;
using UserInterface.Windows.Popup;

namespace UserInterface.Windows
{
    [AddComponentMenu("SylaNo/UIWindows/LoginWindow")]
    public class LoginWindow : UIWindow
    {
        public DefaultHandler SendCDKeyEvent;
        public Param2Handler<string, int> LoginServerEvent;
        public Param1Handler<Param1Handler<bool>> SDKLoginEvent;
        public Param1Handler<Param1Handler<bool>> SDKReloginEvent;

        [SerializeField] private GameObject debugRoot = null;
        [SerializeField] private GameObject sdkLoginRoot = null;
        [SerializeField] private GameObject sdkReLoginRoot = null;
        [SerializeField] private GameObject cdKeyRoot = null;
        [SerializeField] private UIInput account = null;
        [SerializeField] private UIInput passWord = null;
        [SerializeField] private UILabel accountName = null;
        [SerializeField] private UIInput cdKey = null;
        [SerializeField, HideInInspector] private string serverName = string.Empty;
        /// <summary>
        /// The chosen server's ip, passed to LoginServerEvent together with curPort.
        /// </summary>
        private string curSelect = string.Empty;
        /// <summary>
        /// The chosen server's id; on login it is written to the recent-server PlayerPrefs keys and
        /// to EnvDataMgr.
        /// </summary>
        private int curSelect_id_ = 0;
        private int curPort = 0;
        public string Account { get; set; }
        public string PassWord { get; set; }
        public string CDKey { get; set; }

        /// <summary>
        /// Stores the server that a later login will use and refreshes the data binders so the
        /// displayed server name updates.
        /// </summary>
        public void SetDefaultServer(string _ip, int _port, string _name, int _id)
        {
            curSelect = _ip;
            curPort = _port;
            serverName = _name;
            curSelect_id_ = _id;
            RefreshDataBinders(UIDataRefreshRate.WindowRefresh);
        }

        protected override bool OnInitialized()
        {
            CDKey = "";
            return base.OnInitialized();
        }

        protected override void OnRefresh()
        {
            // A missing key reads as -1 and falls back to quality level 2.
            var path = PlayerPrefs.GetInt("DisplayQuality", -1);
            if (path != -1)
            {
                QualitySettings.SetQualityLevel(path);
            }
            else
            {
                QualitySettings.SetQualityLevel(2);
            }
            // Stored value 0 mutes and 1 sets full volume; a missing key means full volume, and
            // any other stored value leaves the volume unchanged.
            var sound = PlayerPrefs.GetInt("Sound", -1);
            if (sound != -1)
            {
                if (sound == 0)
                {
                    AudioListener.volume = 0.0f;
                }
                else if (sound == 1)
                {
                    AudioListener.volume = 1.0f;
                }
            }
            else
            {
                AudioListener.volume = 1.0f;
            }
            DFActivityDieWindow.isDie = false;
            base.OnRefresh();
        }

        protected override void OnPostShow()
        {
            RefreshDataBinders(UIDataRefreshRate.WindowRefresh);
        }

        protected override void OnShutdown()
        {
            LoginServerEvent = null;
            SDKReloginEvent = null;
            SendCDKeyEvent = null;
        }

        /// <summary>
        /// 显示登陆部分
        /// </summary>
        public void ShowLoginPart()
        {
            // With no SDK proxy, the debug account and password panel is shown instead of the SDK
            // panel.
            if (AppInstance.sdkProxy == null)
            {
                debugRoot.SetActive(true);
            }
            else
            {
                ShowSDKLoginRoot();
            }
            RefreshDataBinders(UIDataRefreshRate.WindowRefresh);
        }

        public void ShowSDKLoginRoot()
        {
            sdkLoginRoot.SetActive(true);
            sdkReLoginRoot.SetActive(false);
            cdKeyRoot.SetActive(false);
            
            // In SDK mode Account is filled from outside this class, and this label only shows it.
            accountName.text = Account;
            RefreshDataBinders(UIDataRefreshRate.WindowRefresh);
        }

        public void ShowSDKReLoginRoot()
        {
            sdkReLoginRoot.SetActive(true);
            sdkLoginRoot.SetActive(false);
            cdKeyRoot.SetActive(false);
        }

        /// <summary>
        /// Passing false hides only the CD-key panel and leaves the login panels as they are.
        /// </summary>
        public void ShowCDKeyRoot(bool flag)
        {
            cdKeyRoot.SetActive(flag);
            if (flag)
            {
                sdkReLoginRoot.SetActive(!flag);
                sdkLoginRoot.SetActive(!flag);
            }
        }
        
        public void SetLoginInfo(string ip, int port, string name, int id)
        {
            curSelect = ip;
            curPort = port;
            serverName = name;
            curSelect_id_ = id;
            RefreshDataBinders(UIDataRefreshRate.WindowRefresh);
        }

        /// <summary>
        /// Matches by name, not id: it resolves the two stored recent ids to names and compares
        /// each with the given name; an id missing from the server list resolves to the empty
        /// string.
        /// </summary>
        private bool isLastServerHave(string serverName)
        {
            var nfirst = PlayerPrefs.GetInt("UI_WINDOW_SERVER_LOGIN_FIRST", -1);
            if (nfirst != -1)
            {
                var sname = FindNameById(nfirst);
                if (sname == serverName)
                {
                    return true;
                }
            }
            var nsec = PlayerPrefs.GetInt("UI_WINDOW_SERVER_LOGIN_SECOND", -1);
            if (nsec != -1)
            {
                var sname = FindNameById(nsec);
                if (sname == serverName)
                {
                    return true;
                }
            }
            return false;
        }

        public string FindNameById(int id)
        {
            var serverName = string.Empty;
            var list = ServerSelectWindow.ServerList;
            for (var i = 0; i < list.Count; i++)
            {
                if (list[i].server_id_ == id)
                {
                    return list[i].server_name_;
                }
            }
            return serverName;
        }

        private void OnLogin(UIEventDispatcher sender)
        {
            // While a reply is pending, the click is ignored.
            if (EnvDataMgr.WaitRspFlag)
            {
                return;
            }

            if (LoginServerEvent != null)
            {
                var serverName = FindNameById(curSelect_id_);
                // A server not among the two recent ones pushes the old first id into the second
                // slot; e.g. FIRST=5 and SECOND=3 with server 7 chosen gives SECOND=5 and FIRST=7,
                // and LAST=7.
                if (!isLastServerHave(serverName))
                {
                    var nfirst = PlayerPrefs.GetInt("UI_WINDOW_SERVER_LOGIN_FIRST", -1);
                    PlayerPrefs.SetInt("UI_WINDOW_SERVER_LOGIN_SECOND", nfirst);
                    PlayerPrefs.SetInt("UI_WINDOW_SERVER_LOGIN_FIRST", curSelect_id_);
                }
                PlayerPrefs.SetInt("UI_WINDOW_SERVER_LOGIN_FIRST", curSelect_id_);
                PlayerPrefs.SetInt("UI_WINDOW_SERVER_LOGIN_LAST", curSelect_id_);
                PlayerPrefs.Save();
                // Without an SDK proxy the credentials come from the debug input fields; otherwise
                // Account and PassWord keep whatever values were set earlier.
                if (AppInstance.sdkProxy == null)
                {
                    this.Account = account.value;
                    this.PassWord = passWord.value;
                }
                EnvDataMgr.selectServerID = curSelect_id_;
                EnvDataMgr.selectServerName = serverName;
                LoginServerEvent(curSelect, curPort);
            }
        }

        private void OnReturnLogin(UIEventDispatcher sender)
        {
            if (SDKReloginEvent != null)
            {
                SDKReloginEvent(null);
            }
        }

        private void OnSDKReLogin(UIEventDispatcher sender)
        {
			if (SDKLoginEvent != null)
			{
				SDKLoginEvent(null);
			}
        }

        private void SendCDKey(UIEventDispatcher sender)
        {
            // The code is accepted only when its length equals the input's character limit
            // exactly; a wrong length, or a missing handler, shows the error tip instead.
            if (SendCDKeyEvent != null && cdKey.value.Length == cdKey.characterLimit)
            {
                CDKey = cdKey.value;
                SendCDKeyEvent();
            }
            else
            {
                FlyTipsWindow.PushFlyTips("激活码错误");
            }
        }

        /// <summary>
        /// If nothing matches, the lookups return an empty string for names and ips, -1 for ids and
        /// 0 for ports.
        /// </summary>
        public string FindNameByIp(string ip)
        {
            var list = ServerSelectWindow.ServerList;
            string serverName = string.Empty;
            for (var i = 0; i < list.Count; i ++)
            {
                if (list[i].server_ip_ == ip)
                {
                    return list[i].server_name_;
                }
            }
            return serverName;
        }

        public string FindIpById(int id)
        {
            var list = ServerSelectWindow.ServerList;
            string ip = string.Empty;
            for (var i = 0; i < list.Count; i ++)
            {
                if (list[i].server_id_ == id)
                {
                    return list[i].server_ip_;
                }
            }
            return ip;
        }

        public string FindIpByName(string name)
        {
            var list = ServerSelectWindow.ServerList;
            string ip = string.Empty;
            for (var i = 0; i < list.Count; i ++)
            {
                if (list[i].server_name_ == name)
                {
                    return list[i].server_ip_;
                }
            }
            return ip;
        }

        public int FindIdByName(string name)
        {
            var list = ServerSelectWindow.ServerList;
            for (var i = 0; i < list.Count; i++)
            {
                if (list[i].server_name_ == name)
                {
                    return list[i].server_id_;
                }
            }
            return -1;
        }

        public int FindPortByIp(string ip)
        {
            var list = ServerSelectWindow.ServerList;
            for (var i = 0; i < list.Count; i ++)
            {
                if (list[i].server_ip_ == ip)
                {
                    return list[i].server_port_;
                }
            }
            return 0;
        }

        public int FindPortById(int id)
        {
            var list = ServerSelectWindow.ServerList;
            for (var i = 0; i < list.Count; i ++)
            {
                if (list[i].server_id_ == id)
                {
                    return list[i].server_port_;
                }
            }
            return 0;
        }

        private List<string> GetAllServerName()
        {
            var listname = new List<string>();
            var list = ServerSelectWindow.ServerList;
            for (var i = 0; i < list.Count; i++)
            {
                listname.Add(list[i].server_name_);
            }
            return listname;
        }

        private void OnServerSelect(UIEventDispatcher sender)
        {
            UIManager.Show<ServerSelectWindow>();
        }

    }
}
