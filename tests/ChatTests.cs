using System.Diagnostics;
using System.Threading.Tasks;
using Xunit;

namespace Tests
{
    /// <summary>
    /// World chat from the start against the server stand-in, with two games in the city at once:
    /// what one role sends reaches the other role's chat window too, an empty message is not sent,
    /// and the GM line @gold(100) raises the gold the sender's city shows.
    /// </summary>
    [Collection("GameServer")]
    public class ChatTests
    {
        private const string OpenChat = "click UserInterface/UIRoot(Clone)/HUD/SafeHUDWindow(Clone)/Chat\n";
        private const string Chat = "UserInterface/UIRoot(Clone)/Window/ChatWindow(Clone)/";

        private static string Say(string text)
        {
            return (text.Length > 0 ? "type " + Chat + "Input " + text + "\n" : "") + "click " + Chat + "Send\nwait 30\n";
        }

        [Fact]
        public async Task MessagesReachEveryRoleAndTheGoldOrderIsCarriedOut()
        {
            Process server = await Programs.StartServer();
            try
            {
                Task<string> listener = Programs.RunGame(Programs.EnterCity("listener", "Listener") + OpenChat + "wait 450\nscreen\nquit\n");
                string speaker = await Programs.RunGame(Programs.EnterCity("speaker", "Speaker") + OpenChat + "wait 60\n" +
                    Say("Hello, city!") + Say("Anyone at the forge?") + Say("") + Say("@gold(100)") + "screen\nquit\n");

                Assert.Contains("Message0 [ChatTemplate]\n            Name [UILabel \"\"Speaker：\"\"]", speaker);
                Assert.Contains("Text [UILabel \"\"Hello, city!\"\"]", speaker);
                Assert.Contains("Text [UILabel \"\"Anyone at the forge?\"\"]", speaker);
                Assert.Contains("Message2 [ChatTemplate]", speaker);
                Assert.DoesNotContain("Message3", speaker);
                Assert.Contains("Gold [UILabel \"\"600\"\"]", speaker);

                string heard = await listener;
                Assert.Contains("Text [UILabel \"\"Hello, city!\"\"]", heard);
                Assert.Contains("Text [UILabel \"\"Anyone at the forge?\"\"]", heard);
                Assert.Contains("Review [UILabel \"\"[00cc33]Speaker：[-]Anyone at the forge?\\n[00cc33]Speaker：[-]Hello, city!\"\"]", heard);
            }
            finally
            {
                Programs.Stop(server);
            }
        }
    }
}
