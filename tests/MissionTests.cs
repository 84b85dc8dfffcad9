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
        // The first fight's guide stops time until its mask is tapped.
        private const string FightGuide = "touch 640 271\nclick " + Ui + "Topmost/FightGuideWindow(Clone)/Finger/Mask\nwait 230\n";
        // The Bandit Camp's two monsters fall to five rounds of taps on each.
        private static readonly string BanditCampFight = Taps(5, "596 296\nwait 20\ntouch 698 296");

        [Fact]
        public async Task WinningTheBanditCampGrantsItsRewards()
        {
            Process server = await Programs.StartServer();
            try
            {
                string output = await Programs.RunGame(Programs.EnterCity("fighter", "Fighter") + Programs.FirstGuide +
                    Enter(0, 0, 0, "screen\n") + "screen\n" + FightGuide + BanditCampFight + "wait 60\nscreen\nquit\n");

                // The popup's rewards: the mission's 10 gold and 100 silver, each under 10000.
                Assert.Contains("Num [UILabel \"\"100\"\"]\n            Name [UILabel \"\"x100\"\"]", output);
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

        /// <summary>
        /// The Bandit Hold's chief talks before his fight; Skip ends the talk: the window goes and
        /// the fight is won by the taps that follow.
        /// </summary>
        [Fact]
        public async Task SkippingTheChiefsTalkLetsTheFightGoOn()
        {
            Process server = await Programs.StartServer();
            try
            {
                string output = await Programs.RunGame(Programs.EnterCity("skipper", "Skipper") + Programs.FirstGuide +
                    Enter(0, 0, 0) + FightGuide + BanditCampFight + "wait 60\nclick " + Ui + "Popup/MissionRewardWindow(Clone)/Ok\nwait 200\n" +
                    Enter(0, 0, 1) + Taps(8, "640 294") + "wait 60\nclick " + Ui + "Popup/ReliveWindow(Clone)/Relive\nwait 30\n" +
                    Taps(8, "640 294") + "wait 60\nclick " + Ui + "Popup/MissionRewardWindow(Clone)/Ok\nwait 200\n" +
                    "click " + Ui + "Popup/LevelUpWindow(Clone)/Close\nwait 10\n" +
                    Enter(1, 1, 0) + "click " + Ui + "Popup/MissionTalkWindow(Clone)/Skip\nwait 60\nscreen\n" +
                    Taps(8, "640 294") + "wait 60\nscreen\nquit\n");

                string[] screens = output.Split("\nAppStarter [");
                Assert.DoesNotContain("MissionTalkWindow(Clone)", screens[^2]);
                Assert.Contains("Win [UILabel \"\"Victory\"\"]", screens[^1]);
            }
            finally
            {
                Programs.Stop(server);
            }
        }

        /// <summary>
        /// The input lines that enter a mission of a battle's map from the city; the lines in
        /// atPopup run while the mission's popup shows.
        /// </summary>
        private static string Enter(int battle, int map, int mission, string atPopup = "")
        {
            return "click " + Ui + "HUD/SafeHUDWindow(Clone)/TopRight/BattleSelect\nwait 30\n" +
                "click " + Ui + "Window/BattleSelectWindow(Clone)/Battles/Battle" + battle + "\nwait 30\n" +
                "click " + Ui + "Window/MissionSelectWindow(Clone)/Maps/Map" + map + "/Missions/Mission" + mission + "\nwait 30\n" + atPopup +
                "click " + Ui + "Popup/MissionSelectPopUpWindow(Clone)/Enter\nwait 240\n";
        }

        private static string Taps(int count, string point)
        {
            string taps = "";
            for (int i = 0; i < count; ++i)
                taps += "touch " + point + "\nwait 20\n";
            return taps;
        }
    }
}
