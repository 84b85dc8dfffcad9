using System;
using System.Diagnostics;
using System.Threading.Tasks;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The log-in path as a player takes it, against the server stand-in: choose the server, log in
    /// a new account, create a role (first with an empty name, which the game refuses), choose the
    /// first companion and enter the city, reading the screen after each step.
    /// </summary>
    [Collection("GameServer")]
    public class LoginPathTests
    {
        /// <summary>
        /// Click and type lines address controls by these hierarchy paths, which must match the
        /// object names in the screen dumps.
        /// </summary>
        private const string Login = "UserInterface/UIRoot(Clone)/Window/LoginWindow(Clone)/DebugRoot/";
        private const string Create = "UserInterface/UIRoot(Clone)/Window/CreateWindow(Clone)/";
        private const string Select = "UserInterface/UIRoot(Clone)/Window/SelectWindow(Clone)/";

        [Fact]
        public async Task NewAccountCreatesRoleAndEntersCity()
        {
            Process server = await Programs.StartServer();
            try
            {
                // Create is clicked once before any name is typed, so the empty-name refusal is
                // captured. The next Ok click closes that message box before the name goes in.
                string output = await Programs.RunGame(
                    "wait 300\nclick " + Login + "ServerSelect\nwait 30\nscreen\n" +
                    "click UserInterface/UIRoot(Clone)/Popup/ServerSelectWindow(Clone)/Servers/Server0\n" +
                    "type " + Login + "Account tester\ntype " + Login + "PassWord secret\nclick " + Login + "Login\nwait 90\nscreen\n" +
                    "click " + Create + "Create\nwait 15\nscreen\n" +
                    "click UserInterface/UIRoot(Clone)/MsgBox/MsgBoxWindow(Clone)/HOkCanel/Ok\n" +
                    "type " + Create + "RoleName Tester\nclick " + Create + "Create\nwait 90\nscreen\n" +
                    "click " + Select + "Servant1\nclick " + Select + "Create\nwait 300\nscreen\nquit\n");
                string[] screens = output.Split("\nAppStarter [");
                // The script has five screen lines, which with the leading piece gives six.
                Assert.Equal(6, screens.Length);

                Assert.Contains("Server0 [ServerSelcetDataProvider, ServerItemData, UIEventDispatcher]\n            Name [UILabel \"\"127.0.0.1:" + Programs.ServerPort, screens[1]);
                Assert.Contains("CreateWindow(Clone) [CreateWindow]", screens[2]);
                Assert.DoesNotContain("LoginWindow(Clone)", screens[2]);
                Assert.Contains("Message [UILabel \"\"Please enter a role name.\"\"", screens[3]);
                Assert.Contains("CreateWindow(Clone) [CreateWindow]", screens[3]);
                Assert.Contains("SelectWindow(Clone) [SelectWindow]", screens[4]);
                // The Ok click after the empty-name refusal must have closed the message box by
                // the time the role is created.
                Assert.DoesNotContain("MsgBoxWindow(Clone)", screens[4]);
                Assert.Contains("RoleInfoWindow(Clone) [RoleInfoWindow]", screens[5]);
                Assert.Contains("Level [UILabel \"\"1\"\"]", screens[5]);
                // A new role's power slider sits at value 1 with the label 100/100.
                Assert.Contains("Power [UISlider \"value=1\"]\n          Label [UILabel \"\"100/100\"\"]", screens[5]);
                Assert.Contains("SafeHUDWindow(Clone) [SafeHUDWindow]", screens[5]);
                Assert.Contains("ToolBarWindow(Clone) [ToolBarWindow]", screens[5]);
                Assert.DoesNotContain("SelectWindow(Clone)", screens[5]);
            }
            finally
            {
                Programs.Stop(server);
            }
        }

        /// <summary>
        /// The refusals on the same path: a player opens an account and takes a role name; in a
        /// second run a wrong password for that account, then another account asking for the
        /// same name, get the game's messages.
        /// </summary>
        [Fact]
        public async Task WrongPasswordAndTakenNameShowTheGameMessages()
        {
            const string Ok = "click UserInterface/UIRoot(Clone)/MsgBox/MsgBoxWindow(Clone)/HOkCanel/Ok\n";
            // Builds the input lines of one login. The wait of 90 after the Login click gives the
            // server's reply time to arrive before the next lines run.
            string login(string account, string password) =>
                "type " + Login + "Account " + account + "\ntype " + Login + "PassWord " + password + "\nclick " + Login + "Login\nwait 90\n";
            string start = "wait 300\nclick " + Login + "ServerSelect\nwait 30\nclick UserInterface/UIRoot(Clone)/Popup/ServerSelectWindow(Clone)/Servers/Server0\n";
            string create = "type " + Create + "RoleName Taken\nclick " + Create + "Create\nwait 90\nscreen\n";
            Process server = await Programs.StartServer();
            try
            {
                // This first run makes the account alice and the role name Taken. The second run
                // uses the same server process, so the name is already held when bob asks for it.
                string first = await Programs.RunGame(start + login("alice", "secret") + create + "quit\n");
                Assert.Contains("SelectWindow(Clone) [SelectWindow]", first);

                // Two screen lines give three pieces. The Ok click closes the wrong-password
                // message before bob logs in.
                string[] screens = (await Programs.RunGame(start + login("alice", "wrong") + "screen\n" + Ok + login("bob", "pw") + create + "quit\n")).Split("\nAppStarter [");
                Assert.Equal(3, screens.Length);
                Assert.Contains("Message [UILabel \"\"Wrong account or password.\"\"", screens[1]);
                Assert.Contains("LoginWindow(Clone) [LoginWindow]", screens[1]);
                // The name check happens at role creation, so bob gets this far and stays on
                // CreateWindow.
                Assert.Contains("Message [UILabel \"\"This name is already taken.\"\"", screens[2]);
                Assert.Contains("CreateWindow(Clone) [CreateWindow]", screens[2]);
            }
            finally
            {
                Programs.Stop(server);
            }
        }
    }
}
