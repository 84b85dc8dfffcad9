using System.Diagnostics;
using System.Threading.Tasks;
using Xunit;

namespace Tests
{
    /// <summary>
    /// A purchase in the shop, from the start against the server stand-in: the city's shop button
    /// opens the shop window on the server's goods, buying one takes its gold and puts it in the
    /// bag, and a good the role's gold can't pay for is refused.
    /// </summary>
    [Collection("GameServer")]
    public class ShopTests
    {
        private const string Shop = "UserInterface/UIRoot(Clone)/Window/ShopWindow(Clone)/";

        [Fact]
        public async Task BuyingTakesTheGoldAndFillsTheBag()
        {
            Process server = await Programs.StartServer();
            try
            {
                string output = await Programs.RunGame(
                    Programs.EnterCity("buyer", "Buyer") +
                    "click UserInterface/UIRoot(Clone)/HUD/SafeHUDWindow(Clone)/TopRight/Shop\nwait 30\n" +
                    "click " + Shop + "List/ShopListViewItemTemplete0/Full/Buy\nwait 5\n" +
                    "click UserInterface/UIRoot(Clone)/Popup/ShopPopUpWindow(Clone)/Ok\nwait 30\n" +
                    "click " + Shop + "List/ShopListViewItemTemplete2/Full/Buy\nwait 5\nscreen\nquit\n");
                string[] screens = output.Split("\nAppStarter [");
                Assert.Equal(2, screens.Length);
                Assert.Contains("RoleInfoWindow(Clone) [RoleInfoWindow]", screens[1]);
                Assert.Contains("Gold [UILabel \"\"480\"\"]\n        Silver [UILabel \"\"500\"\"]", screens[1]);
                Assert.Contains("Name [UILabel \"\"[FFFFFF]Healing Draught[-]\"\"]\n              Own [UILabel \"\"1\"\"]", screens[1]);
                Assert.Contains("Label [UILabel \"\"购买条件不满足.\"\"]", screens[1]);
            }
            finally
            {
                Programs.Stop(server);
            }
        }
    }
}
