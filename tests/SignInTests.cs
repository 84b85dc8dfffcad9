using System;
using System.Diagnostics;
using System.Threading.Tasks;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The daily sign-in from the city, against the server stand-in: the first day's reward joins
    /// the role and the day is marked claimed; a second sign-in on the same day is refused and
    /// changes nothing.
    /// </summary>
    [Collection("GameServer")]
    public class SignInTests
    {
        private const string Days = "UserInterface/UIRoot(Clone)/Window/SignDayWindow(Clone)/Normal/NormalSignTempalte(Clone)/Days/";

        [Fact]
        public async Task SignsInOnceADay()
        {
            Process server = await Programs.StartServer();
            try
            {
                string output = await Programs.RunGame(Programs.EnterCity("signer", "Signer") +
                    "click UserInterface/UIRoot(Clone)/HUD/RoleInfoWindow(Clone)/SignDay\nwait 30\n" +
                    "click " + Days + "Day0/Grid\nwait 30\nscreen\nclick " + Days + "Day1/Grid\nwait 30\nscreen\nquit\n");
                string[] screens = output.Split("\nAppStarter [");
                Assert.Equal(3, screens.Length);
                foreach (string screen in new[] { screens[1], screens[2] })
                {
                    Assert.Contains("Count [UILabel \"\"本月累计签到：[0eca01]1天[-]\"\"]", screen);
                    Assert.Contains("Silver [UILabel \"\"1000\"\"]", screen);
                    Assert.Contains("Claimed [UISprite", screen);
                }

                string[] expected = { ": 0", ": " + (short)ErrorNoDefs.RET_ACTIVITY_NOT_ALLOW };
                foreach (string end in expected)
                {
                    string line = await Programs.ServerLine(server, "^Sign-in to activity 3 of role");
                    Assert.EndsWith(end, line);
                }
            }
            finally
            {
                Programs.Stop(server);
            }
        }
    }
}
