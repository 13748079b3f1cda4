using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using Evtedor.Gui.Controllers;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.SharedLogic;
using LocalServer;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

namespace Evtedor.Tests
{
    [Collection("Engine")]
    public class StartTests
    {
        // Steps the player loop, as the example does, until the wanted object shows or 30 s pass.
        internal static T RunUntil<T>(Func<T> find) where T : class
        {
            var clock = Stopwatch.StartNew();
            T found;
            while ((found = find()) == null && clock.Elapsed.TotalSeconds < 30)
            {
                EngineHost.Step();
                Thread.Sleep(5);
            }
            return found;
        }

        // Steps a second a frame, so the game's queue pings and sends its commands, until the
        // server holds what is wanted or 30 s pass.
        internal static bool RunUntilTheServerHolds(Func<bool> held)
        {
            return RunUntil(() =>
            {
                EngineHost.Step(1f);
                return held() ? string.Empty : null;
            }) != null;
        }

        // The started game's data, as the game's classes share it.
        internal static DataCenter DataCenter
        {
            get { return (DataCenter)typeof(GameStateManager).GetField("_dataCenter", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null); }
        }

        // The started game's shared logic.
        internal static ISharedLogic Logic
        {
            get { return (ISharedLogic)typeof(GameStateManager).GetField("_sharedLogic", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null); }
        }

        // What a resource bar of the main screen was given (its text reaches it as the bar fills).
        internal static long ShownValue(ScreenMain screen, string bar)
        {
            var progress = screen.transform.Find(bar).GetComponent<ProgresBase>();
            return (long)typeof(ProgresBase).GetField("_currentValue", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(progress);
        }

        // The host's part of the start: the start scene (the boot object), then frames until the main
        // screen is up. The device keeps no batch of an earlier test's player, which the server refuses.
        internal static ScreenMain BootToMainScreen()
        {
            PlayerPrefs.DeleteKey("batch");
            EngineHost.LoadScene("Start");
            var screen = RunUntil(() => Object.FindObjectOfType<ScreenMain>());
            Assert.NotNull(screen);
            return screen;
        }

        // A new player's tutorial played to its end, as a player must before the buttons it locks
        // answer: a name typed in the dialog it opens and the dialog's done button tapped.
        internal static void EndTutorial()
        {
            var dialog = Object.FindObjectOfType<NameDialog>();
            dialog.transform.Find("Name").GetComponent<UnityEngine.UI.InputField>().text = "Rex";
            EngineHost.Click(dialog.transform.Find("Done").gameObject);
        }

        [Fact]
        public void From_the_boot_object_the_game_loads_the_players_base_and_shows_its_resources()
        {
            EngineHost.Reset();
            using (GameServer.Start())
            {
                var screen = BootToMainScreen();

                // The base's items from the served state stand on the location.
                Assert.NotNull(GameObject.Find("headquarters_1"));
                Assert.Equal(1500L, ShownValue(screen, "_gold"));

                // Past the tutorial the player reads the amounts: gold and oil on their bars
                // (which fill over a second), the gems, and the builders free of all.
                EndTutorial();
                var expected = new[] {"1 500", "500", "20", "2/2"};
                string[] shown = null;
                RunUntil(() => (shown = new[] {"_gold", "_oil", "_real", "_builders"}
                    .Select(bar => screen.transform.Find(bar + "/_valueText").GetComponent<UnityEngine.UI.Text>().text).ToArray())
                    .SequenceEqual(expected) ? shown : null);
                Assert.Equal(expected, shown);
            }
        }

        [Fact]
        public void A_name_given_and_the_game_closed_at_once_is_the_players_at_the_next_start()
        {
            EngineHost.Reset();
            PlayerPrefs.DeleteAll();
            using (GameServer.Start())
            {
                BootToMainScreen();
                EndTutorial();

                // Closed before the commands went out: the device keeps them, and the next start
                // sends them first.
                EngineHost.Reset();
                EngineHost.LoadScene("Start");
                var screen = RunUntil(() => Object.FindObjectOfType<ScreenMain>());

                Assert.NotNull(screen);
                Assert.Equal("Rex", screen.transform.Find("_nameText").GetComponent<UnityEngine.UI.Text>().text);
                Assert.Null(Object.FindObjectOfType<NameDialog>());
                Assert.Null(Object.FindObjectOfType<SimpleDialog>());
            }
        }

        [Fact]
        public void With_the_server_down_the_start_ends_in_the_reload_dialog()
        {
            EngineHost.Reset();
            EngineHost.LoadScene("Start");

            var dialog = RunUntil(() => Object.FindObjectOfType<SimpleDialog>());

            Assert.NotNull(dialog);
            // The failed task's code is in the dialog's text.
            Assert.Contains("-AUTH\"", EngineHost.DescribeScreen());
            Assert.Null(Object.FindObjectOfType<ScreenMain>());

            // Its button, once the server is up, starts the game again (the host loads the start
            // scene again, as the example does).
            EngineHost.StartScene = () => EngineHost.LoadScene("Start");
            try
            {
                using (GameServer.Start())
                {
                    EngineHost.Click(dialog.transform.Find("_okButton").gameObject);
                    Assert.NotNull(RunUntil(() => Object.FindObjectOfType<ScreenMain>()));
                }
            }
            finally
            {
                EngineHost.StartScene = null;
            }
        }
    }
}
