using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using Elravan.Locale;
using Evtedor.Gui;
using Evtedor.Gui.Controllers;
using Evtedor.Gui.Controllers.Clans;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Gui.Controllers.PreviewScreens;
using Evtedor.Models;
using Evtedor.Views;
using Evtedor.Views.Common;
using LocalServer;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

namespace Evtedor.Tests
{
    /// <summary>
    /// The clan war from the started game, by taps, the enemy clan played by its leader's
    /// commands: its stages moved on by the defs' times (clan.war.stages), the ships' popups of the
    /// war's map and the previews they open (the enemy carrier's with the hero its leader placed),
    /// the enemy carrier attacked and the won war's reward
    /// brought to the carrier, an attack on an enemy member's base, refused in a stage without
    /// attacks, its end with its window, result and report, over the carrier even from the war's
    /// map, the war's map visited again with one bubble a ship, the way home from it, the carrier
    /// screen's matchmaking stopped.
    /// </summary>
    [Collection("Engine")]
    public class ClanWarJobTests
    {
        // Waits, by the defs' times, until the war is in the stage.
        private static void WaitForStage(string stage)
        {
            Assert.NotNull(StartTests.RunUntil(() => StartTests.Logic.Clan.war?.stage == stage ? StartTests.Logic.Clan : null));
        }

        // The carrier screen's war panel shows the stage.
        private static ClanWarPanel StagePanel(string stage)
        {
            var text = Locale.TryGet("clan_war_stage_" + stage);
            return StartTests.RunUntil(() =>
            {
                var panel = Object.FindObjectOfType<ClanWarPanel>();
                return panel != null && panel.GetComponentsInChildren<Text>().Any(t => t.text == text) ? panel : null;
            });
        }

        // A tap on a ship of the war's map (under its fleet, Good or Evil): its popup.
        private static GameObject ShipPopup(GameObject map, string ship, string popup)
        {
            EngineHost.Click(map.transform.Find("ClanBattleLevel(Clone)/" + ship).gameObject);
            return StartTests.RunUntil(() => GameObject.Find(popup));
        }

        // From the war's map, the enemy leader's ship and its popup's visit button: its preview.
        private static ScreenClanPreview VisitTheEnemyLeader(GameObject map)
        {
            var popup = ShipPopup(map, "Evil/1/LightShip(Clone)", "LightShipGlobalItemPopup");
            EngineHost.Click(popup.transform.Find("_buttonsContainer/_visitButton").gameObject);
            return StartTests.RunUntil(() => Object.FindObjectOfType<ScreenClanPreview>());
        }

        // The enemy leader's preview, and its attack button.
        private static void AttackTheEnemyLeader(GameObject map)
        {
            var preview = VisitTheEnemyLeader(map);
            EngineHost.Click(StartTests.RunUntil(() => preview.transform.Find("AttackButton")).gameObject);
        }

        // The battle, in which the player deploys nothing, played to its end dialog at its time's end.
        private static BattleEndDialog WaitOutTheBattle()
        {
            Assert.NotNull(StartTests.RunUntil(() => GameObject.Find("Squad1")));
            Time.timeScale = 100;
            return StartTests.RunUntil(() => Object.FindObjectOfType<BattleEndDialog>());
        }

        // The game's log of this start, as the device keeps it.
        internal static string GameLog()
        {
            var path = Path.Combine(Application.persistentDataPath, "Logs", "log.txt");
            using (var reader = new StreamReader(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                return reader.ReadToEnd();
        }

        [Fact]
        public void TheWarsStagesMoveOnByTheDefsTimes()
        {
            EngineHost.Reset();
            using (var server = GameServer.Start())
            {
                StartTests.BootToMainScreen();
                ClanJobTests.ClansAtWar(server);
                Assert.NotNull(StagePanel("scout"));
                // The war as matched: the enemy carrier whole at the first multiplier, the
                // members in their order, the begin report naming the enemy clan.
                var matched = StartTests.Logic.Clan.war;
                Assert.Equal(new[] { 10000.0, 1 }, new[] { matched.enemyCarrierHealth, matched.multiplier });
                Assert.Equal(new[] { 0, 1 }, matched.members.Values.Select(m => m.orderId).OrderBy(o => o).ToArray());
                Assert.NotNull(StartTests.RunUntil(() => StartTests.Logic.Data.self.battleReports.Values.FirstOrDefault(r => r.type == "clanWarBegin" && r.aggressorName == "Bears")));
                var clan = server.World.Clans.Get(StartTests.Logic.Clan.id);
                var scoutEnd = (long)clan["war"]["stageEndTime"];

                // At the scout's end the carrier's panel shows the first period, on both sides.
                Assert.NotNull(StagePanel("firstPeriod"));
                var enemy = server.World.Clans.Get((string)clan["war"]["enemyClanId"]);
                Assert.Equal(new[] { "firstPeriod", "firstPeriod" }, new[] { (string)clan["war"]["stage"], (string)enemy["war"]["stage"] });
                Assert.Equal(scoutEnd + 25000, (long)clan["war"]["stageEndTime"]);
                Assert.Equal(scoutEnd + 25000, StartTests.Logic.Clan.war.stageEndTime);
                Assert.Equal(1, StartTests.Logic.Clan.war.members[StartTests.Logic.Data.self.userId].attacksLeft["firstPeriod"]);
            }
        }

        [Fact]
        public void AnAttackInTheScoutStageWhichHasNoAttacksIsRefused()
        {
            EngineHost.Reset();
            using (var server = GameServer.Start())
            {
                StartTests.BootToMainScreen();
                var map = ClanJobTests.WarMap(ClanJobTests.ClansAtWar(server));
                AttackTheEnemyLeader(map);

                var text = Locale.TryGet("clan_unknown_logic_error");
                var dialog = StartTests.RunUntil(() => Object.FindObjectOfType<SimpleDialog>()?.GetComponentsInChildren<Text>().Any(t => t.text == text) == true ? Object.FindObjectOfType<SimpleDialog>() : null);
                Assert.NotNull(dialog);
                Assert.Equal("scout", StartTests.Logic.Clan.war.stage);
                var player = server.World.FindPlayer(StartTests.Logic.Data.self.userId);
                Assert.Contains(player.ServerCommands, c => (string)c["name"] == "attackEnemyClanMember");
                Assert.Null(player.Self["currentBattle"]);

                // Its close takes the player back to the war's map.
                ClanJobTests.Tap(dialog, "_okButton");
                Assert.NotNull(StartTests.RunUntil(() => GameStateManager.GameState.IsClanGlobalMap ? GameObject.Find("ClanGlobalMap") : null));

                // So does the preview's home button, which leaves no preview drawn over the map.
                var preview = VisitTheEnemyLeader(map);
                EngineHost.Click(StartTests.RunUntil(() => preview.transform.Find("_homeButton")).gameObject);
                Assert.NotNull(StartTests.RunUntil(() => GameStateManager.GameState.IsClanGlobalMap ? Object.FindObjectOfType<ScreenWar>() : null));
                Assert.Null(Object.FindObjectOfType<ScreenClanPreview>());
            }
        }

        [Fact]
        public void AnEnemyMembersBaseIsAttackedInTheFirstPeriodAndTheBattleCounted()
        {
            EngineHost.Reset();
            using (var server = GameServer.Start())
            {
                StartTests.BootToMainScreen();
                var map = ClanJobTests.WarMap(ClanJobTests.ClansAtWar(server));
                WaitForStage("firstPeriod");
                AttackTheEnemyLeader(map);
                var dialog = WaitOutTheBattle();
                Assert.NotNull(dialog);

                // The period's attack is used on the leader's base, which held: a defence of its.
                var userId = StartTests.Logic.Data.self.userId;
                var war = server.World.Clans.Get(StartTests.Logic.Clan.id)["war"];
                var leader = server.World.Clans.Get((string)war["enemyClanId"])["war"]["members"].AsObject().First().Value;
                Assert.Equal(0, (int)war["members"][userId]["attacksLeft"]["firstPeriod"]);
                Assert.Equal(0, StartTests.Logic.Clan.war.members[userId].attacksLeft["firstPeriod"]);
                Assert.Equal(new[] { 0, 1 }, new[] { (int)leader["winsCount"], (int)leader["successfullDefenceCount"] });
                Assert.Equal(0, (int)war["members"][userId]["points"]);
                Assert.Null(server.World.FindPlayer(userId).Self["currentBattle"]);
                Assert.NotNull(StartTests.RunUntil(() => StartTests.Logic.Data.self.battleReports.Values.FirstOrDefault(r => r.type == "clanWarBattleBase" && !r.success && r.aggressorId == userId)));

                // Back on the war's map when the war ends, its end window's backdrop leaves the
                // player on the carrier, with no war map, ship or bubble drawn.
                ClanJobTests.Tap(dialog, "CloseButton");
                Assert.NotNull(StartTests.RunUntil(() => Object.FindObjectOfType<ScreenWar>()));
                WaitForStage("secondPeriod");
                EngineHost.Click(StartTests.RunUntil(() => Object.FindObjectOfType<ClanWarEndWindow>() ? Object.FindObjectOfType<Modal>() : null).gameObject);
                Assert.NotNull(StartTests.RunUntil(() => Object.FindObjectOfType<ClanWarEndWindow>() ? null : Object.FindObjectOfType<ScreenCarrierMain>()));
                Assert.True(GameStateManager.GameState.IsCarrier);
                Assert.Null(GameObject.Find("ClanGlobalMap"));
                Assert.Null(Object.FindObjectOfType<ClanShip>());
                Assert.Empty(DynamicCanvas.Instance.ClanGlobalPersistentContainer.GetComponentsInChildren<GlobalItemBubble>());
            }
        }

        [Fact]
        public void TheWarsEndShowsItsWindowResultAndReport()
        {
            EngineHost.Reset();
            using (var server = GameServer.Start())
            {
                StartTests.BootToMainScreen();
                ClanJobTests.ClansAtWar(server);
                var warId = int.Parse(StartTests.Logic.Clan.war.uniqueId);
                var enemyId = StartTests.Logic.Clan.war.enemyClanId;
                WaitForStage("firstPeriod");
                WaitForStage("secondPeriod");
                var gui = Object.FindObjectOfType<GuiManager>();
                Elravan.Gui.GuiControllerBase top = null;
                gui.TopChanged += t => top = t;

                // At the last stage's end the war's removal comes with the clanWarComplete service.
                Assert.NotNull(StartTests.RunUntil(() => StartTests.Logic.Clan.war == null ? StartTests.Logic.Clan : null));
                var player = server.World.FindPlayer(StartTests.Logic.Data.self.userId);
                Assert.Contains(player.SentServices, s => (string)s["type"] == "clanWarComplete");
                var carrier = gui.TryGet<ScreenCarrier>();

                // It reloads the carrier, where the player is, and the war's end window shows its
                // report over the reloaded carrier: the top window, its backdrop after the carrier
                // among the siblings.
                var window = StartTests.RunUntil(() => gui.TryGet<ClanWarEndWindow>());
                Assert.NotNull(window);
                var reloaded = gui.TryGet<ScreenCarrier>();
                Assert.NotSame(carrier, reloaded);
                Assert.Same(window, top);
                Assert.True(gui.HasOpenWindows());
                var siblings = Enumerable.Range(0, gui.transform.childCount).Select(gui.transform.GetChild).ToList();
                Assert.True(siblings.IndexOf(Object.FindObjectOfType<Modal>().transform) > siblings.IndexOf(reloaded.transform));
                Assert.Equal(1, StartTests.Logic.Clan.warsTotal);
                Assert.Equal(warId, StartTests.Logic.Clan.lastWarResultInfo.warId);
                Assert.Contains(StartTests.Logic.Data.self.battleReports.Values, r => r.type == "clanWarEnd");
                // The client applies the war's result, which frees its war squads.
                Assert.True(StartTests.RunUntilTheServerHolds(() => (int?)player.Self["lastClanWarId"] == warId));
                Assert.Null(player.Self["clanWarSquads"]);
                Assert.Equal(1, (int)server.World.Clans.Get(enemyId)["warsTotal"]);
                Assert.Null(server.World.Clans.Get(enemyId)["war"]);

                // Its go-to takes the player home and leaves it behind.
                EngineHost.Click(window.transform.Find("_report/GotoButton").gameObject);
                Assert.NotNull(StartTests.RunUntil(() => GameStateManager.GameState.IsLocation ? Object.FindObjectOfType<ScreenLocal>() : null));
                Assert.Null(Object.FindObjectOfType<ClanWarEndWindow>());
                Assert.Null(Object.FindObjectOfType<Modal>());
            }
        }

        [Fact]
        public void TheEnemyCarrierIsAttackedFromItsPopupAndPreviewTheBattleCountedInTheWarAndTheWonWarsRewardUnloadedFromItsHelicopter()
        {
            EngineHost.Reset();
            using (var server = GameServer.Start())
            {
                StartTests.BootToMainScreen();
                var map = ClanJobTests.WarMap(ClanJobTests.ClansAtWar(server));
                var userId = StartTests.Logic.Data.self.userId;
                // The scout stage has no attacks: the first period's come with the defs' time.
                WaitForStage("firstPeriod");
                var health = StartTests.Logic.Clan.war.enemyCarrierHealth;

                // The enemy carrier's popup leads to its preview, whose attack button starts the battle.
                var popup = ShipPopup(map, "Evil/HeavyShip(Clone)", "HeavyShipGlobalItemPopup");
                EngineHost.Click(popup.transform.Find("_buttonsBlock/_visitButton").gameObject);
                var preview = StartTests.RunUntil(() => Object.FindObjectOfType<ScreenClanPreview>());
                Assert.True(GameStateManager.GameState.IsClan);
                EngineHost.Click(preview.transform.Find("AttackButton").gameObject);
                EngineHost.Click(StartTests.RunUntil(() => GameObject.Find("Squad1")));
                BattleClientTests.TapGround(new Vector2(2, 12));
                Time.timeScale = 100;
                var dialog = StartTests.RunUntil(() => Object.FindObjectOfType<BattleEndDialog>());
                Assert.NotNull(dialog);

                // The carrier's health taken and the member's points, on the server and the client,
                // whose end dialog shows the points the battle earned.
                var clan = server.World.Clans.Get(StartTests.Logic.Clan.id);
                Assert.True(StartTests.RunUntilTheServerHolds(() => (int)clan["war"]["enemyCarrierHealth"] < health));
                Assert.NotNull(StartTests.RunUntil(() => StartTests.Logic.Clan.war.enemyCarrierHealth < health ? StartTests.Logic.Clan : null));
                var war = StartTests.Logic.Clan.war;
                var served = clan["war"];
                Assert.Equal((int)served["enemyCarrierHealth"], war.enemyCarrierHealth);
                Assert.True(war.members[userId].points > 0);
                Assert.Equal((int)served["members"][userId]["points"], war.members[userId].points);
                Assert.Equal(0, war.members[userId].attacksLeft["firstPeriod"]);
                Assert.Equal(war.members[userId].points.ToString(), dialog.transform.Find("_clanWarPointsEarned").GetComponent<Text>().text);
                Assert.True(war.members[userId].warDamage > 0);
                Assert.Equal((int)served["members"][userId]["warDamage"], war.members[userId].warDamage);
                Assert.Equal(war.members[userId].warDamage.ToString(), dialog.transform.Find("_clanWarDamageInflicted").GetComponent<Text>().text);
                // The battle started and played with no error in the game's log.
                Assert.DoesNotMatch(" (Error|Exception): ", GameLog());

                // The enemy's leader gives gold to its bank. The war won, its reward (the share of
                // the enemy's bank its carrier's damage takes) comes to the clan's carrier, where the
                // player waits, by helicopter, whose tap unloads it into the clan's bank.
                var enemy = server.World.Clans.Get(war.enemyClanId);
                var leader = server.World.FindPlayer(((JsonObject)enemy["members"]).First().Key);
                ClanJobTests.Run(server, new JsonObject { ["sessionId"] = leader.SessionId }, "donateResources", "[{\"gold\":500},false,false]");
                ClanJobTests.Tap(dialog, "CloseButton");
                Assert.NotNull(StartTests.RunUntil(() => Object.FindObjectOfType<ScreenWar>()));
                ClanJobTests.Carrier();
                WaitForStage("secondPeriod");
                var helicopter = StartTests.RunUntil(() => Object.FindObjectOfType<PickupView>()?.Slowdown == true ? Object.FindObjectOfType<PickupView>() : null);
                Assert.NotNull(helicopter);
                var reward = (int)clan["unusedReward"]["gold"];
                var gold = (int?)clan["resources"]["gold"] ?? 0;
                Assert.Equal(reward, StartTests.Logic.Clan.unusedReward["gold"]);
                EngineHost.Click(helicopter.gameObject);
                Assert.True(StartTests.RunUntilTheServerHolds(() => (int?)clan["resources"]["gold"] == gold + reward));
                Assert.NotNull(StartTests.RunUntil(() => StartTests.DataCenter.ClanManager.GetResource("gold") == gold + reward ? clan : null));
                Assert.Null(clan["unusedReward"]["gold"]);
            }
        }

        [Fact]
        public void TheEnemyCarriersPreviewShowsTheHeroItsLeaderPlacedOnIt()
        {
            EngineHost.Reset();
            using (var server = GameServer.Start())
            {
                StartTests.BootToMainScreen();
                var carrier = ClanJobTests.ClansAtWar(server);
                // The enemy's leader places its hero1 on its carrier.
                var enemy = server.World.Clans.Get(StartTests.Logic.Clan.war.enemyClanId);
                var leader = server.World.FindPlayer(((JsonObject)enemy["members"]).First().Key);
                ClanJobTests.Run(server, new JsonObject { ["sessionId"] = leader.SessionId }, "placeCarrierHero", "[\"hero1\",0,0]");

                // The enemy carrier's preview, from its popup on the war's map, shows it.
                var popup = ShipPopup(ClanJobTests.WarMap(carrier), "Evil/HeavyShip(Clone)", "HeavyShipGlobalItemPopup");
                EngineHost.Click(popup.transform.Find("_buttonsBlock/_visitButton").gameObject);
                Assert.NotNull(StartTests.RunUntil(() => Object.FindObjectOfType<ScreenClanPreview>()));
                var place = StartTests.DataCenter.MapModel.GetMapItems<HeroPlaceModel>().Single();
                Assert.Equal(leader.UserId, StartTests.DataCenter.HeroesModel.ClanHeroes.Single(h => h.Value == place.Hero).Key);
                Assert.NotNull(GameObject.Find("heroPlace_" + place.ItemId));
                Assert.DoesNotMatch(" (Error|Exception): ", GameLog());
            }
        }

        [Fact]
        public void TheOwnShipsPopupOnTheWarMapTakesThePlayerHome()
        {
            EngineHost.Reset();
            using (var server = GameServer.Start())
            {
                StartTests.BootToMainScreen();
                ClanJobTests.WarMap(ClanJobTests.ClansAtWar(server));

                // The war's map visited again shows one bubble a ship: its member's over each light ship.
                var map = ClanJobTests.WarMap(ClanJobTests.Carrier());
                var bubbles = DynamicCanvas.Instance.ClanGlobalPersistentContainer;
                Assert.Equal(map.GetComponentsInChildren<ClanShip>().Length, bubbles.GetComponentsInChildren<GlobalItemBubble>().Length);
                Assert.Equal(3, bubbles.GetComponentsInChildren<ClanMemberInfoBubble>().Length);

                // The player's ship leads its fleet; its popup's button is the way home.
                var popup = ShipPopup(map, "Good/1/LightShip(Clone)", "LightShipGlobalItemPopup");
                Assert.Equal("Rex", popup.transform.Find("_title").GetComponent<Text>().text);
                var button = popup.transform.Find("_buttonsContainer/_visitButton");
                Assert.Equal("Go home", button.Find("_buttonText").GetComponent<Text>().text);
                EngineHost.Click(button.gameObject);

                Assert.NotNull(StartTests.RunUntil(() => Object.FindObjectOfType<ScreenLocal>()));
                Assert.False(GameStateManager.GameState.IsClanGlobalMap);
                Assert.Null(GameObject.Find("ClanGlobalMap"));
                Assert.Empty(bubbles.GetComponentsInChildren<ClanMemberInfoBubble>());
            }
        }

        [Fact]
        public void TheCarriersMatchmakingPanelStopsLookingForAnEnemy()
        {
            EngineHost.Reset();
            using (var server = GameServer.Start())
            {
                StartTests.BootToMainScreen();
                var carrier = ClanJobTests.BuyTheCarrier();
                var clan = StartTests.Logic.Clan;
                var served = server.World.Clans.Get(clan.id);

                // No other clan looks for an enemy: the clan looks until it stops.
                ClanJobTests.Tap(carrier, "_matchmakingPanel/_startButton");
                Assert.NotNull(StartTests.RunUntil(() => clan.findingEnemy != null ? clan : null));
                ClanJobTests.Tap(carrier, "_matchmakingPanel/_stopButton");
                Assert.True(StartTests.RunUntilTheServerHolds(() => served["findingEnemy"] == null));
                Assert.NotNull(StartTests.RunUntil(() => clan.findingEnemy == null ? clan : null));
                Assert.Null(clan.war);
            }
        }
    }
}
