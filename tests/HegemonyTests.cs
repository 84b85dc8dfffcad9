using System;
using System.Diagnostics;
using System.Threading.Tasks;
using Xunit;

namespace Tests
{
    /// <summary>
    /// A hegemony building levelled from the city, against the server stand-in: the drill ground's
    /// gain brings its timber and silver, its level-up takes the timber and silver its row names,
    /// and the command hall's level-up, which asks more timber than is left, is not sent.
    /// </summary>
    [Collection("GameServer")]
    public class HegemonyTests
    {
        private const string Window = "UserInterface/UIRoot(Clone)/Window/";
        private const string Buildings = Window + "HegemonyWindow(Clone)/Mask/Building/";

        [Fact]
        public async Task ABuildingIsLevelledForItsTimber()
        {
            Process server = await Programs.StartServer();
            try
            {
                string output = await Programs.RunGame(Programs.EnterCity("builder", "Builder") +
                    "click UserInterface/UIRoot(Clone)/HUD/ToolBarWindow(Clone)/Vertical/Social\nwait 30\n" +
                    "click " + Buildings + "Item2/Open/Enter\nwait 30\n" +
                    "click " + Window + "HegemonySliderWindow(Clone)/List/Slide1/BHegemonyXiaoChangTemplate/Gain\nwait 30\n" +
                    "click UserInterface/UIRoot(Clone)/Popup/HegemonyRewardGainWindow(Clone)/Ok\nwait 30\n" +
                    "click " + Window + "HegemonySliderWindow(Clone)/Close\nwait 30\n" +
                    "click " + Buildings + "Item2/Open/LevelUp\nwait 30\n" +
                    "click " + Buildings + "Item1/Open/LevelUp\nwait 30\nscreen\nquit\n");

                Assert.Contains("Silver [UILabel \"\"600\"\"]", output);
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
    }
}
