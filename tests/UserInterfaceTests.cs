/*
 * Drives the login window along the program's startup path inside one StartedApp. The UI root
 * prefab loads through a callback while frames are pumped, UIManager is set up on it, and
 * LoginWindow is shown with a refresh handler that captures its login event. Stored server keys
 * are snapshotted first and restored in the finally block.
 */
using CoreSystem.App;
using CoreSystem.Asset;
using CoreSystem.Basis;
using UnityEngine;
using UserInterface.Basis;
using UserInterface.Windows;
using Xunit;

namespace Tests
{
    /// <summary>
    /// A window as the program opens it: the asset manager that AppStarter brings up with the
    /// Resource loader, the UI root prefab handed to UIManager.Setup as World does, then
    /// UIManager.Show of LoginWindow from Assets/Resources/UserInterface/LoginWindow.prefab with
    /// its events bound on refresh as LoginScene binds them, and a click on its login button.
    /// </summary>
    [Collection("PlayerLoop")]
    public class UserInterfaceTests
    {
        [Fact]
        public void ShowLoginWindowFromPrefabAndClickLogin()
        {
            using StartedApp app = new StartedApp();
            string[] prefKeys = { "UI_WINDOW_SERVER_LOGIN_FIRST", "UI_WINDOW_SERVER_LOGIN_SECOND", "UI_WINDOW_SERVER_LOGIN_LAST" };
            // Each key maps to its stored int, or null when absent, so the restore can tell
            // putting a value back from deleting the key.
            int?[] prefValues = System.Array.ConvertAll(prefKeys, k => PlayerPrefs.HasKey(k) ? PlayerPrefs.GetInt(k) : (int?)null);
            GameObject category = new GameObject("UserInterface");
            string host = null;
            int port = 0;
            // Runs on every window refresh; only a LoginWindow gets its LoginServerEvent replaced
            // with a closure recording the ip and port it reports.
            Param1Handler<UIWindow> bind = (window) =>
            {
                if (window is LoginWindow)
                {
                    ((LoginWindow)window).LoginServerEvent = (ip, p) => { host = ip; port = p; };
                }
            };
            try
            {
                GameObject uiRoot = null;
                AssetManager.LoadObjectWrapper("Assets/Resources/Templates/UIRoot.prefab", 1, null, (args) => uiRoot = args.result as GameObject);
                // The load answers through its callback on a later frame; ten frames bound the
                // wait, and if the prefab never arrives the SetParent call below throws on the
                // null uiRoot.
                for (int frame = 0; frame < 10 && uiRoot == null; ++frame)
                {
                    PlayerLoop.RunFrame();
                }
                uiRoot.transform.SetParent(category.transform, false);
                Assert.True(UIManager.Setup(category.transform, uiRoot.transform, typeof(WaittingWindow)));

                UIManager.WindowRefreshEvent += bind;
                bool postShown = false;
                // The callback hooks PostShowEvent, so postShown turns true once showing has
                // finished, which ends the frame loop below.
                UIManager.Show<LoginWindow>((win, data) => win.PostShowEvent += () => postShown = true);
                for (int frame = 0; frame < 10 && !postShown; ++frame)
                {
                    PlayerLoop.RunFrame();
                }

                LoginWindow login = UIManager.Window<LoginWindow>();
                Assert.True(postShown);
                Assert.True(login.IsShow(true));
                Assert.Same(uiRoot.transform.Find("Window"), login.transform.parent);
                Assert.Equal(string.Empty, login.CDKey); // set by OnInitialized alone

                // The click should report exactly this address and port through the captured
                // event.
                login.SetDefaultServer("127.0.0.1", 9000, "S1", 1);
                login.ShowLoginPart();
                Assert.Equal("S1", login.transform.Find("DebugRoot/ServerName").GetComponent<UILabel>().text);
                PlayerLoop.typeText(login.transform.Find("DebugRoot/Account").gameObject, "player");
                PlayerLoop.typeText(login.transform.Find("DebugRoot/PassWord").gameObject, "secret");
                login.transform.Find("DebugRoot/Login").gameObject.SendMessage("OnClick");

                Assert.Equal("127.0.0.1", host);
                Assert.Equal(9000, port);
                Assert.Equal("player", login.Account);
                Assert.Equal("secret", login.PassWord);
            }
            finally
            {
                // Runs even after a failed assertion, so later tests in the PlayerLoop collection
                // start without this handler or window.
                UIManager.WindowRefreshEvent -= bind;
                UIManager.ShutdownGroup(UIWindowGroup.Window);
                Object.Destroy(category);
                // OnLogin remembers the server in PlayerPrefs, kept in a file: the player's own values go back.
                for (int i = 0; i < prefKeys.Length; ++i)
                {
                    if (prefValues[i].HasValue) { PlayerPrefs.SetInt(prefKeys[i], prefValues[i].Value); } else { PlayerPrefs.DeleteKey(prefKeys[i]); }
                }
                PlayerPrefs.Save();
                // One more frame lets the pending Destroy take effect.
                PlayerLoop.RunFrame();
            }
        }
    }
}
