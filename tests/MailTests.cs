using System;
using System.Diagnostics;
using System.Threading.Tasks;
using Xunit;

namespace Tests
{
    /// <summary>
    /// A new role's mailbox, from the start against the server stand-in: the tool bar's Jianghu
    /// button lists the two mails the server put there, the welcome mail's gift joins the bag, the
    /// second mail is read and clearing the read mail empties the box.
    /// </summary>
    [Collection("GameServer")]
    public class MailTests
    {
        private const string Mail = "UserInterface/UIRoot(Clone)/Window/JianghuWindow(Clone)/Mail/";

        [Fact]
        public async Task MailsAreReadTheGiftTakenOnceAndReadMailCleared()
        {
            Process server = await Programs.StartServer();
            try
            {
                string output = await Programs.RunGame(
                    Programs.EnterCity("mailer", "Mailer") + "screen\n" +
                    "click UserInterface/UIRoot(Clone)/HUD/ToolBarWindow(Clone)/Vertical/Jianghu\nwait 30\nscreen\n" +
                    "click " + Mail + "Body/Attachments/Take\nwait 30\nscreen\n" +
                    "click " + Mail + "Emails/Email1\nwait 30\nscreen\n" +
                    "click " + Mail + "Clear\nwait 10\nclick UserInterface/UIRoot(Clone)/MsgBox/MsgBoxWindow(Clone)/HOkCanel/Ok\nwait 30\nscreen\nquit\n");
                string[] screens = output.Split("\nAppStarter [");
                Assert.Equal(6, screens.Length);

                Assert.Contains("Jianghu [UIEventDispatcher]\n            Tag", screens[1]);
                Assert.Contains("Label [UILabel \"\"Welcome, Mailer!", screens[2]);
                Assert.Contains("Name [UILabel \"\"[FFFFFF]Herbal Tonic\"\"]", screens[2]);
                Assert.Contains("Take [UIEventDispatcher]", screens[2]);
                Assert.DoesNotContain("Take [UIEventDispatcher]", screens[3]);
                Assert.Contains("Title [UILabel \"\"Talk to the world\"\"]\n            Text", screens[4]);
                Assert.DoesNotContain("\"\"Unread\"\"", screens[4]);
                Assert.DoesNotContain("Jianghu [UIEventDispatcher]\n            Tag", screens[4]);
                Assert.Contains("NoEmail [UILabel \"\"No mail.\"\"", screens[5]);
                Assert.DoesNotContain("Email0", screens[5]);

                // Clearing with OK takes what read mail still holds: the gift taken before stays taken.
                string line = await Programs.ServerLine(server, "^DeleteReadedEmail");
                Assert.Matches(@"^DeleteReadedEmail 1 of role \d+: 0 mails left \(the bag holds 20001 x2, 20002 x1\)$", line);
            }
            finally
            {
                Programs.Stop(server);
            }
        }
    }
}
