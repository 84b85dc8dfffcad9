using System;
using System.Diagnostics;
using System.Threading.Tasks;
using Xunit;

namespace Tests
{
    /// <summary>
    /// A mission from the start against the server stand-in: picked from the city's battles,
    /// fought by touching the monsters until both fall, won with the rewards the server grants, the
    /// fighting servant's exp among them.
    /// </summary>
    [Collection("GameServer")]
    public class MissionTests
    {
        private const string Ui = "UserInterface/UIRoot(Clone)/";

        [Fact]
        public async Task WinningTheBanditCampGrantsItsRewards()
        {
            Process server = await Programs.StartServer();
            try
            {
                string pick = "click " + Ui + "HUD/SafeHUDWindow(Clone)/TopRight/BattleSelect\nwait 30\n" +
                    "click " + Ui + "Window/BattleSelectWindow(Clone)/Battles/Battle0\nwait 30\n" +
                    "click " + Ui + "Window/MissionSelectWindow(Clone)/Maps/Map0/Missions/Mission0\nwait 30\n" +
                    "click " + Ui + "Popup/MissionSelectPopUpWindow(Clone)/Enter\nwait 240\n";
                // The first fight's guide stops time until its mask is tapped.
                string fightGuide = "screen\ntouch 640 271\nclick " + Ui + "Topmost/FightGuideWindow(Clone)/Finger/Mask\nwait 230\n";
                string fight = "";
                for (int i = 0; i < 5; ++i)
                    fight += "touch 596 296\nwait 20\ntouch 698 296\nwait 20\n";
                string output = await Programs.RunGame(Programs.EnterCity("fighter", "Fighter") + Programs.FirstGuide +
                    pick + fightGuide + fight + "wait 60\nscreen\nquit\n");

                Assert.Contains("Tips [UISprite \"sprite=FightGuide_Tap\"]", output);
                Assert.Contains("Label [UILabel \"\"击杀敌军 2 / 2\"\"]", output);
                Assert.Contains("Win [UILabel \"\"Victory\"\"]", output);
                Assert.Contains("Label [UILabel \"\"[FFFFFF]Bandit Token[-] x2\"\"]", output);
                // The fighting servant's cell: the mission's servant exp, which it now holds (20 of 50).
                Assert.Contains("Exp [UILabel \"\"EXP+20\"\"]\n            ExpBar [UISlider \"value=0.4\"]", output);
                string line;
                do
                    line = await server.StandardOutput.ReadLineAsync().WaitAsync(TimeSpan.FromSeconds(10));
                while (line != null && !line.StartsWith("Mission 13001 won"));
                Assert.NotNull(line);
            }
            finally
            {
                Programs.Stop(server);
            }
        }
    }
}
