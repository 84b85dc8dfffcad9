using System.Diagnostics;
using System.Threading.Tasks;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The bag as a player uses it, against the server stand-in: a new role's starting items in
    /// StorePackWindow, an exp pill used (the role levels up), the gift opened (its items come back
    /// as prompts, its equipment in ShowItemsPopUpWindow) and the power bun refused below its level.
    /// </summary>
    [Collection("GameServer")]
    public class BagTests
    {
        /// <summary>
        /// Items are reached by their template index, so each click depends on the order in which
        /// the bag lists a new role's starting items.
        /// </summary>
        private const string List = "UserInterface/UIRoot(Clone)/Window/StorePackWindow(Clone)/List/";
        private const string Popup = "UserInterface/UIRoot(Clone)/Popup/";

        [Fact]
        public async Task ItemsAreUsedTheGiftOpensAndALockedItemIsRefused()
        {
            Process server = await Programs.StartServer();
            try
            {
                // The steps: use item 4 and show the screen; open item 0's gift popup, use it and
                // show the screen; close the popup by its mask; open item 2, use it and show the
                // screen.
                string output = await Programs.RunGame(
                    Programs.EnterCity("packer", "Packer") +
                    "click UserInterface/UIRoot(Clone)/HUD/ToolBarWindow(Clone)/Horizontal/StorePack\nwait 30\n" +
                    "click " + List + "ItemTemplate4/Full/Use/Button\nwait 30\nscreen\n" +
                    "click " + List + "ItemTemplate0/Full/Icon/UIGridItem(Clone)\nwait 30\n" +
                    "click " + Popup + "GiftPopUpWindow(Clone)/Use\nwait 15\nscreen\n" +
                    "click " + Popup + "GiftPopUpWindow(Clone)/Mask\n" +
                    "click " + List + "ItemTemplate2/Full/Icon/UIGridItem(Clone)\nwait 30\n" +
                    "click " + Popup + "ItemPopUpWindow(Clone)/Use\nwait 30\nscreen\nquit\n");
                string[] screens = output.Split("\nAppStarter [");
                Assert.Equal(4, screens.Length);

                Assert.Contains("Level [UILabel \"\"2\"\"]", screens[1]);
                // One of the three starting pills was used, so 2 are left and the role is at level
                // 2.
                Assert.Matches(@"Name \[UILabel """"\[FFFFFF\]Exp Pill"""", UIDataBinder\]\s+Count \[UILabel """"2""""", screens[1]);

                Assert.Contains("Label [UILabel \"\"[FFFFFF]Exp Pill X 2\"\"]", screens[2]);
                Assert.Contains("ShowItemsPopUpWindow(Clone)", screens[2]);
                Assert.Contains("Name [UILabel \"\"[FFFFFF]Iron Sword\"\", UIDataBinder]", screens[2]);
                // The gift's Exp Pill X 2 adds to the 2 left after the first use: 2 + 2 = 4.
                Assert.Matches(@"Name \[UILabel """"\[FFFFFF\]Exp Pill"""", UIDataBinder\]\s+Count \[UILabel """"4""""", screens[2]);
                Assert.DoesNotContain("Traveller's Gift\"\", UIDataBinder]", screens[2]);

                // The refused use leaves the Power Bun's count at 1.
                Assert.Contains("Label [UILabel \"\"物品使用失败\"\"]", screens[3]);
                Assert.Matches(@"Name \[UILabel """"\[FFFFFF\]Power Bun"""", UIDataBinder\]\s+Count \[UILabel """"1""""", screens[3]);
            }
            finally
            {
                Programs.Stop(server);
            }
        }
    }
}
