using System;
using System.Diagnostics;
using System.Threading.Tasks;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Servants from the city against the server stand-in: the tool bar's servant button opens
    /// the pack, the starting fragments recruit a second servant, and training the first one's
    /// attack takes a training token and shows the point it gives.
    /// </summary>
    [Collection("GameServer")]
    public class ServantsTests
    {
        private const string Pack = "UserInterface/UIRoot(Clone)/Window/ServantPackWindow(Clone)/";

        [Fact]
        public async Task SecondServantIsRecruitedAndTheFirstTrained()
        {
            Process server = await Programs.StartServer();
            try
            {
                string output = await Programs.RunGame(Programs.EnterCity("trainer", "Trainer") +
                    "click UserInterface/UIRoot(Clone)/HUD/ToolBarWindow(Clone)/Horizontal/Servant\nwait 30\n" +
                    "click " + Pack + "Tabs/Covenant\nwait 10\n" +
                    "click " + Pack + "Servants/ServantTemplate0/Info/Covenant/Recruit\nwait 30\n" +
                    "click " + Pack + "Tabs/All\nwait 10\nscreen\n" +
                    "click " + Pack + "Servants/ServantTemplate0\nwait 30\n" +
                    "click UserInterface/UIRoot(Clone)/Window/ServantInfoWindow(Clone)/InfoPart/CreatureInfoTemplate(Clone)/Train\nwait 30\n" +
                    "click UserInterface/UIRoot(Clone)/Popup/TrainPopUpWindow(Clone)/Rows/Row0/Train\nwait 30\nscreen\nquit\n");
                string[] screens = output.Split("\nAppStarter [");
                Assert.Equal(3, screens.Length);
                Assert.Contains("Name [UILabel \"\"[FFFFFF]Wu Yan\"\"", screens[1]);
                Assert.Contains("Name [UILabel \"\"[FFFFFF]Mei Ling\"\"", screens[1]);
                // Attack trained once of the level's five, 2 attack a point, 19 of the 20 tokens left.
                Assert.Contains("Count [UILabel \"\"1/5\"\", UIDataBinder]\n            GrowUp [UILabel \"\"2.00\"\", UIDataBinder]\n            Effect [UILabel \"\"2\"\", UIDataBinder]\n            Cost [UILabel \"\"1/19\"\"", screens[2]);
                Assert.Contains("Atk [UILabel \"\"42[00FF00](+2)\"\"]", screens[2]);

                await Programs.ServerLine(server, "trained attribute 0 to 1");
            }
            finally
            {
                Programs.Stop(server);
            }
        }
    }
}
