using System.Diagnostics;
using System.Threading.Tasks;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The PvP rank list from the start against the server stand-in, with two accounts in turn: the
    /// first role takes the other companion and an Exp Pill (level 2); the second opens the arena
    /// notice, the PvP window and its rank list, which ranks both roles (equal points, the higher
    /// level first), and the first row's detail shows the first role's servant.
    /// </summary>
    [Collection("GameServer")]
    public class RankingTests
    {
        private const string Ui = "UserInterface/UIRoot(Clone)/";

        [Fact]
        public async Task RankListShowsBothRolesInOrderAndTheFirstOnesServant()
        {
            Process server = await Programs.StartServer();
            try
            {
                await Programs.RunGame(Programs.EnterCity("ranked", "Li").Replace("Servant1", "Servant0") +
                    "click " + Ui + "HUD/ToolBarWindow(Clone)/Horizontal/StorePack\nwait 30\n" +
                    "click " + Ui + "Window/StorePackWindow(Clone)/List/ItemTemplate4/Full/Use/Button\nwait 30\nquit\n");
                string output = await Programs.RunGame(Programs.EnterCity("viewer", "Bo") +
                    "click " + Ui + "HUD/ToolBarWindow(Clone)/Vertical/System\nwait 10\n" +
                    "click " + Ui + "Window/SettingConfigWindow(Clone)/BulletinBoard\nwait 30\n" +
                    "click " + Ui + "Popup/BulletinBoardWindow(Clone)/Notices/Notice2\nwait 10\n" +
                    "click " + Ui + "Popup/BulletinBoardWindow(Clone)/FindWay\nwait 30\n" +
                    "click " + Ui + "Window/PvpWindow(Clone)/RankList\nwait 30\n" +
                    "click " + Ui + "Popup/PvpRankListWindow(Clone)/List/Item0\nwait 30\nscreen\nquit\n");

                Assert.Contains("Rank [UILabel \"\"1\"\"]\n            Name [UILabel \"\"Li\"\"]\n            Vip [UILabel \"\"VIP:0\"\"]\n            Level [UILabel \"\"Lv.2\"\"]", output);
                Assert.Contains("Rank [UILabel \"\"2\"\"]\n            Name [UILabel \"\"Bo\"\"]\n            Vip [UILabel \"\"VIP:0\"\"]\n            Level [UILabel \"\"Lv.1\"\"]", output);
                Assert.DoesNotContain("Item2 [BoxCollider, PvpRankDataProvider", output);
                Assert.Contains("RankServantInfoWindow(Clone) [RankServantInfoWindow]", output);
                Assert.Contains("Name [UILabel \"\"[FFFFFF]Chen Feng\"\", UIDataBinder]", output);
                Assert.Contains("Level [UILabel \"\"Lv. 1\"\", UIDataBinder]", output);
                Assert.DoesNotContain("[Exception]", output);
            }
            finally
            {
                Programs.Stop(server);
            }
        }
    }
}
