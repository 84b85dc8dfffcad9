using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace Tests
{
    /// <summary>
    /// A PvP match from the start against the server stand-in, with two games at once: the first
    /// role asks for a gold match and waits; the second opens the arena notice's PvP window, asks for
    /// a gold match, is matched against the first role (which is told too: its battle window shows),
    /// confirms, beats its servant in the arena and comes back with the stake, its four fifths and
    /// the points of the win.
    /// </summary>
    [Collection("GameServer")]
    public class PvpTests
    {
        private const string Ui = "UserInterface/UIRoot(Clone)/";

        [Fact]
        public async Task MatchConfirmedAndWonBringsPointsAndMoney()
        {
            Process server = await Programs.StartServer();
            try
            {
                string match = "click " + Ui + "HUD/ToolBarWindow(Clone)/Vertical/System\nwait 10\n" +
                    "click " + Ui + "Window/SettingConfigWindow(Clone)/BulletinBoard\nwait 30\n" +
                    "click " + Ui + "Popup/BulletinBoardWindow(Clone)/Notices/Notice2\nwait 10\n" +
                    "click " + Ui + "Popup/BulletinBoardWindow(Clone)/FindWay\nwait 30\n" +
                    "click " + Ui + "Window/PvpWindow(Clone)/Buttons/Gold\nwait 10\n" +
                    "click " + Ui + "Popup/PvpPopUpWindow(Clone)/Ok\nwait 30\n";
                // The first role's battle window is looked at once the second has asked, before its 30 s run out.
                Task<string> waiting = Programs.RunGame(Programs.EnterCity("rival", "Li") + match + "wait 1500\nscreen\nquit\n");
                await Programs.ServerLine(server, "it waits", 60);
                string output = await Programs.RunGame(Programs.EnterCity("fighter", "Bo") +
                    Programs.FirstGuide + match +
                    "click " + Ui + "Popup/PvpPopUpBattleWindow(Clone)/Enter\nwait 240\n" +
                    string.Concat(Enumerable.Repeat("touch 640 312\nwait 20\n", 18)) + "screen\nwait 200\nscreen\nquit\n");

                Assert.Matches(@"Role \d+ matched against Li", await Programs.ServerLine(server, "matched against"));
                Assert.Matches(@"against Li won: 16 points, now 16", await Programs.ServerLine(server, "^PvP of role"));
                Assert.Contains("你获得了16点积分", output);
                Assert.Contains("Gold [UILabel \"\"508\"\"]", output);
                Assert.DoesNotContain("[Exception]", output);
                Assert.Contains("PvpPopUpBattleWindow(Clone)", await waiting);
            }
            finally
            {
                Programs.Stop(server);
            }
        }
    }
}
