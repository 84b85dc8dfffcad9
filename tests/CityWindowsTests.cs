using System.Diagnostics;
using System.Threading.Tasks;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The city's tool bar as a player uses it, against the server stand-in: a new role enters the
    /// city, clicks the tool bar's PVP button (not open yet: a fly tip says so), then folds and
    /// unfolds the tool bar with its switch.
    /// </summary>
    [Collection("GameServer")]
    public class CityWindowsTests
    {
        private const string Root = "UserInterface/UIRoot(Clone)/";
        private const string ToolBar = Root + "HUD/ToolBarWindow(Clone)/";

        [Fact]
        public async Task ToolBarShowsFlyTipAndFolds()
        {
            Process server = await Programs.StartServer();
            try
            {
                string login = Root + "Window/LoginWindow(Clone)/DebugRoot/";
                string[] screens = (await Programs.RunGame(
                    "wait 300\nclick " + login + "ServerSelect\nwait 30\nclick " + Root + "Popup/ServerSelectWindow(Clone)/Servers/Server0\n" +
                    "type " + login + "Account walker\ntype " + login + "PassWord pw\nclick " + login + "Login\nwait 90\n" +
                    "type " + Root + "Window/CreateWindow(Clone)/RoleName Walker\nclick " + Root + "Window/CreateWindow(Clone)/Create\nwait 90\n" +
                    "click " + Root + "Window/SelectWindow(Clone)/Servant1\nclick " + Root + "Window/SelectWindow(Clone)/Create\nwait 300\n" +
                    "click " + ToolBar + "Vertical/Pvp\nwait 10\nscreen\n" +
                    "click " + ToolBar + "Switch\nwait 10\nscreen\n" +
                    "click " + ToolBar + "Switch\nwait 10\nscreen\nquit\n")).Split("\nAppStarter [");
                Assert.Equal(4, screens.Length);

                Assert.Contains("Tip(Clone) [FlyTipsObject, UIPlayTween, TweenPosition]\n            Label [UILabel \"\"暂未开放，敬请期待\"\"]", screens[1]);
                Assert.Contains("Horizontal [UIGrid]", screens[1]);
                Assert.DoesNotContain("Horizontal [UIGrid]", screens[2]);
                Assert.DoesNotContain("Vertical [UIGrid]", screens[2]);
                Assert.Contains("Vertical [UIGrid]\n          FightConfig [UIEventDispatcher]", screens[3]);
            }
            finally
            {
                Programs.Stop(server);
            }
        }
    }
}
