using System;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The start-up as the program joins it, in child processes (the engine's state is static):
    /// the server stand-in on the port AppSetting names, then start.dll, whose AppStarter creates
    /// World, which loads its tables, changes to the login scene and asks the account server.
    /// </summary>
    [Collection("GameServer")]
    public class GameWorldTests
    {
        [Fact]
        public async Task StartReachesLoginWindowWithAccountAndPasswordInputs()
        {
            string root = AppContext.BaseDirectory;
            while (!Directory.Exists(Path.Combine(root, "stubs", "GameServer")))
                root = Path.GetDirectoryName(root);

            Process server = Run(root, "run --project stubs/GameServer -- 7100");
            Process game = null;
            try
            {
                string line;
                do
                    line = await server.StandardOutput.ReadLineAsync().WaitAsync(TimeSpan.FromSeconds(120));
                while (line != null && !line.StartsWith("GameServer listening"));
                Assert.NotNull(line);

                game = Run(root, "\"" + Path.Combine(AppContext.BaseDirectory, "start.dll") + "\"");
                game.StandardInput.Write("wait 300\nscreen\nquit\n");
                game.StandardInput.Close();
                string screen = await game.StandardOutput.ReadToEndAsync().WaitAsync(TimeSpan.FromSeconds(120));

                Assert.Contains("LoginWindow(Clone) [LoginWindow]", screen);
                Assert.Matches(@"\n +DebugRoot\n +Account \[UIInput[^\n]*\n +PassWord \[UIInput", screen);
            }
            finally
            {
                foreach (Process p in new[] { game, server })
                    if (p != null && !p.HasExited)
                        p.Kill(true);
            }
        }

        private static Process Run(string root, string arguments)
        {
            ProcessStartInfo info = new ProcessStartInfo("dotnet", arguments);
            info.WorkingDirectory = root;
            info.UseShellExecute = false;
            info.RedirectStandardInput = true;
            info.RedirectStandardOutput = true;
            return Process.Start(info);
        }
    }
}
