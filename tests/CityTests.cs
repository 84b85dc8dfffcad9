using System.Diagnostics;
using System.Threading.Tasks;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The city as a player walks it, against the server stand-in: after logging in, a touch on the
    /// ground walks the servant there, a touch on the smith walks it to him and opens his talk, and
    /// a talk item runs its event (the next box of the talk).
    /// </summary>
    [Collection("GameServer")]
    public class CityTests
    {
        private const string Talk = "UserInterface/UIRoot(Clone)/Window/NPCTalkWindow(Clone)/Talk/";

        [Fact]
        public async Task TouchesWalkToTheSmithAndHisTalkItemRuns()
        {
            Process server = await Programs.StartServer();
            try
            {
                string output = await Programs.RunGame(
                    Programs.EnterCity("walker", "Walker") +
                    "touch 889 235\nwait 60\nscreen\ntouch 774 338\nwait 90\nscreen\n" +
                    "click " + Talk + "List/Item0\nwait 10\nscreen\nquit\n");
                string[] screens = output.Split("\nAppStarter [");
                Assert.Equal(4, screens.Length);

                Assert.Matches(@"Servant_\d+ \[[^\]]*\] at \(2\.0, 0\.0, -4\.9\)", screens[1]);
                Assert.DoesNotContain("NPCTalkWindow(Clone)", screens[1]);
                Assert.Contains("Name [UILabel \"\"Smith Wang\"\"]", screens[2]);
                Assert.Contains("Text [UILabel \"\"Welcome to the city, traveller.", screens[2]);
                Assert.Contains("Text [UILabel \"\"Tell me about the city\"\"]", screens[2]);
                Assert.Contains("Text [UILabel \"\"The market lies east of the forge", screens[3]);
            }
            finally
            {
                Programs.Stop(server);
            }
        }
    }
}
