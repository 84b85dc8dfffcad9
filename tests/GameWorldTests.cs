using System.Diagnostics;
using System.Threading.Tasks;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The start-up as the program joins it: start.dll's AppStarter creates World, which loads its
    /// tables, changes to the login scene and asks the account server, whose reply shows the
    /// login part of LoginWindow.
    /// </summary>
    [Collection("GameServer")]
    public class GameWorldTests
    {
        [Fact]
        public async Task StartReachesLoginWindowWithAccountAndPasswordInputs()
        {
            Process server = await Programs.StartServer();
            try
            {
                string screen = await Programs.RunGame("wait 300\nscreen\nquit\n");

                Assert.Contains("LoginWindow(Clone) [LoginWindow]", screen);
                Assert.Matches(@"\n +DebugRoot\n +Account \[UIInput[^\n]*\n +PassWord \[UIInput", screen);
            }
            finally
            {
                Programs.Stop(server);
            }
        }
    }
}
