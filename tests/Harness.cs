using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using CoreSystem.App;
using CoreSystem.Asset;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The AppStarter as the starting scene holds it (Resource loader), for tests that run the
    /// engine in this process. It starts one only if none runs, and on Dispose leaves the process
    /// unstarted again, so CoreSystemTests can start its own in any order.
    /// </summary>
    public sealed class StartedApp : IDisposable
    {
        private readonly GameObject m_Starter;

        public StartedApp()
        {
            if (AppStarter.IsStart())
                return;
            m_Starter = new GameObject("AppStarter");
            m_Starter.SetActive(false);
            AppStarter starter = m_Starter.AddComponent<AppStarter>();
            starter.appClass = "Tests.NoSuchEntryClass";
            starter.platformSettings.Add(new AppStarter.PlatformSetting { platform = Application.platform, assetLoader = AssetLoaderType.Resource });
            m_Starter.SetActive(true);
            PlayerLoop.RunFrame();
        }

        public void Dispose()
        {
            if (m_Starter != null)
                Stop(m_Starter);
        }

        /// <summary>
        /// Destroys the starter's object and shuts its asset manager down, leaving the process
        /// unstarted.
        /// </summary>
        public static void Stop(GameObject starter)
        {
            UnityEngine.Object.Destroy(starter);
            PlayerLoop.RunFrame();
            AssetManager.Shutdown();
            typeof(AppStarter).GetField("ms_Instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }
    }

    /// <summary>
    /// The two programs a player runs, as child processes (the engine's state is static): the
    /// server stand-in on the port AppSetting names, and the game fed input lines on its stdin.
    /// </summary>
    public static class Programs
    {
        public const string ServerPort = "7100";
        private static readonly TimeSpan ms_Timeout = TimeSpan.FromSeconds(300);

        /// <summary>
        /// Starts the server and returns once it listens.
        /// </summary>
        public static async Task<Process> StartServer()
        {
            Process server = Run("GameServer.dll " + ServerPort);
            string line;
            do
                line = await server.StandardOutput.ReadLineAsync().WaitAsync(ms_Timeout);
            while (line != null && !line.StartsWith("GameServer listening"));
            Assert.NotNull(line);
            return server;
        }

        /// <summary>
        /// Runs the game with these input lines and returns all it printed.
        /// </summary>
        public static async Task<string> RunGame(string input)
        {
            Process game = Run("start.dll");
            try
            {
                game.StandardInput.Write(input);
                game.StandardInput.Close();
                return await game.StandardOutput.ReadToEndAsync().WaitAsync(ms_Timeout);
            }
            finally
            {
                Stop(game);
            }
        }

        /// <summary>
        /// The input lines that take a new account from the game's start into the city: choose
        /// the server, log in, create the role with this name, pick the second companion, enter.
        /// </summary>
        public static string EnterCity(string account, string role)
        {
            const string Login = "UserInterface/UIRoot(Clone)/Window/LoginWindow(Clone)/DebugRoot/";
            return "wait 300\nclick " + Login + "ServerSelect\nwait 30\n" +
                "click UserInterface/UIRoot(Clone)/Popup/ServerSelectWindow(Clone)/Servers/Server0\n" +
                "type " + Login + "Account " + account + "\ntype " + Login + "PassWord secret\nclick " + Login + "Login\nwait 90\n" +
                "type UserInterface/UIRoot(Clone)/Window/CreateWindow(Clone)/RoleName " + role + "\n" +
                "click UserInterface/UIRoot(Clone)/Window/CreateWindow(Clone)/Create\nwait 90\n" +
                "click UserInterface/UIRoot(Clone)/Window/SelectWindow(Clone)/Servant1\n" +
                "click UserInterface/UIRoot(Clone)/Window/SelectWindow(Clone)/Create\nwait 300\n";
        }

        /// <summary>
        /// The input lines of the first guide's three taps in the city, which open the servant's
        /// tap attack.
        /// </summary>
        public const string FirstGuide = "click UserInterface/UIRoot(Clone)/Topmost/OpGuideWindow(Clone)/Trigger\nwait 30\n" +
            "click UserInterface/UIRoot(Clone)/Topmost/OpGuideWindow(Clone)/Trigger\nwait 30\n" +
            "click UserInterface/UIRoot(Clone)/Topmost/OpGuideWindow(Clone)/Trigger\nwait 30\n";

        /// <summary>
        /// The server's next line of its log that matches this pattern; fails when none comes
        /// within that many seconds of the line before.
        /// </summary>
        public static async Task<string> ServerLine(Process server, string pattern, int seconds = 10)
        {
            string line;
            do
                line = await server.StandardOutput.ReadLineAsync().WaitAsync(TimeSpan.FromSeconds(seconds));
            while (line != null && !Regex.IsMatch(line, pattern));
            Assert.NotNull(line);
            return line;
        }

        public static void Stop(Process process)
        {
            if (process != null && !process.HasExited)
                process.Kill(true);
        }

        private static Process Run(string arguments)
        {
            ProcessStartInfo info = new ProcessStartInfo("dotnet", arguments);
            info.WorkingDirectory = AppContext.BaseDirectory;
            info.UseShellExecute = false;
            info.RedirectStandardInput = true;
            info.RedirectStandardOutput = true;
            return Process.Start(info);
        }
    }
}
