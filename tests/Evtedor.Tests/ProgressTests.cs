using Evtedor.Gui.Controllers;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Views.Common;
using LocalServer;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

namespace Evtedor.Tests
{
    /// <summary>The server keeps what the player did: the next start of the game shows it.</summary>
    [Collection("Engine")]
    public class ProgressTests
    {
        [Fact]
        public void AnUpgradeStartedOnTheBaseIsKeptByTheServerAndShownAtTheNextStart()
        {
            EngineHost.Reset();
            using (var server = GameServer.Start())
            {
                StartTests.BootToMainScreen();
                BuildingJobTests.TapUpgrade(GameObject.Find("goldGenerator_2"));

                // A second a frame: the queue's ping takes the command to the server, which runs it.
                var player = server.World.FindPlayer(PlayerPrefs.GetString("userId"));
                Assert.True(StartTests.RunUntilTheServerHolds(() => (string)player.State["map"]["items"]["2"]["state"]["stateId"] == "upgrade"));

                // The game started again on the same device: the mine upgrades and the oil is spent.
                EngineHost.Reset();
                var screen = StartTests.BootToMainScreen();
                var mine = ((IMapItemView)GameObject.Find("goldGenerator_2").GetComponent<MapItemBase>()).Model;
                Assert.Equal("upgrade", mine.State.stateId);
                Assert.Equal(300L, StartTests.ShownValue(screen, "_oil"));
            }
        }
    }
}
