using System;
using System.Diagnostics;
using System.Threading.Tasks;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The activity window from the city against the server stand-in: the feast's meal open at this
    /// hour gives its dish once, a second take of it and the closed meal are refused; the treasure
    /// bowl's silver is taken once; the dragon tower's first floor is fought and won, and its
    /// stairs lead to the second.
    /// </summary>
    [Collection("GameServer")]
    public class ActivityTests
    {
        private const string Window = "UserInterface/UIRoot(Clone)/Window/ActivityWindow(Clone)/";

        [Fact]
        public async Task TakesTheOpenMealOnce()
        {
            // The meals' hours (ActivityCfg row 4) are counted as the client counts them, the
            // local hour plus 8: the first meal 8:00-19:59, the second 20:00-31:59.
            int open = DateTime.Now.Hour + 8 < 20 ? 0 : 1;
            string[] meals = { "Lunch", "Dinner" };
            Process server = await Programs.StartServer();
            try
            {
                // The open meal last, so that its prompt still shows on the screen after it.
                string eatBoth = "click " + Window + "Eat/" + meals[1 - open] + "\nwait 30\nclick " + Window + "Eat/" + meals[open] + "\nwait 30\n";
                string output = await Programs.RunGame(Programs.EnterCity("diner", "Diner") +
                    "click UserInterface/UIRoot(Clone)/HUD/SafeHUDWindow(Clone)/TopRight/Activity\nwait 30\n" +
                    "click " + Window + "List/Item3\nwait 10\n" + eatBoth + "screen\n" + eatBoth + "quit\n");
                string[] screens = output.Split("\nAppStarter [");
                Assert.Equal(2, screens.Length);
                Assert.Contains(meals[open] + " [FoodTextureStatus, BoxCollider, UIEventDispatcher]\n            Eaten [UISprite", screens[1]);
                Assert.Contains((open == 0 ? "Roast Chicken" : "Braised Duck") + " X 1", screens[1]);

                string refused = ": " + (short)ErrorNoDefs.RET_ACTIVITY_NOT_ALLOW;
                string[] expected = { refused, ": 0", refused, refused };
                foreach (string end in expected)
                {
                    string line = await Programs.ServerLine(server, @"^EatChickenActivity\(");
                    Assert.EndsWith(end, line);
                }
            }
            finally
            {
                Programs.Stop(server);
            }
        }

        [Fact]
        public async Task TakesTheBowlsSilverOnce()
        {
            // The bowl (SceneCfg 24001) falls to the touches; its silver (level 1: 110 x 10 at
            // the first day's 100 %) waits in the city and is taken once, the button then going
            // back to a gathering that waits for its time.
            string hit = string.Concat(System.Linq.Enumerable.Repeat("touch 640 312\nwait 20\n", 20));
            string activity = "click UserInterface/UIRoot(Clone)/HUD/SafeHUDWindow(Clone)/TopRight/Activity\nwait 30\n";
            Process server = await Programs.StartServer();
            try
            {
                string output = await Programs.RunGame(Programs.EnterCity("gatherer", "Gatherer") + Programs.FirstGuide + activity +
                    "click " + Window + "JBP/Go\nwait 240\n" + hit + "wait 300\n" + activity + "screen\n" +
                    "click " + Window + "JBP/Go\nwait 30\nclick " + Window + "JBP/Go\nwait 30\nscreen\nquit\n");
                Assert.Contains("Money [UILabel \"\"X1100\"\"]", output);
                Assert.EndsWith(": 0", await Programs.ServerLine(server, @"^CheckActivityComplete\(True\)"));
                Assert.EndsWith(": 0", await Programs.ServerLine(server, @"^SelectActivityReward\(0, 100\)"));
                Assert.Contains("CD时间未到", output.Substring(output.LastIndexOf("\nAppStarter [")));
            }
            finally
            {
                Programs.Stop(server);
            }
        }

        [Fact]
        public async Task ClimbsTheDragonTower()
        {
            string attack = string.Concat(System.Linq.Enumerable.Repeat("touch 640 294\nwait 20\n", 14));
            Process server = await Programs.StartServer();
            try
            {
                string output = await Programs.RunGame(Programs.EnterCity("climber", "Climber") + Programs.FirstGuide +
                    "click UserInterface/UIRoot(Clone)/HUD/SafeHUDWindow(Clone)/TopRight/Activity\nwait 30\n" +
                    "click " + Window + "List/Item2\nwait 10\nclick " + Window + "DF/Enter\nwait 240\nscreen\n" +
                    "click UserInterface/UIRoot(Clone)/Window/DFActivityMainWindow(Clone)/Next\nwait 10\n" + attack +
                    "wait 60\ntouch 640 312\nwait 240\nquit\n");
                Assert.Contains("DFActivityMainWindow(Clone) [DFActivityMainWindow]\n        Floor [UILabel \"\"当前 1 层\"\"]", output);
                Assert.EndsWith(": 0", await Programs.ServerLine(server, @"^CheckActivityComplete\(True\)"));
                Assert.EndsWith(": 0", await Programs.ServerLine(server, @"^TransportDragonActivityRoom\("));
                await Programs.ServerLine(server, @"^RPC MonsterHasBeenAdded\(-?\d+, \d+, 2\)");
            }
            finally
            {
                Programs.Stop(server);
            }
        }
    }
}
