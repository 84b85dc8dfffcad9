using System.Diagnostics;
using System.Threading.Tasks;
using Xunit;

namespace Tests
{
    /// <summary>
    /// A purchase in the shop, from the start against the server stand-in: the city's shop button
    /// opens the shop window on the server's goods, buying one takes its gold and puts it in the
    /// bag, and a good the role's gold can't pay for is refused. Before it the mystery shop's soul
    /// tab lists a servant from a free recruit.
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
                    Programs.EnterCity("buyer", "Buyer") + Programs.FirstGuide +
                    "click UserInterface/UIRoot(Clone)/HUD/ToolBarWindow(Clone)/Horizontal/StorePack\nwait 30\n" +
                    "click UserInterface/UIRoot(Clone)/Window/StorePackWindow(Clone)/List/ItemTemplate4/Full/Use/Button\nwait 30\n" +
                    "click UserInterface/UIRoot(Clone)/Window/StorePackWindow(Clone)/Close\n" +
                    "click UserInterface/UIRoot(Clone)/Popup/LevelUpWindow(Clone)/Close\n" +
                    "click UserInterface/UIRoot(Clone)/HUD/SafeHUDWindow(Clone)/TopRight/Recruit\nwait 30\n" +
                    "click UserInterface/UIRoot(Clone)/Window/RecruitWindow(Clone)/Old/Buttons/High\nwait 30\n" +
                    "click UserInterface/UIRoot(Clone)/Window/RecruitWindow(Clone)/Close\n" +
                    "click UserInterface/UIRoot(Clone)/HUD/RoleInfoWindow(Clone)/MysteryShop\nwait 30\n" +
                    "click UserInterface/UIRoot(Clone)/Window/MysteryShopWindow(Clone)/Tabs/Soul\nwait 10\nscreen\n" +
                    "click UserInterface/UIRoot(Clone)/Window/MysteryShopWindow(Clone)/Close\n" +
                    "click UserInterface/UIRoot(Clone)/HUD/SafeHUDWindow(Clone)/TopRight/Shop\nwait 30\n" +
                    "click " + Shop + "List/ShopListViewItemTemplete0/Full/Buy\nwait 5\n" +
                    "click UserInterface/UIRoot(Clone)/Popup/ShopPopUpWindow(Clone)/Ok\nwait 30\n" +
                    "click " + Shop + "List/ShopListViewItemTemplete2/Full/Buy\nwait 5\nscreen\nquit\n");
                string[] screens = output.Split("\nAppStarter [");
                Assert.Equal(3, screens.Length);
                Assert.Contains("RoleInfoWindow(Clone) [RoleInfoWindow]", screens[2]);
                Assert.Contains("Gold [UILabel \"\"480\"\"]\n        Silver [UILabel \"\"500\"\"]", screens[2]);
                Assert.Contains("Name [UILabel \"\"[FFFFFF]Healing Draught[-]\"\"]\n              Own [UILabel \"\"1\"\"]", screens[2]);
                Assert.Contains("Label [UILabel \"\"购买条件不满足.\"\"]", screens[2]);
                // The free high recruit's servant (quality 2 or 3) is listed on the soul tab, and the
                // window's first show binds its row while the tab is hidden without an exception.
                Assert.Matches("Item0 \\[IneritWindowServerListProvider.*\n.*\n.*Name \\[UILabel \"\"\\[FFFFFF\\][A-Za-z ]+ \\+0\"\"", screens[1]);
                Assert.DoesNotContain("[Exception]", output);
            }
            finally
            {
                Programs.Stop(server);
            }
        }
    }
}
