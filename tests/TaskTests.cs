using System.Diagnostics;
using System.Threading.Tasks;
using Xunit;

namespace Tests
{
    /// <summary>
    /// A main task as a player runs it against the server stand-in: Smith Wang's talk offers "The
    /// Smith's Ledger", the servant walks to Merchant Li (the task's place), and back at the smith
    /// the task is handed in: its reward (150 exp, 500 silver, 10 gold, two whetstones) reaches
    /// the role, and the exp past level 1 raises it to level 2, which LevelUpWindow shows.
    /// </summary>
    [Collection("GameServer")]
    public class TaskTests
    {
        private const string Talk = "UserInterface/UIRoot(Clone)/Window/NPCTalkWindow(Clone)/";

        [Fact]
        public async Task HandingInTheLedgerBringsItsRewardAndALevel()
        {
            Process server = await Programs.StartServer();
            try
            {
                string output = await Programs.RunGame(
                    Programs.EnterCity("runner", "Runner") +
                    "touch 774 338\nwait 90\nclick " + Talk + "Talk/List/Item2\nwait 10\nclick " + Talk + "Task/Button\nwait 10\n" +
                    "touch 506 338\nwait 90\nclick " + Talk + "Talk/List/Item0\n" +
                    "touch 774 338\nwait 90\nclick " + Talk + "Talk/List/Item2\nwait 10\nclick " + Talk + "Task/Button\nwait 30\nscreen\nquit\n");
                string city = output.Substring(output.LastIndexOf("\nAppStarter ["));

                Assert.Contains("Level [UILabel \"\"2\"\"]", city);
                Assert.Contains("Silver [UILabel \"\"1000\"\"]", city);
                Assert.Contains("Gold [UILabel \"\"510\"\"]", city);
                Assert.Contains("Label [UILabel \"\"[FFFFFF]Whetstone X 2\"\"]", city);
                Assert.Matches(@"LevelUpWindow\(Clone\) \[LevelUpWindow\]\n\s+Level \[UILabel """"2""""\]", city);
                Assert.DoesNotContain("[Exception]", output);
            }
            finally
            {
                Programs.Stop(server);
            }
        }
    }
}
