using System.Collections.Generic;
using System.Text.Json.Nodes;
using Evtedor.GlobalMap;
using Evtedor.Gui.Controllers;
using LocalServer;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

namespace Evtedor.Tests
{
    /// <summary>
    /// The heroes from the started game, at the hero who leads the training ground's squad: the
    /// hero selection, the hero info, its place on the base, a boost (and one the player can't pay), a fallen hero's
    /// revival, and the tomb a hero fallen defending the base leaves. The player's base has a training ground (item 4,
    /// its squad) and a mercenary center (item 5), in the state served to this player only.
    /// </summary>
    [Collection("Engine")]
    public class HeroJobTests : System.IDisposable
    {
        // The started game is cleared after each test, so its queue doesn't go on sending.
        public void Dispose()
        {
            EngineHost.Reset();
        }

        private static JsonObject Item(int id, string defId, int x, int y)
        {
            return new JsonObject
            {
                ["itemId"] = id, ["defId"] = defId, ["level"] = 0,
                ["coords"] = new JsonObject { ["x"] = x, ["y"] = y },
                ["state"] = new JsonObject { ["stateId"] = "idle", ["startTime"] = 0, ["endTime"] = 0 }
            };
        }

        // Starts the game with the ground's squad led by the hero named (or none); change changes
        // the player's served state first.
        internal static GameServer Start(string squadHero, System.Action<JsonNode> change = null)
        {
            EngineHost.Reset();
            var server = GameServer.Start();
            var player = server.World.FindPlayer((string)server.World.Handle("/auth", new Dictionary<string, string>())["userId"]);
            var map = player.State["map"];
            map["items"]["4"] = Item(4, "trainingGround", 16, 16);
            map["items"]["4"]["slotId"] = "slot1";
            map["items"]["5"] = Item(5, "mercenaryCenter", 4, 16);
            map["lastItemId"] = 5;
            player.State["self"]["squads"]["4"] = new JsonObject { ["heroId"] = squadHero, ["units"] = new JsonObject { ["defId"] = "tank", ["count"] = 5 } };
            if (change != null)
            {
                change(player.State);
            }
            PlayerPrefs.SetString("userId", player.UserId);
            StartTests.BootToMainScreen();
            StartTests.EndTutorial();
            return server;
        }

        // Taps the hero at the training ground, then the button its menu shows.
        internal static void TapHeroMenu(string button)
        {
            EngineHost.Click(GameObject.Find("TrainingGroundHeroContainer(Clone)"));
            EngineHost.Click(StartTests.RunUntil(() => GameObject.Find(button)).transform.Find("_button").gameObject);
            EngineHost.Step();
        }

        // The boost dialog from the hero's menu, hero2 offered for hero1, and the confirmation.
        private static void BoostWithHero2()
        {
            TapHeroMenu("BoostHero");
            EngineHost.Click(StartTests.RunUntil(() => GameObject.Find("BoostHeroSacrifice(Clone)")));
            EngineHost.Click(Object.FindObjectOfType<BoostHeroDialog>().transform.Find("_boostButton").gameObject);
            var confirm = StartTests.RunUntil(() => Object.FindObjectOfType<SimpleDialog>());
            EngineHost.Click(confirm.transform.Find("_yesButton").gameObject);
            EngineHost.Step();
        }

        [Fact]
        public void TheHeroChosenAtTheTrainingGroundLeadsItsSquad()
        {
            using (Start(null))
            {
                TapHeroMenu("ChangeHero");
                EngineHost.Click(StartTests.RunUntil(() => GameObject.Find("hero2")));
                EngineHost.Step();

                Assert.Equal("hero2", StartTests.DataCenter.SquadsModel.Squads[4].heroId);
                Assert.Null(Object.FindObjectOfType<ScreenHeroSelect>());
            }
        }

        [Fact]
        public void TheHerosInfoShowsItsLevelAndStats()
        {
            using (Start("hero1"))
            {
                TapHeroMenu("Info");

                Assert.NotNull(Object.FindObjectOfType<InfoHeroDialog>());
                var screen = EngineHost.DescribeScreen();
                Assert.Contains("_title \"HERO\"", screen);
                Assert.Contains("_value \"1/3\"", screen);
                Assert.Contains("_value \"500\"", screen);
            }
        }

        [Fact]
        public void AHeroPlacedOnTheBaseFromItsInfoStandsWhereTheToolIsAccepted()
        {
            using (Start("hero1"))
            {
                TapHeroMenu("Info");
                EngineHost.Click(Object.FindObjectOfType<InfoHeroDialog>().transform.Find("_placeButton").gameObject);
                // The hero leads the squad: the dialog's change-place button moves it.
                var busy = StartTests.RunUntil(() => Object.FindObjectOfType<SimpleDialog>());
                EngineHost.Click(busy.transform.Find("_noButton").gameObject);
                BuildingJobTests.TapMenuButton("Accept");

                // The hero left the squad for its place on the base.
                Assert.Equal(1, StartTests.DataCenter.MapModel.GetMapItemsCount("heroPlace"));
                Assert.Null(StartTests.DataCenter.SquadsModel.Squads[4].heroId);
            }
        }

        [Fact]
        public void AHeroBoostedWithAnotherHeroRisesALevelForItsGold()
        {
            using (Start("hero1"))
            {
                BoostWithHero2();

                var self = StartTests.DataCenter.Data.self;
                Assert.Equal(1, self.heroes["hero1"].level);
                Assert.False(self.heroes.ContainsKey("hero2"));
                Assert.Equal(500, self.player.resources["gold"]);
                // The dialog's card shows the risen stats (from 500 health and 50 attack).
                var screen = EngineHost.DescribeScreen();
                Assert.Contains("_healthText \"550\"", screen);
                Assert.Contains("_damageText \"55\"", screen);
            }
        }

        [Fact]
        public void AHeroFallenInBattleIsDeadOnTheBaseAndIsRevivedForRealFromItsMenu()
        {
            using (Start("hero1"))
            {
                // The key c5 is explored, and its occupiers' base attacked with hero1's squad: the
                // squad falls to the last, its hero too.
                GlobalMapJobTests.TapBackToTheGlobalMap();
                GlobalMapJobTests.TapCell(0, 1);
                EngineHost.Click(GlobalMapJobTests.Shown("OpenButton"));
                StartTests.RunUntil(() => GameObject.Find("c5")?.GetComponent<KeyView>());
                BattleClientTests.AttackTheEnemyFromTheMap("c5", "npc_c5", squad: "Squad4");
                Assert.False(evtedor.battle.State.instance.result.victory);
                EngineHost.Click(GameObject.Find("CloseButton"));

                // Back home, the hero is dead.
                GlobalMapJobTests.GoHome();
                Assert.True(StartTests.DataCenter.HeroesModel.GetHero("hero1").Dead);
                TapHeroMenu("SpeedUp");
                var dialog = StartTests.RunUntil(() => Object.FindObjectOfType<SimpleDialog>());
                EngineHost.Click(dialog.transform.Find("_okButton").gameObject);
                EngineHost.Step();

                var self = StartTests.DataCenter.Data.self;
                Assert.Null(self.heroes["hero1"].deathEndTime);
                Assert.False(StartTests.DataCenter.HeroesModel.GetHero("hero1").Dead);
                Assert.True(self.player.resources["real"] < 20);
            }
        }

        [Fact]
        public void AHeroFallenDefendingTheBaseLeavesATombTappedThereForItsReal()
        {
            EngineHost.Reset();
            using (GameServer.Start())
            {
                // A new player attacks the enemy of its cell c2, whose hero stands on its base.
                GlobalMapJobTests.OpenGlobalMap();
                BattleClientTests.AttackTheEnemyFromTheMap();

                // The enemy's game: the battle's result leaves the hero's tomb (item 6) on its base.
                EngineHost.Reset();
                PlayerPrefs.SetString("userId", "enemy");
                StartTests.BootToMainScreen();
                Time.timeScale = 100;
                var tomb = StartTests.RunUntil(() => GameObject.Find("heroTomb_6"));
                var self = StartTests.DataCenter.Data.self;
                var real = self.player.resources["real"];
                EngineHost.Click(tomb);
                EngineHost.Step();

                Assert.Null(GameObject.Find("heroTomb_6"));
                Assert.False(StartTests.DataCenter.Data.map.items.ContainsKey(6));
                Assert.Equal(real + 5, self.player.resources["real"]);
            }
        }

        [Fact]
        public void ABoostThePlayerCantPayIsNotDoneAndThePremiumMarketOpens()
        {
            // A player with 100 gold and no real.
            using (Start("hero1", state => state["self"]["player"]["resources"] = new JsonObject { ["gold"] = 100, ["oil"] = 500, ["real"] = 0 }))
            {
                BoostWithHero2();
                // The gold short would cost real the player hasn't.
                var dialog = StartTests.RunUntil(() => Object.FindObjectOfType<SimpleDialog>());
                EngineHost.Click(dialog.transform.Find("_okButton").gameObject);
                EngineHost.Step();

                var self = StartTests.DataCenter.Data.self;
                Assert.Equal(0, self.heroes["hero1"].level);
                Assert.True(self.heroes.ContainsKey("hero2"));
                Assert.Equal(100, self.player.resources["gold"]);
                Assert.NotNull(StartTests.RunUntil(() => Object.FindObjectOfType<ScreenMarket>()));
            }
        }
    }
}
