using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using Evtedor.Chat;
using Evtedor.Gui;
using Evtedor.Gui.Canvases;
using Evtedor.Gui.Controllers;
using Evtedor.Gui.Controllers.Clans;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Gui.Controllers.PreviewScreens;
using Evtedor.Views;
using LocalServer;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

namespace Evtedor.Tests
{
    /// <summary>
    /// The clan jobs from the started game, by taps: the player's open clan, made from the clans
    /// button, a clan found in the clans list, the roles of its members, the clan war's map, the
    /// carrier reached from the global map, its bank, the chat of the clan.
    /// </summary>
    [Collection("Engine")]
    public class ClanJobTests
    {
        internal static void Tap(Component screen, string path)
        {
            EngineHost.Click(screen.transform.Find(path).gameObject);
        }

        // The clan form of the clans button of the base screen, filled with the name and saved.
        internal static ClanDialog SaveClanForm(string name, bool open)
        {
            Tap(Object.FindObjectOfType<ScreenLocal>(), "_clanButton");
            var dialog = Object.FindObjectOfType<ClanDialog>();
            Tap(dialog, "_tabs/_create");
            dialog.transform.Find("_create/_name").GetComponent<InputField>().text = name;
            if (open)
                Tap(dialog, "_create/_open");
            Tap(dialog, "_create/_save");
            return dialog;
        }

        internal static void MakeOpenClan(string name)
        {
            SaveClanForm(name, true);
            Assert.NotNull(StartTests.RunUntil(() => StartTests.Logic.Clan));
        }

        // Another player of the server makes a clan of its own.
        internal static JsonNode OtherClan(GameServer server, string name)
        {
            var leader = server.World.Handle("/auth", new Dictionary<string, string>());
            server.World.Handle("/batch", new Dictionary<string, string>
            {
                ["sessionId"] = (string)leader["sessionId"],
                ["batch"] = "[{\"id\":1,\"time\":1,\"name\":\"createClan\",\"params\":[\"" + name + "\",\"\",true,0,0,0,false]}]",
            });
            return leader;
        }

        // Another player of the server, who runs a clan command of its own.
        internal static JsonNode Run(GameServer server, JsonNode auth, string command, string args)
        {
            return server.World.Handle("/command", new Dictionary<string, string>
            {
                ["sessionId"] = (string)auth["sessionId"],
                ["name"] = command,
                ["params"] = args,
            });
        }

        // What other members did to the clan comes with the player's next answer from the server,
        // here that of saving the clan's settings unchanged.
        internal static void SaveClanSettings()
        {
            Tap(Object.FindObjectOfType<ScreenLocal>(), "_clanButton");
            var info = Object.FindObjectOfType<ClanInfoDialog>();
            Tap(info, "_tabs/_settings");
            Tap(info, "_settings/_edit(Clone)/_save");
        }

        // Another player of the server joins the player's clan.
        internal static string JoinOther(GameServer server, out JsonNode other)
        {
            other = server.World.Handle("/auth", new Dictionary<string, string>());
            Run(server, other, "joinClan", "[\"" + StartTests.Logic.Clan.id + "\",\"\"]");
            SaveClanSettings();
            var otherId = (string)other["userId"];
            Assert.NotNull(StartTests.RunUntil(() => StartTests.Logic.Clan.members.ContainsKey(otherId) ? StartTests.Logic.Clan : null));
            return otherId;
        }

        // The member's row in the members tab of the clan info, once the members' info has come.
        internal static ClanMemberElement MemberRow(string userId)
        {
            Tap(Object.FindObjectOfType<ClanInfoDialog>(), "_tabs/_members");
            var members = Object.FindObjectOfType<ClanInfoDialog>().transform.Find("_members");
            return StartTests.RunUntil(() => members.GetComponentsInChildren<ClanMemberElement>().FirstOrDefault(e => e.Data != null && e.Data.PlayerData.UserId == userId));
        }

        // A tap on the row's role list, which opens over the screen, then on the role.
        internal static void ChooseRole(ClanMemberElement row, string role)
        {
            EngineHost.Click(row.GetComponentInChildren<DropdownList>().gameObject);
            EngineHost.Step();
            EngineHost.Click(TopCanvas.Instance.GetComponentsInChildren<DropdownListItem>().First(i => i.Text == role).gameObject);
        }

        [Fact]
        public void AClanMadeFromTheClansButtonIsThePlayersClanAndShowsItsLeader()
        {
            EngineHost.Reset();
            using (var server = GameServer.Start())
            {
                StartTests.BootToMainScreen();
                // The chat reconnects on each change of the clan id: the clan's creation sets it once.
                var raised = new List<string>();
                StartTests.Logic.Data.self.clanIdChanged += raised.Add;

                MakeOpenClan("Wolves");

                var player = server.World.FindPlayer(StartTests.Logic.Data.self.userId);
                Assert.Equal(player.ClanId, StartTests.Logic.Data.self.clanId);
                Assert.Equal(new[] { player.ClanId }, raised);
                // The clan's cost is paid.
                Assert.Equal(500, StartTests.Logic.Data.self.player.resources["gold"]);
                // The clans button now shows the player's clan, the player its leader.
                Tap(Object.FindObjectOfType<ScreenLocal>(), "_clanButton");
                Assert.Equal("leader", MemberRow(player.UserId).Data.Role.ToString());
            }
        }

        [Fact]
        public void AClanNameAnotherClanHoldsIsRefusedInTheFormAndNothingIsPaid()
        {
            EngineHost.Reset();
            using (var server = GameServer.Start())
            {
                StartTests.BootToMainScreen();
                OtherClan(server, "Wolves");

                var dialog = SaveClanForm("Wolves", false);

                var error = dialog.transform.Find("_create/_error").GetComponent<Text>();
                Assert.NotNull(StartTests.RunUntil(() => error.text != "" ? error : null));
                Assert.Equal("clan_create_error_NameTaken", error.text);
                Assert.Null(StartTests.Logic.Clan);
                Assert.Equal(1500, StartTests.Logic.Data.self.player.resources["gold"]);
            }
        }

        [Fact]
        public void AClanFoundInTheClansListShowsItsInfoAndMembers()
        {
            EngineHost.Reset();
            using (var server = GameServer.Start())
            {
                StartTests.BootToMainScreen();
                // Past the tutorial, which locks the preview's home button.
                StartTests.EndTutorial();
                var leader = OtherClan(server, "Wolves");
                server.World.Handle("/batch", new Dictionary<string, string>
                {
                    ["sessionId"] = (string)leader["sessionId"],
                    ["batch"] = "[{\"id\":2,\"time\":2,\"name\":\"setPlayerName\",\"params\":[\"Ann\",false]}]",
                });

                Tap(Object.FindObjectOfType<ScreenLocal>(), "_clanButton");
                var dialog = Object.FindObjectOfType<ClanDialog>();
                Tap(dialog, "_tabs/_search");
                var row = StartTests.RunUntil(() => dialog.GetComponentInChildren<TopClanElement>());
                Assert.Equal("Wolves", row.Data.ClanData.name);
                EngineHost.Click(row.gameObject);

                // The clan's info comes from the server, with its leader among the members.
                var info = StartTests.RunUntil(() => Object.FindObjectOfType<ClanInfoDialog>());
                Assert.NotNull(info);
                var member = MemberRow((string)leader["userId"]);
                Assert.Equal("leader", member.Data.Role.ToString());
                Assert.Null(StartTests.Logic.Clan);
                var level = member.transform.Find("_level").GetComponent<Text>().text;

                // The member's tooltip visits its base, whose preview shows its name and leads home.
                EngineHost.Click(member.transform.Find("_tooltip").gameObject);
                EngineHost.Click(TopCanvas.Instance.GetComponentsInChildren<Text>().First(t => t.text == "chat_button_visit").gameObject);
                var preview = StartTests.RunUntil(() => Object.FindObjectOfType<ScreenForeignPreview>());
                Assert.NotNull(preview);
                var name = Object.FindObjectOfType<ScreenMain>().transform.Find("_nameText").GetComponent<Text>();
                Assert.Equal("Ann", name.text);
                // A visit has no attack: neither its label nor its price is drawn.
                Assert.DoesNotContain(preview.GetComponentsInChildren<Text>(), t => t.text == "start_battle" || t.text == "10");
                // The row's level is the level the visit shows, both from the leader's experience.
                Assert.Equal(level, Object.FindObjectOfType<ScreenMain>().transform.Find("_levelButton/_levelLabel").GetComponent<Text>().text);
                EngineHost.Click(preview.transform.Find("_homeButton").gameObject);
                Assert.NotNull(StartTests.RunUntil(() => GameStateManager.GameState.IsOurLocation ? Object.FindObjectOfType<ScreenLocal>() : null));
                Assert.Equal("Rex", name.text);
            }
        }

        [Fact]
        public void TheLeaderMakesAMemberAnOfficerAndRemovesItFromTheMembersList()
        {
            EngineHost.Reset();
            using (var server = GameServer.Start())
            {
                StartTests.BootToMainScreen();
                MakeOpenClan("Wolves");
                JsonNode other;
                var otherId = JoinOther(server, out other);
                // A new member is a soldier.
                Assert.Equal("soldier", StartTests.Logic.Clan.members[otherId].role);

                ChooseRole(MemberRow(otherId), "officer");

                Assert.NotNull(StartTests.RunUntil(() => StartTests.Logic.Clan.members[otherId].role == "officer" ? StartTests.Logic.Clan : null));
                Assert.Equal("officer", (string)server.World.Clans.Get(StartTests.Logic.Clan.id)["members"][otherId]["role"]);
                Assert.Null(Object.FindObjectOfType<SimpleDialog>());

                // Then removes the member from the row's buttons.
                var row = MemberRow(otherId);
                EngineHost.Click(row.transform.Find("_tooltip").gameObject);
                EngineHost.Click(TopCanvas.Instance.GetComponentsInChildren<Text>().First(t => t.text == "clan_button_remove_member").gameObject);

                Assert.NotNull(StartTests.RunUntil(() => StartTests.Logic.Clan.members.ContainsKey(otherId) ? null : StartTests.Logic.Clan));
                Assert.Null(server.World.FindPlayer(otherId).ClanId);
            }
        }

        [Fact]
        public void ARoleChangeForAMemberWhoHasLeftIsRefusedAndTheListCatchesUp()
        {
            EngineHost.Reset();
            using (var server = GameServer.Start())
            {
                StartTests.BootToMainScreen();
                MakeOpenClan("Wolves");
                JsonNode other;
                var otherId = JoinOther(server, out other);
                var row = MemberRow(otherId);
                // The member leaves while the list still shows it.
                Run(server, other, "leaveClan", "[]");

                ChooseRole(row, "officer");

                Assert.NotNull(StartTests.RunUntil(() => Object.FindObjectOfType<SimpleDialog>()));
                Assert.False(StartTests.Logic.Clan.members.ContainsKey(otherId));
                Assert.Null(server.World.Clans.Get(StartTests.Logic.Clan.id)["members"][otherId]);
            }
        }

        [Fact]
        public void AMembersPostInTheClanTabOfTheChatReachesTheClansChannel()
        {
            EngineHost.Reset();
            using (GameServer.Start())
            {
                StartTests.BootToMainScreen();
                StartTests.EndTutorial();
                MakeOpenClan("Wolves");
                // The chat connects again with the player's new clan.
                StartTests.RunUntil(() => StartTests.DataCenter.Chat.IsAuthorized ? null : StartTests.DataCenter);
                Assert.NotNull(StartTests.RunUntil(() => StartTests.DataCenter.Chat.IsAuthorized ? StartTests.DataCenter : null));

                // No screen of the first commit opens the chat; it opens as GuiMap names it.
                var chat = Object.FindObjectOfType<GuiManager>().Show<ChatWindow>(Elravan.Gui.DisplayMode.Modal);
                chat.Init();
                Tap(chat, "_tabs/Clan");
                chat.transform.Find("_inputBlock/_sendMessageText").GetComponent<InputField>().text = "Hello";
                Tap(chat, "_inputBlock/_sendButton");

                Assert.NotNull(StartTests.RunUntil(() => chat.GetComponentInChildren<ChatWindowMessage>()));
                Assert.Equal(ChatChannel.clan, StartTests.DataCenter.Chat.CurrentChannel);
            }
        }

        // The text a row's child of that name shows.
        internal static string Shown(Component element, string text)
        {
            return element.transform.Find(text).GetComponent<Text>().text;
        }

        // The go-to-carrier button of the carrier's cell of the global map.
        internal static void TapGoToCarrier()
        {
            GlobalMapJobTests.TapBackToTheGlobalMap();
            EngineHost.Click(StartTests.RunUntil(() => GameObject.Find("c6")));
            EngineHost.Click(StartTests.RunUntil(() => GameObject.Find("GoToCarrierButton")));
        }

        // From the carrier's cell of a clan without a carrier, its restore dialog: the member
        // gives the carrier's 500 gold.
        internal static void ContributeTheCarriersGold()
        {
            TapGoToCarrier();
            var dialog = StartTests.RunUntil(() => Object.FindObjectOfType<RestoreCarrierDialog>());
            dialog.transform.Find("_inputField/_input").GetComponent<InputField>().text = "500";
            Tap(dialog, "_contributeButton");
        }

        // The player's open clan, whose carrier the player buys with the gold it gives from the
        // restore dialog, and is taken to.
        internal static ScreenCarrierMain BuyTheCarrier()
        {
            StartTests.EndTutorial();
            MakeOpenClan("Wolves");
            ContributeTheCarriersGold();
            EngineHost.Click(StartTests.RunUntil(() => GameObject.Find("_purchaseButton")));
            return StartTests.RunUntil(() => Object.FindObjectOfType<ScreenCarrierMain>());
        }

        // The player's open clan, with another player made its officer, and an enemy clan that
        // looks for an enemy: each clan's carrier is paid with its members' gold. The player goes
        // to its carrier from the carrier's cell of the global map and looks for an enemy from the
        // carrier's screen, whose war panel then shows.
        internal static ScreenCarrierMain ClansAtWar(GameServer server)
        {
            StartTests.EndTutorial();
            MakeOpenClan("Wolves");
            JsonNode officer;
            var officerId = JoinOther(server, out officer);
            ChooseRole(MemberRow(officerId), "officer");
            Assert.NotNull(StartTests.RunUntil(() => StartTests.Logic.Clan.members[officerId].role == "officer" ? StartTests.Logic.Clan : null));
            var enemy = OtherClan(server, "Bears");
            foreach (var member in new[] { enemy, officer })
            {
                Run(server, member, "donateResources", "[{\"gold\":500},false,false]");
                Run(server, member, "createCarrier", "[]");
            }
            Run(server, enemy, "startClanMatchmaking", "[]");
            SaveClanSettings();
            Assert.NotNull(StartTests.RunUntil(() => StartTests.Logic.Clan.map));

            TapGoToCarrier();
            var carrier = StartTests.RunUntil(() => Object.FindObjectOfType<ScreenCarrierMain>());
            Tap(carrier, "_matchmakingPanel/_startButton");
            Assert.NotNull(StartTests.RunUntil(() => carrier.transform.Find("_warPanelContainer/_warInfoPanelPrefab(Clone)")));
            return carrier;
        }

        // The war's map from the carrier's war button, once both fleets are on it.
        internal static GameObject WarMap(ScreenCarrierMain screen)
        {
            Tap(screen, "_clanWar");
            return StartTests.RunUntil(() =>
            {
                var shown = GameObject.Find("ClanGlobalMap");
                return shown != null && shown.GetComponentsInChildren<ClanLightShip>().Length == 3 ? shown : null;
            });
        }

        // From the war's map back to the clan's carrier.
        internal static ScreenCarrierMain Carrier()
        {
            Tap(Object.FindObjectOfType<ScreenWar>(), "_backButton");
            return StartTests.RunUntil(() => Object.FindObjectOfType<ScreenCarrierMain>());
        }

        [Fact]
        public void TwoClansMatchedForWarFromTheCarrierShowTheWarButtonItsMapWithBothFleetsAndTheWarOnTheCarrier()
        {
            EngineHost.Reset();
            using (var server = GameServer.Start())
            {
                StartTests.BootToMainScreen();
                var carrier = ClansAtWar(server);
                Assert.Equal(server.World.Clans.Get(StartTests.Logic.Clan.id)["war"]["enemyClanId"].ToString(), StartTests.Logic.Clan.war.enemyClanId);
                Assert.Equal("Wolves", carrier.transform.Find("_clanNameLabel").GetComponent<Text>().text);

                // The war's map: each clan's carrier and a ship for each of its members.
                var map = WarMap(carrier);
                Assert.NotNull(map);
                Assert.Equal(2, map.GetComponentsInChildren<ClanHeavyShip>().Length);

                // Back on the clan's carrier, its screen has the war's panel.
                carrier = Carrier();
                Assert.NotNull(StartTests.RunUntil(() => carrier.transform.Find("_warPanelContainer/_warInfoPanelPrefab(Clone)")));
            }
        }

        [Fact]
        public void AMemberGivesGoldToTheClanBankFromTheCarrier()
        {
            EngineHost.Reset();
            using (var server = GameServer.Start())
            {
                StartTests.BootToMainScreen();
                ClansAtWar(server);

                CarrierItemJobTests.Donate(0, "300");
                Tap(Object.FindObjectOfType<SimpleDialog>(), "_yesButton");

                // The player's gold goes to the bank, within the player's donate limit.
                Assert.NotNull(StartTests.RunUntil(() => StartTests.Logic.Clan.resources.ContainsKey("gold") && StartTests.Logic.Clan.resources["gold"] == 300 ? StartTests.Logic.Clan : null));
                Assert.Equal(200, StartTests.Logic.Data.self.player.resources["gold"]);
                Assert.Equal(300, StartTests.Logic.Data.self.clanDonateResources["gold"]);
                Assert.Equal(300, (int)server.World.Clans.Get(StartTests.Logic.Clan.id)["resources"]["gold"]);
            }
        }

        [Fact]
        public void TheCarrierIsRestoredFromTheRestoreDialogWithTheGoldTheMemberGives()
        {
            EngineHost.Reset();
            using (var server = GameServer.Start())
            {
                StartTests.BootToMainScreen();
                StartTests.EndTutorial();
                MakeOpenClan("Wolves");
                ContributeTheCarriersGold();
                var purchase = StartTests.RunUntil(() => GameObject.Find("_purchaseButton"));
                Assert.Equal(0, StartTests.Logic.Data.self.player.resources["gold"]);
                EngineHost.Click(purchase);

                // The clan's bank pays the carrier, and the player is taken to it.
                Assert.NotNull(StartTests.RunUntil(() => Object.FindObjectOfType<ScreenCarrierMain>()));
                Assert.NotNull(StartTests.Logic.Clan.map);
                Assert.Equal(0, (int)server.World.Clans.Get(StartTests.Logic.Clan.id)["resources"]["gold"]);
            }
        }

        [Fact]
        public void TheRestoreDialogsDonationBuysTheGoldTheMemberLacksWithGems()
        {
            EngineHost.Reset();
            using (var server = GameServer.Start())
            {
                // A training ground (200 gold) and the clan (1000) leave 300 of the 1500 gold.
                ArmyJobTests.BuildATrainingGround();
                MakeOpenClan("Wolves");
                // The 200 gold short of the carrier's 500 cost 2 gems, asked and confirmed.
                ContributeTheCarriersGold();
                Tap(StartTests.RunUntil(() => Object.FindObjectOfType<SimpleDialog>()), "_okButton");

                Assert.NotNull(StartTests.RunUntil(() => GameObject.Find("_purchaseButton")));
                var player = server.World.FindPlayer(StartTests.Logic.Data.self.userId);
                Assert.Equal(500, (int)server.World.Clans.Get(StartTests.Logic.Clan.id)["resources"]["gold"]);
                Assert.Equal(new[] { 0, 18 }, new[] { StartTests.Logic.Data.self.player.resources["gold"], StartTests.Logic.Data.self.player.resources["real"] });
                Assert.Equal(new[] { 0, 18 }, new[] { (int)player.Profile["resources"]["gold"], (int)player.Profile["resources"]["real"] });
            }
        }

        [Fact]
        public void AMembersRestartBringsItsClanBankAndCarrierAndCleansTheLogsOfTheWeekGone()
        {
            EngineHost.Reset();
            using (var server = GameServer.Start())
            {
                // The clan's gifts are a week old on the server's clock: the start is past their week's end.
                World.ClockShift = -7 * 24 * 3600 * 1000L;
                StartTests.BootToMainScreen();
                BuyTheCarrier();
                CarrierItemJobTests.Donate(1, "300");
                Tap(Object.FindObjectOfType<SimpleDialog>(), "_yesButton");
                Assert.NotNull(StartTests.RunUntil(() => StartTests.Logic.Clan.donateLogs.Length == 2 ? StartTests.Logic.Clan : null));
                var clanId = StartTests.Logic.Clan.id;

                // The game closed and started again on the same device.
                World.ClockShift = 0;
                EngineHost.Reset();
                EngineHost.LoadScene("Start");
                Assert.NotNull(StartTests.RunUntil(() => Object.FindObjectOfType<ScreenMain>()));

                Assert.Equal(clanId, StartTests.Logic.Clan.id);
                Assert.Equal(300, StartTests.DataCenter.ClanManager.Resources["oil"]);
                // The week's logs are cleaned, on the server and in the game.
                Assert.True(StartTests.RunUntilTheServerHolds(() => ((JsonArray)server.World.Clans.Get(clanId)["donateLogs"]).Count == 0));
                Assert.NotNull(StartTests.RunUntil(() => StartTests.Logic.Clan.donateLogs.Length == 0 ? StartTests.Logic.Clan : null));
                // The clans button shows the clan, and the carrier's cell leads to its carrier.
                Tap(Object.FindObjectOfType<ScreenLocal>(), "_clanButton");
                Assert.NotNull(StartTests.RunUntil(() => Object.FindObjectOfType<ClanInfoDialog>()));
                Assert.Null(Object.FindObjectOfType<ClanDialog>());
                TapGoToCarrier();
                Assert.NotNull(StartTests.RunUntil(() => Object.FindObjectOfType<ScreenCarrierMain>()));
                Assert.Null(Object.FindObjectOfType<RestoreCarrierDialog>());
            }
        }

        [Fact]
        public void TheClanBanksLogTabShowsTheMembersDonationInItsHistoryAndTop()
        {
            EngineHost.Reset();
            using (var server = GameServer.Start())
            {
                // The member's 500 gold for the carrier go through the clan's bank. Then two other
                // members give the bank 300 and 700 gold, whose 1000 upgrade the carrier's
                // headquarters, and the member gives it 500 oil.
                StartTests.BootToMainScreen();
                StartTests.EndTutorial();
                MakeOpenClan("Wolves");
                JsonNode first, second;
                var firstId = JoinOther(server, out first);
                var secondId = JoinOther(server, out second);
                ContributeTheCarriersGold();
                EngineHost.Click(StartTests.RunUntil(() => GameObject.Find("_purchaseButton")));
                Assert.NotNull(StartTests.RunUntil(() => Object.FindObjectOfType<ScreenCarrierMain>()));
                Run(server, first, "donateResources", "[{\"gold\":300},false,false]");
                Run(server, second, "donateResources", "[{\"gold\":700},false,false]");
                Assert.True(StartTests.RunUntilTheServerHolds(() => StartTests.Logic.Clan.resources["gold"] == 1000));
                BuildingJobTests.TapUpgrade(StartTests.RunUntil(() => GameObject.Find("clanHeadquarters_1")));
                Assert.NotNull(StartTests.RunUntil(() => StartTests.Logic.Clan.map.items[1].state.stateId == "upgrade" ? StartTests.Logic.Clan : null));
                CarrierItemJobTests.Donate(1, "500");
                Tap(Object.FindObjectOfType<SimpleDialog>(), "_yesButton");
                Assert.NotNull(StartTests.RunUntil(() => StartTests.Logic.Clan.donateLogs.Length == 4 ? StartTests.Logic.Clan : null));

                // The bank's log tab: its history has the donation, by the member's name.
                var window = StartTests.RunUntil(() => Object.FindObjectOfType<ClanDonateWindow>());
                Tap(window, "_tabs/_log");
                var name = StartTests.Logic.Data.self.player.name;
                var row = StartTests.RunUntil(() => Object.FindObjectOfType<DonateHistoryElement>());
                Assert.Equal(name, row.transform.Find("_name").GetComponent<Text>().text);
                Assert.Contains("500", row.GetComponentsInChildren<Text>().Select(t => t.text));

                // Its top: the member in first place.
                Tap(Object.FindObjectOfType<ClanDonateWindowLogTab>(), "_topButton");
                var top = StartTests.RunUntil(() => Object.FindObjectOfType<DonateTopElement>());
                Assert.Equal(name, top.transform.Find("_nameText").GetComponent<Text>().text);
                Assert.Equal("1", top.transform.Find("_placeText").GetComponent<Text>().text);
                // The members by the donate exp their gifts earned (one a resource unit), the most first.
                string firstName = server.World.FindPlayer(firstId).Name, secondName = server.World.FindPlayer(secondId).Name;
                Assert.Equal(new[] { name + " 1 000", secondName + " 700", firstName + " 300" },
                    Object.FindObjectOfType<ClanDonateWindowLogTab>().GetComponentsInChildren<DonateTopElement>().Select(e => Shown(e, "_nameText") + " " + Shown(e, "_expText")));

                // The speed-ups' log tab opens in its place, empty with no speed-up given.
                Tap(window, "_tabs/_speedupLog");
                var speedups = StartTests.RunUntil(() => Object.FindObjectOfType<ClanDonateWindowSpeedupLogTab>());
                Assert.Null(speedups.GetComponentInChildren<SpeedupHistoryElement>());

                // The second member speeds the upgrade up by 5 minutes: the tab's top, opened again,
                // shows it first with that time (the others, at none, by name).
                Run(server, second, "speedupClanMapItemState", "[1,300000]");
                Assert.True(StartTests.RunUntilTheServerHolds(() => StartTests.Logic.Clan.speedupLogs != null && StartTests.Logic.Clan.speedupLogs.Length == 1));
                Tap(window, "_tabs/_log");
                Tap(window, "_tabs/_speedupLog");
                EngineHost.Step();
                speedups = StartTests.RunUntil(() => Object.FindObjectOfType<ClanDonateWindowSpeedupLogTab>().GetComponentInChildren<SpeedupHistoryElement>() != null ? Object.FindObjectOfType<ClanDonateWindowSpeedupLogTab>() : null);
                Tap(speedups, "_topButton");
                StartTests.RunUntil(() => speedups.GetComponentInChildren<SpeedupTopElement>());
                Assert.Equal(new[] { secondName + " 0d 00:05:00", firstName + " 0d 00:00:00", name + " 0d 00:00:00" },
                    speedups.GetComponentsInChildren<SpeedupTopElement>().Select(e => Shown(e, "_nameText") + " " + Shown(e, "_valueText")));
            }
        }

        [Fact]
        public void TheClanBanksTimerHiddenOnItsLogTabShowsAgainOnItsDonateTab()
        {
            EngineHost.Reset();
            using (GameServer.Start())
            {
                StartTests.BootToMainScreen();
                Tap(BuyTheCarrier(), "_addToBankButton");
                var window = StartTests.RunUntil(() => Object.FindObjectOfType<ClanDonateWindow>());
                var timer = window.transform.Find("_timerGameObject").gameObject;
                Tap(window, "_tabs/_log");
                Assert.False(timer.activeSelf);

                Tap(window, "_tabs/_donate");
                Assert.NotNull(StartTests.RunUntil(() => Object.FindObjectOfType<ClanDonateWindowDonateTab>()));
                Assert.True(timer.activeSelf);
            }
        }
    }
}
