using System;
using System.Diagnostics;
using System.Threading.Tasks;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Recruiting from the city, against the server stand-in: the hall opens at level 2, a free
    /// recruit brings a servant of the type's pool and starts the type's cooling time; a paid
    /// recruit without the wine raises the box that offers the shop; a seek at a gold tier is
    /// refused while the role has no gold.
    /// </summary>
    [Collection("GameServer")]
    public class RecruitTests
    {
        private const string Recruit = "UserInterface/UIRoot(Clone)/Window/RecruitWindow(Clone)/";

        [Fact]
        public async Task RecruitsOnceAndRefusesASeekWithoutGold()
        {
            Process server = await Programs.StartServer();
            try
            {
                string output = await Programs.RunGame(Programs.EnterCity("recruiter", "Recruiter") + Programs.FirstGuide +
                    "click UserInterface/UIRoot(Clone)/HUD/ToolBarWindow(Clone)/Horizontal/StorePack\nwait 30\n" +
                    "click UserInterface/UIRoot(Clone)/Window/StorePackWindow(Clone)/List/ItemTemplate4/Full/Use/Button\nwait 30\n" +
                    "click UserInterface/UIRoot(Clone)/Window/StorePackWindow(Clone)/Close\n" +
                    "click UserInterface/UIRoot(Clone)/HUD/SafeHUDWindow(Clone)/Chat\nwait 30\n" +
                    "type UserInterface/UIRoot(Clone)/Window/ChatWindow(Clone)/Input @item(15001,1)\n" +
                    "click UserInterface/UIRoot(Clone)/Window/ChatWindow(Clone)/Send\nwait 30\n" +
                    "click UserInterface/UIRoot(Clone)/Window/ChatWindow(Clone)/Close\n" +
                    "click UserInterface/UIRoot(Clone)/HUD/SafeHUDWindow(Clone)/TopRight/Recruit\nwait 30\n" +
                    "click " + Recruit + "Old/Buttons/Med\nwait 300\nscreen\n" +
                    "click " + Recruit + "Old/Buttons/Low\nwait 10\nscreen\n" +
                    "click UserInterface/UIRoot(Clone)/MsgBox/MsgBoxWindow(Clone)/HOkCanel/Cancel\n" +
                    "click " + Recruit + "Tabs/New\nclick " + Recruit + "New/Right\nclick " + Recruit + "New/Single\nwait 30\nscreen\nquit\n");
                string[] screens = output.Split("\nAppStarter [");
                Assert.Equal(4, screens.Length);
                Assert.Contains("后免费拼酒", screens[1]);
                Assert.Contains("Message [UILabel \"\"You have too little [FFFFFF]Fine Wine[-]. Buy more in the shop?\"\"", screens[2]);
                Assert.Contains("Gold [UILabel \"\"[ff0000]1000[-]\"\"]", screens[3]);

                // The free recruit of type 1 draws one servant of its pool, who joins the role; the seek
                // at tier 4 (1000 gold, more than the 500 a role starts with) is refused with the servant's not-enough-money code.
                Assert.Matches(@": 1820 \[150\d\d joins\]$", await Programs.ServerLine(server, "^Employ type 1 cost 0 by role"));
                Assert.EndsWith(": " + (short)ErrorNoDefs.RET_SERVANT_NO_ENOUGH_MONEY + " (gold 500)", await Programs.ServerLine(server, "^SeekHero type 4 x1 by role"));
            }
            finally
            {
                Programs.Stop(server);
            }
        }
    }
}
