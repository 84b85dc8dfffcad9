using System.Diagnostics;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The settings window's picture quality, kept in PlayerPrefs across a restart: a first run
    /// changes it, a second run of the program shows the choice and changes it back (leaving the
    /// player's own setting as it was); Escape then ends the program.
    /// </summary>
    [Collection("GameServer")]
    public class SettingsTests
    {
        private const string Root = "UserInterface/UIRoot(Clone)/";
        private const string Login = Root + "Window/LoginWindow(Clone)/DebugRoot/";
        private const string Settings = "click " + Root + "HUD/ToolBarWindow(Clone)/Vertical/System\nwait 10\nscreen\n" +
            "click " + Root + "Window/SettingConfigWindow(Clone)/Display\nwait 5\nscreen\n";

        [Fact]
        public async Task QualityIsKeptAcrossARestart()
        {
            Process server = await Programs.StartServer();
            try
            {
                string first = await Programs.RunGame(Programs.EnterCity("keeper", "Keeper") + Settings + "quit\n");
                string again = await Programs.RunGame("wait 300\nclick " + Login + "ServerSelect\nwait 30\n" +
                    "click " + Root + "Popup/ServerSelectWindow(Clone)/Servers/Server0\n" +
                    "type " + Login + "Account keeper\ntype " + Login + "PassWord secret\nclick " + Login + "Login\nwait 300\n" +
                    Settings + "key Escape\nwait 5\nscreen\n");
                string[] before = Qualities(first);
                string[] after = Qualities(again);
                Assert.Equal(2, before.Length);
                Assert.NotEqual(before[0], before[1]);
                // The last screen is never printed: Escape has ended the program.
                Assert.Equal(new[] { before[1], before[0] }, after);
            }
            finally
            {
                Programs.Stop(server);
            }
        }

        private static string[] Qualities(string output)
        {
            string[] screens = output.Split("\nAppStarter [");
            string[] qualities = new string[screens.Length - 1];
            for (int i = 1; i < screens.Length; ++i)
                qualities[i - 1] = Regex.Match(screens[i], "Display \\[UILabel \"\"(.*?)\"\"").Groups[1].Value;
            return qualities;
        }
    }
}
