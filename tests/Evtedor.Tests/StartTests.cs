using System;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using Evtedor.Gui.Controllers;
using Evtedor.Gui.Controllers.Elements;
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

        [Fact]
        public void From_the_boot_object_the_game_loads_the_players_base_and_shows_its_resources()
        {
            EngineHost.Reset();
            using (GameServer.Start())
            {
                new GameObject("Core").AddComponent<Boot>();

                var screen = RunUntil(() => Object.FindObjectOfType<ScreenMain>());

                Assert.NotNull(screen);
                // The base's items from the served state stand on the location.
                Assert.NotNull(GameObject.Find("headquarters_1"));
                // The blank prefab's bar is the base class, which keeps the value it was given.
                var gold = screen.transform.Find("_gold").GetComponent<ProgresBase>();
                Assert.Equal(1500L, typeof(ProgresBase).GetField("_currentValue", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(gold));
            }
        }

        [Fact]
        public void With_the_server_down_the_start_ends_in_the_reload_dialog()
        {
            EngineHost.Reset();
            new GameObject("Core").AddComponent<Boot>();

            var dialog = RunUntil(() => Object.FindObjectOfType<SimpleDialog>());

            Assert.NotNull(dialog);
            // The failed task's code is in the dialog's text.
            Assert.Contains("-AUTH\"", EngineHost.DescribeScreen());
            Assert.Null(Object.FindObjectOfType<ScreenMain>());
        }
    }
}
