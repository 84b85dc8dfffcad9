using System;
using System.Diagnostics;
using System.Threading.Tasks;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Servants from the city against the server stand-in: the tool bar's servant button opens
    /// the pack, fragments given by chat's @item join the starting ones in the covenant, they
    /// recruit a second servant, whose gain popup shows her and closes, and training the first
    /// one's attack takes a training token and shows the point it gives.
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
                    "click UserInterface/UIRoot(Clone)/HUD/SafeHUDWindow(Clone)/Chat\nwait 30\n" +
                    "type UserInterface/UIRoot(Clone)/Window/ChatWindow(Clone)/Input @item(14005,5)\n" +
                    "click UserInterface/UIRoot(Clone)/Window/ChatWindow(Clone)/Send\nwait 30\n" +
                    "click UserInterface/UIRoot(Clone)/Window/ChatWindow(Clone)/Close\n" +
                    "click UserInterface/UIRoot(Clone)/HUD/ToolBarWindow(Clone)/Horizontal/Servant\nwait 30\n" +
                    "click " + Pack + "Tabs/Covenant\nwait 10\nscreen\n" +
                    "click " + Pack + "Servants/ServantTemplate0/Info/Covenant/Recruit\nwait 30\n" +
                    "click " + Pack + "Tabs/All\nwait 10\nscreen\n" +
                    "click " + Pack + "Servants/ServantTemplate0\nwait 30\n" +
                    "click UserInterface/UIRoot(Clone)/Window/ServantInfoWindow(Clone)/InfoPart/CreatureInfoTemplate(Clone)/Train\nwait 30\n" +
                    "click UserInterface/UIRoot(Clone)/Popup/TrainPopUpWindow(Clone)/Rows/Row0/Train\nwait 30\nscreen\nquit\n");
                string[] screens = output.Split("\nAppStarter [");
                Assert.Equal(4, screens.Length);
                // The 10 starting fragments and the 5 of the chat are her covenant, 10 recruit her.
                Assert.Contains("Count [UILabel \"\"15/10\"\", UIDataBinder]", screens[1]);
                Assert.Contains("Name [UILabel \"\"[FFFFFF]Wu Yan\"\"", screens[2]);
                Assert.Contains("Name [UILabel \"\"[FFFFFF]Mei Ling\"\"", screens[2].Split("ServantGainPopUpWindow(Clone)")[0]);
                Assert.Contains("Name [UILabel \"\"[FFFFFF]Mei Ling\"\"]", screens[2].Split("ServantGainPopUpWindow(Clone)")[1]);
                Assert.DoesNotContain("ServantGainPopUpWindow(Clone)", screens[3]);
                // Attack trained once of the level's five, 2 attack a point, 19 of the 20 tokens left.
                Assert.Contains("Count [UILabel \"\"1/5\"\", UIDataBinder]\n            GrowUp [UILabel \"\"2.00\"\", UIDataBinder]\n            Effect [UILabel \"\"2\"\", UIDataBinder]\n            Cost [UILabel \"\"1/19\"\"", screens[3]);
                Assert.Contains("Atk [UILabel \"\"42[00FF00](+2)\"\"]", screens[3]);

                await Programs.ServerLine(server, "trained attribute 0 to 1");
            }
            finally
            {
                Programs.Stop(server);
            }
        }
    }
}
