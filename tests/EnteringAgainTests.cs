using System.Diagnostics;
using System.Threading.Tasks;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Entering the city the first time and again: a new account creates a role, picks its
    /// companion and enters; a second run logs in to the same account and enters with that role.
    /// Both runs reach the city with nothing missing on the way and the loading screen gone.
    /// </summary>
    [Collection("GameServer")]
    public class EnteringAgainTests
    {
        private const string Root = "UserInterface/UIRoot(Clone)/";
        private const string Login = Root + "Window/LoginWindow(Clone)/DebugRoot/";

        [Fact]
        public async Task RoleEntersCityAgainWithoutErrors()
        {
            string login = "wait 300\nclick " + Login + "ServerSelect\nwait 30\nclick " + Root + "Popup/ServerSelectWindow(Clone)/Servers/Server0\n" +
                "type " + Login + "Account again\ntype " + Login + "PassWord secret\nclick " + Login + "Login\nwait 90\n";
            Process server = await Programs.StartServer();
            try
            {
                string first = await Programs.RunGame(login +
                    "type " + Root + "Window/CreateWindow(Clone)/RoleName Again\nclick " + Root + "Window/CreateWindow(Clone)/Create\nwait 90\n" +
                    "click " + Root + "Window/SelectWindow(Clone)/Create\nwait 300\nscreen\nquit\n");
                string again = await Programs.RunGame(login + "wait 300\nscreen\nquit\n");
                foreach (string output in new[] { first, again })
                {
                    Assert.Contains("RoleInfoWindow(Clone) [RoleInfoWindow]", output);
                    Assert.DoesNotContain("SceneLoadWindow(Clone)", output);
                    Assert.DoesNotContain("[Error]", output);
                    Assert.DoesNotContain("[Exception]", output);
                    Assert.DoesNotContain("not found", output);
                }
                Assert.DoesNotContain("CreateWindow(Clone)", again);
            }
            finally
            {
                Programs.Stop(server);
            }
        }
    }
}
