using System;
using System.Diagnostics;
using System.Threading.Tasks;
using Xunit;

namespace Tests
{
    /// <summary>
    /// A new role's first guide, from the start against the server stand-in: it points at the
    /// role's head, the click there records the guide on the server, and the next steps open a
    /// game function and a skill operation through their windows.
    /// </summary>
    [Collection("GameServer")]
    public class GuideTests
    {
        private const string Login = "UserInterface/UIRoot(Clone)/Window/LoginWindow(Clone)/DebugRoot/";
        private const string Select = "UserInterface/UIRoot(Clone)/Window/SelectWindow(Clone)/";
        private const string Trigger = "click UserInterface/UIRoot(Clone)/Topmost/OpGuideWindow(Clone)/Trigger\nwait 30\nscreen\n";

        [Fact]
        public async Task FirstGuideRunsStepByStepAndIsRecorded()
        {
            Process server = await Programs.StartServer();
            try
            {
                string output = await Programs.RunGame(
                    "wait 300\nclick " + Login + "ServerSelect\nwait 30\nclick UserInterface/UIRoot(Clone)/Popup/ServerSelectWindow(Clone)/Servers/Server0\n" +
                    "type " + Login + "Account guided\ntype " + Login + "PassWord secret\nclick " + Login + "Login\nwait 90\n" +
                    "type UserInterface/UIRoot(Clone)/Window/CreateWindow(Clone)/RoleName Guided\nclick UserInterface/UIRoot(Clone)/Window/CreateWindow(Clone)/Create\nwait 90\n" +
                    "click " + Select + "Servant1\nclick " + Select + "Create\nwait 300\nscreen\n" + Trigger + Trigger + Trigger + "quit\n");
                string[] screens = output.Split("\nAppStarter [");
                Assert.Equal(5, screens.Length);
                Assert.Contains("Head [UITexture \"texture=\", BoxCollider, StaticGuideElement, UIEventListener]", screens[1]);
                Assert.Contains("OpGuideWindow(Clone) [OpGuideWindow]\n        Trigger", screens[1]);
                Assert.Contains("Title [UILabel \"\"锻造开启\"\"", screens[2]);
                Assert.Contains("Close [BoxCollider, UIEventDispatcher, StaticGuideElement, UIEventListener]", screens[3]);
                Assert.DoesNotContain("FuncEnablePopUpWindow(Clone)", screens[3]);
                Assert.DoesNotContain("OpGuideWindow(Clone)", screens[4]);
                Assert.DoesNotContain("SkillOpenTipsWindow(Clone)", screens[4]);

                string line;
                do
                    line = await server.StandardOutput.ReadLineAsync().WaitAsync(TimeSpan.FromSeconds(10));
                while (line != null && !line.StartsWith("CompleteGuide 1 recorded"));
                Assert.NotNull(line);
            }
            finally
            {
                Programs.Stop(server);
            }
        }
    }
}
