using System.Linq;
using System.Reflection;
using Evtedor.Gui.Controllers;
using Evtedor.SharedLogic;
using LocalServer;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

namespace Evtedor.Tests
{
    /// <summary>
    /// The tutorial of a new player, from the boot to its end by the player's taps, and the game of
    /// a player past it, whose later stages (started by a building or a battle) end and give the game back.
    /// </summary>
    [Collection("Engine")]
    public class TutorialTests
    {
        private static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }

        // A new player's device: no player or commands kept from an earlier game.
        private static void NewDevice()
        {
            PlayerPrefs.DeleteAll();
        }

        [Fact]
        public void A_new_player_goes_through_the_tutorial_from_its_first_stage_to_its_end_by_taps()
        {
            EngineHost.Reset();
            NewDevice();
            using (var server = GameServer.Start())
            {
                // The world has a new player start with the tutorial battle, the first stage's
                // message over it.
                EngineHost.LoadScene("Start");
                Assert.NotNull(StartTests.RunUntil(() => EngineHost.DescribeScreen().Contains("\"Commander, the enemy is here! Watch our army drive them back.\"")
                    ? Object.FindObjectOfType<ScreenBattle>() : null));

                // After it the base: the battle's stage is skipped and the next opens the name
                // dialog, the only button let through, with the tutorial's message.
                var logic = Field<ISharedLogic>(StartTests.RunUntil(() => Object.FindObjectOfType<ScreenMain>()), "_logic");
                var player = server.World.FindPlayer(logic.Data.self.userId);
                Assert.NotNull(GameObject.Find("headquarters_1"));
                Assert.Equal("stage1", logic.Data.self.tutorialStage);
                var dialog = Object.FindObjectOfType<NameDialog>();
                Assert.NotNull(dialog);
                Assert.Contains("\"Well fought! Now tell us your name, commander.\"", EngineHost.DescribeScreen());
                var done = dialog.transform.Find("Done").gameObject;
                Assert.NotNull(done.GetComponent<Image>().material);

                // The other buttons are locked: a second after its tap, the base's back button hasn't
                // opened the global map.
                EngineHost.Click(Object.FindObjectOfType<ScreenLocal>().transform.Find("BackButton").gameObject);
                for (var i = 0; i < 30; i++)
                {
                    EngineHost.Step();
                }
                Assert.Null(Object.FindObjectOfType<ScreenGlobal>());

                // No name typed: the tap does nothing.
                EngineHost.Click(done);
                Assert.Equal("stage1", logic.Data.self.tutorialStage);

                dialog.transform.Find("Name").GetComponent<InputField>().text = "Rex";
                EngineHost.Click(done);

                EngineHost.Step();
                Assert.Equal("Rex", logic.Data.self.player.name);
                Assert.Null(logic.Data.self.tutorialStage);
                Assert.Null(Object.FindObjectOfType<NameDialog>());
                Assert.DoesNotContain("Well fought", EngineHost.DescribeScreen());
                // The server has the name and the tutorial's end.
                Assert.NotNull(StartTests.RunUntil(() => player.Commands.FirstOrDefault(c => (string)c["name"] == "setPlayerName")));
                Assert.Contains(player.Commands, c => (string)c["name"] == "skipTutorStage");
            }
        }

        [Fact]
        public void A_player_past_the_tutorial_comes_back_to_the_base_without_it()
        {
            EngineHost.Reset();
            NewDevice();
            using (var server = GameServer.Start())
            {
                var logic = Field<ISharedLogic>(StartTests.BootToMainScreen(), "_logic");
                var player = server.World.FindPlayer(logic.Data.self.userId);
                StartTests.EndTutorial();
                Assert.NotNull(StartTests.RunUntil(() => player.Commands.FirstOrDefault(c => (string)c["name"] == "setPlayerName")));

                // The game played again by the same player.
                EngineHost.Reset();
                logic = Field<ISharedLogic>(StartTests.BootToMainScreen(), "_logic");

                Assert.Equal(player.UserId, logic.Data.self.userId);
                Assert.Null(logic.Data.self.tutorialStage);
                Assert.False(Field<DataCenter>(Object.FindObjectOfType<ScreenMain>(), "_dataCenter").Tutorial.IsTutorActive);
                Assert.Null(Object.FindObjectOfType<NameDialog>());
                Assert.Equal("Rex", logic.Data.self.player.name);
            }
        }

        [Fact]
        public void The_task_lists_advice_shows_what_to_do_next_and_its_goto_opens_the_market_there()
        {
            EngineHost.Reset();
            NewDevice();
            using (GameServer.Start())
            {
                var screen = StartTests.BootToMainScreen();
                StartTests.EndTutorial();
                EngineHost.Step();
                EngineHost.Click(screen.transform.Find("_taskList/_openButton").gameObject);
                // The list slides open in 0.3 s.
                var opened = Time.time + 0.3f;
                StartTests.RunUntil(() => Time.time > opened ? screen : null);

                // The first map item the player can build: the gold mine.
                var advice = screen.transform.Find("_taskList/_advice");
                Assert.Equal("Build a Gold mine", advice.Find("_adviceText").GetComponent<Text>().text);
                EngineHost.Click(advice.gameObject);
                Assert.Contains("\"A Gold mine makes your base stronger. Find it in the market.\"", EngineHost.DescribeScreen());

                EngineHost.Click(advice.Find("_adviceTooltip/_gotoButton").gameObject);
                var market = StartTests.RunUntil(() => Object.FindObjectOfType<ScreenMarket>());
                Assert.NotNull(market);
                Assert.Contains("goldGenerator", EngineHost.DescribeScreen());
            }
        }

        [Fact]
        public void After_a_mercenary_center_is_built_the_markets_cards_still_give_their_tool()
        {
            EngineHost.Reset();
            NewDevice();
            using (GameServer.Start())
            {
                StartTests.BootToMainScreen();
                StartTests.EndTutorial();
                BuildingJobTests.BuildFromTheSupportMarket("mercenaryCenter");
                Assert.Equal("idle", StartTests.DataCenter.MapModel.GetMapItem(5).State.stateId);

                // The boost stage its end starts is done, and the base's buttons answer again.
                Assert.Null(StartTests.Logic.Data.self.tutorialStage);
                BuildingJobTests.TapMarketCard("EconomyMarketButton", "goldGenerator");
                Assert.NotNull(StartTests.RunUntil(() => GameObject.Find("goldGenerator_tool")));
            }
        }

        [Fact]
        public void A_battle_lost_on_a_players_base_ends_in_the_end_dialog_and_back_on_the_map()
        {
            EngineHost.Reset();
            NewDevice();
            using (var server = GameServer.Start())
            {
                // A new training ground's squad is empty: the lost battle starts strengthenSquad0 too.
                ArmyJobTests.BuildATrainingGround();
                GlobalMapJobTests.TapBackToTheGlobalMap();
                var dialog = BattleClientTests.AttackTheEnemyFromTheMap(retreat: true);

                Assert.NotNull(dialog);
                Assert.Null(StartTests.Logic.Data.self.tutorialStage);
                EngineHost.Click(GameObject.Find("CloseButton"));
                Assert.NotNull(StartTests.RunUntil(() => Object.FindObjectOfType<ScreenGlobal>()));

                // Home, the base's back button takes the player to the map again.
                var home = GlobalMapJobTests.GoHome();
                Assert.NotNull(StartTests.RunUntil(() => GameStateManager.GameState.IsOurLocation ? home : null));
                EngineHost.Click(home.transform.Find("BackButton").gameObject);
                Assert.NotNull(StartTests.RunUntil(() => GameStateManager.GameState.IsGlobalMap ? home : null));
                // Both stages ran and ended on the server too.
                var player = server.World.FindPlayer(StartTests.Logic.Data.self.userId);
                Assert.True(StartTests.RunUntilTheServerHolds(() => player.State["self"]["tutorialStagesDone"].ToString().Contains("loseRealPlayer0")));
                Assert.Contains("strengthenSquad0", player.State["self"]["tutorialStagesDone"].ToString());
                Assert.Null(player.State["self"]["tutorialStage"]);
            }
        }
    }
}
