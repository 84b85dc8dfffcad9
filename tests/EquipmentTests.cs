using System;
using System.Diagnostics;
using System.Threading.Tasks;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Strengthening a piece of equipment from the start against the server stand-in: the city's
    /// Enhance button, the forge's bag of the role's starting equipment, the growth window's
    /// preview, and the server's result: the configured silver taken and one or two levels
    /// (the VIP row's range) added, which the windows show.
    /// </summary>
    [Collection("GameServer")]
    public class EquipmentTests
    {
        private const string Window = "UserInterface/UIRoot(Clone)/Window/";

        [Fact]
        public async Task StrengtheningTakesTheSilverAndRaisesTheLevel()
        {
            Process server = await Programs.StartServer();
            try
            {
                string output = await Programs.RunGame(
                    Programs.EnterCity("smith", "Smith") +
                    "click UserInterface/UIRoot(Clone)/HUD/RoleInfoWindow(Clone)/Enhance\nwait 30\n" +
                    "click " + Window + "EnhanceWindow(Clone)/Forge\nwait 30\n" +
                    "click " + Window + "BackPackWindow(Clone)/List/Cell0/Filled/GrowUp\nwait 30\nscreen\n" +
                    "click " + Window + "EquipGrowUpWindow(Clone)/Strengthen/Button\nwait 30\nscreen\nquit\n");
                string[] screens = output.Split("\nAppStarter [");
                Assert.Equal(3, screens.Length);

                Assert.Contains("Money [UILabel \"\"500\"\"]", screens[1]);
                Assert.Contains("Name [UILabel \"\"[FFFFFF]Iron Sword\"\", UIDataBinder]", screens[1]);
                Assert.Contains("BeforeProperty [UILabel \"\"Attack   168\"\", UIDataBinder]", screens[1]);
                Assert.Contains("Cost [UILabel \"\"100\"\", UIDataBinder]", screens[1]);

                Assert.Contains("Silver [UILabel \"\"400\"\"]", screens[2]);
                Assert.Contains("Money [UILabel \"\"400\"\"]", screens[2]);
                Assert.Matches("Name \\[UILabel \"\"\\[FFFFFF\\]Iron Sword \\+ (1|2)\"\", UIDataBinder\\]", screens[2]);
                Assert.Matches("Property \\[UILabel \"\"\\+(184|201)\"\", UIDataBinder\\]", screens[2]);

                string line = await Programs.ServerLine(server, "^EquipStrengthen ");
                Assert.Matches(@"^EquipStrengthen \d+: (1|2), 0$", line);
            }
            finally
            {
                Programs.Stop(server);
            }
        }
    }
}
