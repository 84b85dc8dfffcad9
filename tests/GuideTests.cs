using System;
using System.Diagnostics;
using System.Threading.Tasks;
using Xunit;

namespace Tests
{
    /// <summary>
    /// A new role's first guide, from the start against the server stand-in: it points at the
    /// role's head, the click there records the guide on the server, and the next steps open a
    /// game function and a skill operation through their windows.
    /// </summary>
    [Collection("GameServer")]
    public class GuideTests
    {
        private const string Trigger = "click UserInterface/UIRoot(Clone)/Topmost/OpGuideWindow(Clone)/Trigger\nwait 30\nscreen\n";

        [Fact]
        public async Task FirstGuideRunsStepByStepAndIsRecorded()
        {
            Process server = await Programs.StartServer();
            try
            {
                string output = await Programs.RunGame(
                    Programs.EnterCity("guided", "Guided") + "screen\n" + Trigger + Trigger + Trigger + "quit\n");
                string[] screens = output.Split("\nAppStarter [");
                Assert.Equal(5, screens.Length);
                Assert.Contains("Head [UITexture \"texture=\", BoxCollider, UIEventDispatcher, StaticGuideElement, UIEventListener]", screens[1]);
                Assert.Contains("OpGuideWindow(Clone) [OpGuideWindow]\n        Trigger", screens[1]);
                Assert.Contains("Title [UILabel \"\"锻造开启\"\"", screens[2]);
                Assert.Contains("Close [BoxCollider, UIEventDispatcher, StaticGuideElement, UIEventListener]", screens[3]);
                Assert.DoesNotContain("FuncEnablePopUpWindow(Clone)", screens[3]);
                Assert.DoesNotContain("OpGuideWindow(Clone)", screens[4]);
                Assert.DoesNotContain("SkillOpenTipsWindow(Clone)", screens[4]);

                await Programs.ServerLine(server, "^CompleteGuide 1 recorded");
            }
            finally
            {
                Programs.Stop(server);
            }
        }
    }
}
