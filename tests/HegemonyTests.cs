using System;
using System.Diagnostics;
using System.Threading.Tasks;
using Xunit;

namespace Tests
{
    /// <summary>
    /// A hegemony building levelled from the city, against the server stand-in: the drill ground's
    /// gain brings its timber and silver, a practice finished at once with a bought token ends in
    /// its exp window, whose Ok closes it, the drill ground's level-up takes the timber and silver
    /// its row names, and the command hall's level-up, which asks more timber than is left, is
    /// not sent.
    /// </summary>
    [Collection("GameServer")]
    public class HegemonyTests
    {
        private const string Window = "UserInterface/UIRoot(Clone)/Window/";
        private const string Buildings = Window + "HegemonyWindow(Clone)/Mask/Building/";
        private const string Practice = Window + "HegemonySliderWindow(Clone)/List/Slide0/AHegemonyShuaiYinTemplate/Slots/Slot0/";

        [Fact]
        public async Task ABuildingIsLevelledForItsTimber()
        {
            Process server = await Programs.StartServer();
            try
            {
                string finish = "click UserInterface/UIRoot(Clone)/Popup/HegemonyAbortProcessWindow(Clone)/Finish\nwait 30\n";
                string output = await Programs.RunGame(Programs.EnterCity("builder", "Builder") +
                    "click UserInterface/UIRoot(Clone)/HUD/ToolBarWindow(Clone)/Vertical/Social\nwait 30\n" +
                    "click " + Buildings + "Item2/Open/Enter\nwait 30\n" +
                    "click " + Window + "HegemonySliderWindow(Clone)/List/Slide1/BHegemonyXiaoChangTemplate/Gain\nwait 30\n" +
                    "click UserInterface/UIRoot(Clone)/Popup/HegemonyRewardGainWindow(Clone)/Ok\nwait 30\n" +
                    "click " + Practice + "Hero\nwait 30\n" +
                    "click " + Window + "ServantPackWindow(Clone)/Servants/ServantTemplate0\nwait 30\n" +
                    "click " + Practice + "Running/Stop\nwait 30\n" + finish +
                    "click UserInterface/UIRoot(Clone)/Popup/HegemonyBuyItemWindow(Clone)/Ok\nwait 30\n" + finish +
                    "click UserInterface/UIRoot(Clone)/Popup/HegemonyExpPopUpWindow(Clone)/Ok\nwait 30\n" +
                    "click " + Window + "HegemonySliderWindow(Clone)/Close\nwait 30\n" +
                    "click " + Buildings + "Item2/Open/LevelUp\nwait 30\n" +
                    "click " + Buildings + "Item1/Open/LevelUp\nwait 30\nscreen\nquit\n");

                Assert.DoesNotContain("HegemonyExpPopUpWindow(Clone)", output);
                Assert.Contains("Silver [UILabel \"\"500\"\"]", output);
                Assert.Contains("Timber [UILabel \"\"20\"\"]", output);
                Assert.Contains("Name [UILabel \"\"Drill Ground\"\"]\n                Level [UILabel \"\"2\"\"]", output);
                Assert.Contains("Name [UILabel \"\"Command Hall\"\"]\n                Level [UILabel \"\"1\"\"]", output);

                string line = await Programs.ServerLine(server, @"^HegemonyBuildLevelUp\(");
                Assert.StartsWith("HegemonyBuildLevelUp(2) of role", line);
                Assert.EndsWith(": 0", line);
                server.Kill(true);
                Assert.DoesNotContain("HegemonyBuildLevelUp(1)", await server.StandardOutput.ReadToEndAsync());
            }
            finally
            {
                Programs.Stop(server);
            }
        }
            /// <summary>
        /// An attack on a second role's building from the depart tab: the bullets of the tap attack
        /// hit the building until it falls, the server reckons the result against the defender,
        /// the reward window's Ok takes the role back to the city, and the record tab lists it.
        /// </summary>
        [Fact]
        public async Task AnAttackIsFoughtToItsRecord()
        {
            Process server = await Programs.StartServer();
            try
            {
                string social = "click UserInterface/UIRoot(Clone)/HUD/ToolBarWindow(Clone)/Vertical/Social\nwait 30\n";
                await Programs.RunGame(Programs.EnterCity("keeper", "Keeper") + social +
                    "click " + Window + "HegemonyWindow(Clone)/Tabs/Defend\nwait 10\n" +
                    "click " + Window + "HegemonyWindow(Clone)/Mask/Defend/Buildings/Building2/Open/Slots/Slot0/UIGridItem(Clone)\nwait 30\n" +
                    "click " + Window + "ServantPackWindow(Clone)/Servants/ServantTemplate0\nwait 30\nquit\n");
                string fight = "";
                for (int i = 0; i < 12; ++i)
                    fight += "touch 640 294\nwait 20\n";
                string output = await Programs.RunGame(Programs.EnterCity("raider", "Raider") + Programs.FirstGuide + social +
                    "click " + Window + "HegemonyWindow(Clone)/Tabs/Depart\nwait 10\n" +
                    "click " + Window + "HegemonyWindow(Clone)/Mask/Depart/Match\nwait 330\n" +
                    "click " + Window + "HegemonyWindow(Clone)/Mask/Depart/Attack\nwait 30\n" +
                    "click UserInterface/UIRoot(Clone)/Popup/HegemonyAttackTargetWindow(Clone)/DrillGround\nwait 240\n" +
                    fight + "wait 60\nscreen\nclick UserInterface/UIRoot(Clone)/Popup/HegemonyRewardWindow(Clone)/Ok\nwait 200\n" +
                    social + "click " + Window + "HegemonyWindow(Clone)/Tabs/Record\nwait 10\nscreen\nquit\n");

                Assert.Contains("HegemonyRewardWindow(Clone) [HegemonyRewardWindow]", output);
                Assert.Contains("你抢夺了[00ff00]Keeper[-]", output);
                Assert.DoesNotContain("副将已存在", output);
                Assert.Matches(@"^Role \d+ (won|lost) against Keeper", await Programs.ServerLine(server, " (won|lost) against Keeper "));
                Assert.StartsWith("Role ", await Programs.ServerLine(server, @"^Role \d+ leaves room 23001"));
            }
            finally
            {
                Programs.Stop(server);
            }
        }
    }
}
