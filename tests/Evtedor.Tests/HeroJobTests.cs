using System.Linq;
using Evtedor.GlobalMap;
using Evtedor.Gui.Controllers;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Gui.Controllers.PreviewScreens;
using Evtedor.Models;
using LocalServer;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

namespace Evtedor.Tests
{
    /// <summary>
    /// The heroes from the started game, at the hero who leads the training ground's squad: the
    /// hero selection (and its list closed back to the training dialog), the hero info (and its next hero), its place
    /// on the base, a boost (and one the player can't pay), the enemy's own hero on its previewed base, a fallen hero's revival (from its menu and from its card),
    /// and the tomb a hero fallen defending the base leaves. The player's base has a training ground (item 5,
    /// its squad) and a mercenary center (item 6), both played to.
    /// </summary>
    [Collection("Engine")]
    public class HeroJobTests : System.IDisposable
    {
        // The started game is cleared after each test, so its queue doesn't go on sending.
        public void Dispose()
        {
            EngineHost.Reset();
        }

        // Starts a new player's game played to a training ground (item 5) and a mercenary center
        // (item 6), both bought in the market and finished by the speed-up, the ground's squad led
        // by the hero named (chosen from the hero's menu), or by none.
        internal static GameServer Start(string squadHero)
        {
            EngineHost.Reset();
            var server = GameServer.Start();
            ArmyJobTests.BuildATrainingGround();
            BuildingJobTests.BuildFromTheSupportMarket("mercenaryCenter");
            if (squadHero != null)
            {
                TapHeroMenu("ChangeHero");
                EngineHost.Click(StartTests.RunUntil(() => GameObject.Find(squadHero)));
                EngineHost.Step();
                // Back on the base the hero's menu shows again: a tap on the hero closes it.
                EngineHost.Click(GameObject.Find("TrainingGroundHeroContainer(Clone)"));
                EngineHost.Step();
            }
            return server;
        }

        // Taps the hero at the training ground, then the button its menu shows.
        internal static void TapHeroMenu(string button)
        {
            EngineHost.Click(GameObject.Find("TrainingGroundHeroContainer(Clone)"));
            EngineHost.Click(StartTests.RunUntil(() => GameObject.Find(button)).transform.Find("_button").gameObject);
            EngineHost.Step();
        }

        // The boost dialog from the hero's menu, hero2 offered for hero1, the confirmation, and the
        // ok of the dialog for the gold short of the boost's 1000 (the player has 800 left).
        private static void BoostWithHero2()
        {
            TapHeroMenu("BoostHero");
            EngineHost.Click(StartTests.RunUntil(() => GameObject.Find("BoostHeroSacrifice(Clone)")));
            EngineHost.Click(Object.FindObjectOfType<BoostHeroDialog>().transform.Find("_boostButton").gameObject);
            var confirm = StartTests.RunUntil(() => Object.FindObjectOfType<SimpleDialog>());
            EngineHost.Click(confirm.transform.Find("_yesButton").gameObject);
            EngineHost.Step();
            var shortage = StartTests.RunUntil(() => Object.FindObjectOfType<SimpleDialog>());
            EngineHost.Click(shortage.transform.Find("_okButton").gameObject);
            EngineHost.Step();
        }

        // The training ground (item 5) tapped, and its menu's BuyUnits: the training dialog, with
        // the card of the squad's hero.
        private static TrainingDialog OpenTheGroundsTraining()
        {
            EngineHost.Click(GameObject.Find("trainingGround_5"));
            BuildingJobTests.TapMenuButton("BuyUnits");
            return StartTests.RunUntil(() => Object.FindObjectOfType<TrainingDialog>());
        }

        // The key c5 is explored, and its occupiers' base attacked with hero1's squad, no tanks
        // trained (the ten a ground trains would win): the hero falls. Then back home.
        private static void FallInBattle()
        {
            GlobalMapJobTests.TapBackToTheGlobalMap();
            GlobalMapJobTests.TapCell(0, 1);
            EngineHost.Click(GlobalMapJobTests.Shown("OpenButton"));
            StartTests.RunUntil(() => GameObject.Find("c5")?.GetComponent<KeyView>());
            BattleClientTests.AttackTheEnemyFromTheMap("c5", "npc_c5", squad: "Squad5");
            Assert.False(evtedor.battle.State.instance.result.victory);
            EngineHost.Click(GameObject.Find("CloseButton"));
            GlobalMapJobTests.GoHome();
        }

        // From the base, the global map, and the preview of the enemy of the cell c2 (the server's
        // "enemy", whose hero1 stands on its base) from the cell's popup.
        private static ScreenCellPreview PreviewTheEnemy()
        {
            GlobalMapJobTests.TapBackToTheGlobalMap();
            EngineHost.Click(GameObject.Find("c2"));
            EngineHost.Click(GlobalMapJobTests.Shown("PreviewButton"));
            return StartTests.RunUntil(() => Object.FindObjectOfType<ScreenCellPreview>());
        }

        [Fact]
        public void TheHeroChosenAtTheTrainingGroundLeadsItsSquad()
        {
            using (Start(null))
            {
                TapHeroMenu("ChangeHero");
                EngineHost.Click(StartTests.RunUntil(() => GameObject.Find("hero2")));
                EngineHost.Step();

                Assert.Equal("hero2", StartTests.DataCenter.SquadsModel.Squads[5].heroId);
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
        public void TheMercenaryCentersUpgradeBlockedByTheHeadquartersGoesToTheirs()
        {
            using (Start(null))
            {
                // The new center's upgrade asks for level 2 headquarters: the Go to button with its label.
                var dialog = BuildingJobTests.OpenUpgrade();
                var goTo = dialog.transform.Find("_gotoHeadquartersButton").gameObject;
                Assert.True(goTo.activeInHierarchy);
                Assert.Same(goTo.transform, dialog.GetComponentsInChildren<Text>().Single(text => text.name == "_gotoHeadquartersButtonLabel").transform.parent);
                // The hidden Upgrade and gems buttons' price, labels and duration are not drawn either.
                Assert.DoesNotMatch("_instantUpgrade|_upgradeLabel|_upgradeDuration", EngineHost.DescribeScreen());

                // Go to: the dialog turns to the headquarters' upgrade, which draws no Go to label.
                EngineHost.Click(goTo);
                EngineHost.Step();
                Assert.True(dialog.transform.Find("_upgradeButton").gameObject.activeSelf);
                var screen = EngineHost.DescribeScreen();
                Assert.DoesNotContain("_gotoHeadquartersButtonLabel", screen);
                // Its Upgrade and gems buttons draw their price, labels and duration under them.
                Assert.Matches("_instantUpgradeButton \\[Button\\]\n +_instantUpgradePrice \"12\"\n +_instantUpgradeLabel \"instant_", screen);
                Assert.Matches("_upgradeButton \\[Button\\]\n +_upgradeLabel \"upgrade_button\"\n +_upgradeDuration \"0d 00:10:00\"\n +_upgradeDurationIcon", screen);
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
                Assert.Null(StartTests.DataCenter.SquadsModel.Squads[5].heroId);
            }
        }

        [Fact]
        public void AHeroBoostedWithAnotherHeroRisesALevelForItsGoldAndTheRealForTheGoldShort()
        {
            using (Start("hero1"))
            {
                BoostWithHero2();

                var self = StartTests.DataCenter.Data.self;
                Assert.Equal(1, self.heroes["hero1"].level);
                Assert.False(self.heroes.ContainsKey("hero2"));
                Assert.Equal(0, self.player.resources["gold"]);
                Assert.Equal(18, self.player.resources["real"]);
                // The dialog's card shows the risen stats (from 500 health and 50 attack).
                var screen = EngineHost.DescribeScreen();
                Assert.Contains("_healthText \"550\"", screen);
                Assert.Contains("_damageText \"55\"", screen);
                // Nothing selected after the boost: its price goes with the boost button.
                Assert.False(Object.FindObjectOfType<BoostHeroDialog>().GetComponentInChildren<PriceElement>(true).gameObject.activeInHierarchy);
            }
        }

        [Fact]
        public void AHeroFallenInBattleIsDeadOnTheBaseAndIsRevivedForRealFromItsMenu()
        {
            using (Start("hero1"))
            {
                FallInBattle();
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
        public void TheEnemysBasePreviewShowsItsHeroNotThePlayersOfTheSameName()
        {
            using (Start("hero1"))
            {
                // The player's hero1 rises to level 1; the enemy's hero1, on its base, is at 0.
                BoostWithHero2();
                Assert.NotNull(PreviewTheEnemy());

                var place = StartTests.DataCenter.MapModel.GetMapItems<HeroPlaceModel>().Single();
                Assert.Same(StartTests.DataCenter.Data.owner.heroes["hero1"], place.Hero.Data);
                Assert.Equal(0, place.Hero.Data.level);
            }
        }

        [Fact]
        public void ABoostThePlayerCantPayIsNotDoneAndThePremiumMarketOpens()
        {
            using (Start("hero1"))
            {
                // The player's 20 real spent on two shields in the premium market.
                EngineHost.Click(Object.FindObjectOfType<ScreenMain>().transform.Find("_addRealsButton").gameObject);
                for (var i = 0; i < 2; i++)
                {
                    EngineHost.Click(EconomyJobTests.Tile(Object.FindObjectOfType<ScreenMarket>(), "shield_1"));
                    EngineHost.Click(StartTests.RunUntil(() => Object.FindObjectOfType<SimpleDialog>()).transform.Find("_okButton").gameObject);
                    EngineHost.Step();
                }
                EngineHost.Click(Object.FindObjectOfType<ScreenMarket>().transform.Find("_closeButton").gameObject);
                EngineHost.Step();

                // The gold short would cost real the player hasn't.
                BoostWithHero2();

                var self = StartTests.DataCenter.Data.self;
                Assert.Equal(0, self.heroes["hero1"].level);
                Assert.True(self.heroes.ContainsKey("hero2"));
                Assert.Equal(800, self.player.resources["gold"]);
                Assert.Equal(0, self.player.resources["real"]);
                Assert.NotNull(StartTests.RunUntil(() => Object.FindObjectOfType<ScreenMarket>()));
            }
        }

        [Fact]
        public void TheHeroListOpenedFromTheTrainingDialogClosesBackToIt()
        {
            using (Start("hero1"))
            {
                var card = OpenTheGroundsTraining().GetComponentInChildren<HeroCardElement>();
                EngineHost.Click(card.transform.Find("_changeHeroButton").gameObject);
                // The training dialog closes for the list.
                var list = StartTests.RunUntil(() => Object.FindObjectOfType<TrainingDialog>() == null ? Object.FindObjectOfType<ScreenHeroSelect>() : null);
                Assert.NotNull(list);

                EngineHost.Click(list.transform.Find("_closeButton").gameObject);
                EngineHost.Step();

                // The list is closed, and the training dialog is back on the ground.
                Assert.Null(Object.FindObjectOfType<ScreenHeroSelect>());
                var training = StartTests.RunUntil(() => Object.FindObjectOfType<TrainingDialog>());
                Assert.Equal("hero1", training.GetComponentInChildren<HeroCardElement>().Hero.Id);
            }
        }

        [Fact]
        public void TheHeroInfoOpenedFromTheHeroListShowsTheNextHeroAndBack()
        {
            using (Start(null))
            {
                // The hero list from the hero's menu; the new player's two heroes, hero1's info.
                TapHeroMenu("ChangeHero");
                EngineHost.Click(StartTests.RunUntil(() => GameObject.Find("hero1")).transform.Find("_infoButton").gameObject);
                var info = StartTests.RunUntil(() => Object.FindObjectOfType<InfoHeroDialog>());
                Assert.Contains("_title \"HERO\"", EngineHost.DescribeScreen());

                EngineHost.Click(info.transform.Find("_nextButton").gameObject);
                EngineHost.Step();
                Assert.Contains("_title \"SCOUT\"", EngineHost.DescribeScreen());

                EngineHost.Click(info.transform.Find("_prevButton").gameObject);
                EngineHost.Step();
                Assert.Contains("_title \"HERO\"", EngineHost.DescribeScreen());
            }
        }

        [Fact]
        public void AFallenHerosCardShowsItsReviveTimerAndRevivesItForItsRealCost()
        {
            using (Start("hero1"))
            {
                FallInBattle();
                var hero = StartTests.DataCenter.HeroesModel.GetHero("hero1");
                var card = OpenTheGroundsTraining().GetComponentInChildren<HeroCardElement>().transform;
                var timer = card.Find("_heroInfo/_deathTimer").gameObject;
                var skill = card.Find("_heroInfo/_skillDescImage").gameObject;
                Assert.True(timer.activeInHierarchy);
                var cost = hero.CalculateSpeedUpCost().GetResource("real");
                Assert.Equal(cost.ToString(), timer.transform.Find("_speedUpButton/_speedUpCostText").GetComponent<UnityEngine.UI.Text>().text);

                // The card's bottom shows the skill in the timer's place, and the timer again.
                EngineHost.Click(card.Find("_heroInfo/_bottomButton").gameObject);
                Assert.False(timer.activeSelf);
                Assert.True(skill.activeSelf);
                EngineHost.Click(card.Find("_heroInfo/_bottomButton").gameObject);
                Assert.True(timer.activeSelf);
                Assert.False(skill.activeSelf);

                var real = StartTests.DataCenter.Data.self.player.resources["real"];
                EngineHost.Click(timer.transform.Find("_speedUpButton").gameObject);
                var dialog = StartTests.RunUntil(() => Object.FindObjectOfType<SimpleDialog>());
                EngineHost.Click(dialog.transform.Find("_okButton").gameObject);
                EngineHost.Step();

                // The hero lives, for the real the card showed, and its card shows the skill again.
                Assert.False(hero.Dead);
                Assert.Equal(real - cost, StartTests.DataCenter.Data.self.player.resources["real"]);
                Assert.False(timer.activeSelf);
                Assert.True(skill.activeSelf);
            }
        }
    }
}
