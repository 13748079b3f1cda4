/*
 * Plays purchase and reward flows through the GUI, against a local game server or the
 * SocialJobTests setup. It covers a gem pack and the global offer left unpaid by the store, a
 * shield bought with real, achievement rewards, the question shown when gold falls short, and the
 * video offer with no ad. Helpers open the premium market past the tutorial, find a market tile by
 * name, and read the alert text of a ScreenMessage. Each test checks what the screen shows,
 * through object lookups or EngineHost.DescribeScreen, and what the player data in
 * StartTests.Logic holds afterwards. Amounts are checked against the player's starting 20 real and
 * 1500 gold.
 */
using System.Collections.Generic;
using System.Linq;
using Evtedor.Gui;
using Evtedor.Gui.Controllers;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Models;
using LocalServer;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

namespace Evtedor.Tests
{
    /// <summary>
    /// The premium market, the store and the special offer from the started game: the served player
    /// has 20 real; the store sells a gem pack ($0.99) and the starter offer's pack ($4.99) and
    /// answers every purchase unpaid; a shield costs 10 real.
    /// </summary>
    [Collection("Engine")]
    public class EconomyJobTests
    {
        // Past the new player's tutorial, the main screen's "+" by the real opens the premium market.
        private static ScreenMarket OpenPremiumMarket()
        {
            var screen = StartTests.BootToMainScreen();
            StartTests.EndTutorial();
            EngineHost.Click(screen.transform.Find("_addRealsButton").gameObject);
            return Object.FindObjectOfType<ScreenMarket>();
        }

        internal static GameObject Tile(ScreenMarket market, string name)
        {
            // First throws when no tile has the name, so a renamed tile fails the test here.
            return market.GetComponentsInChildren<PremiumElement>().First(tile => tile.name == name).gameObject;
        }

        private static string Alert()
        {
            var message = Object.FindObjectOfType<ScreenMessage>();
            // This gives null when no message screen is open, so a missing alert fails as a null
            // mismatch rather than an exception.
            return message == null ? null : message.transform.Find("_alertText").GetComponent<Text>().text;
        }

        [Fact]
        public void A_gem_pack_of_the_premium_market_shows_the_stores_price_and_unpaid_grants_nothing()
        {
            EngineHost.Reset();
            using (var server = GameServer.Start())
            {
                var market = OpenPremiumMarket();
                var tile = Tile(market, "real_1");
                // The search includes the quotes, so it matches the price only as a whole quoted
                // text in the description.
                Assert.Contains("\"$0.99\"", EngineHost.DescribeScreen());

                EngineHost.Click(tile);
                // One frame lets the store's unpaid answer reach the alert.
                EngineHost.Step();

                Assert.Equal("payment_not_paid", Alert());
                Assert.Equal(20, StartTests.Logic.Data.self.player.resources["real"]);
                // No purchase completed, so maxIapPurchased stays unset.
                Assert.Null(StartTests.Logic.Data.self.maxIapPurchased);
            }
        }

        [Fact]
        public void A_shield_bought_with_gems_in_the_premium_market_is_active_and_paid()
        {
            EngineHost.Reset();
            using (GameServer.Start())
            {
                var market = OpenPremiumMarket();
                EngineHost.Click(Tile(market, "shield_1"));
                var confirm = StartTests.RunUntil(() => Object.FindObjectOfType<SimpleDialog>());
                EngineHost.Click(confirm.transform.Find("_okButton").gameObject);

                Assert.True(StartTests.Logic.Queries.IsBuffOfTypeActive("shield", StartTests.Logic.TimeProvider.GetTime()));
                // 20 real less the shield's 10 leaves 10.
                Assert.Equal(10, StartTests.Logic.Data.self.player.resources["real"]);

                // Back on the main screen once the market closes, the shield counts down.
                EngineHost.Click(market.transform.Find("_closeButton").gameObject);
                EngineHost.Step();
                var status = Object.FindObjectOfType<ScreenMain>().transform.Find("_shieldStatusText").GetComponent<Text>();
                var shown = status.text;
                // RunUntil returns the text component once its text differs from what was first
                // shown, which proves the countdown updates.
                Assert.NotNull(StartTests.RunUntil(() => status.text != shown ? status : null));
            }
        }

        [Fact]
        public void The_global_offer_shows_its_packs_rewards_and_price_and_unpaid_grants_nothing()
        {
            EngineHost.Reset();
            using (GameServer.Start())
            {
                var screen = StartTests.BootToMainScreen();
                EngineHost.Click(screen.transform.Find("_globalOffer").gameObject);
                var dialog = Object.FindObjectOfType<OfferDialog>();
                var shown = EngineHost.DescribeScreen();
                Assert.Contains("\"Gold chest\"", shown);
                Assert.Contains("\"$4.99\"", shown);

                EngineHost.Click(dialog.transform.Find("_buyButton").gameObject);
                EngineHost.Step();

                Assert.Equal("payment_not_paid", Alert());
                Assert.Equal(20, StartTests.Logic.Data.self.player.resources["real"]);
                Assert.False(StartTests.Logic.Data.self.chests.ContainsKey("goldChest"));

                EngineHost.Click(dialog.transform.Find("_closeButton").gameObject);
                EngineHost.Step();
                Assert.Null(Object.FindObjectOfType<OfferDialog>());
            }
        }

        [Fact]
        public void A_finished_buildings_achievement_shows_its_reward_ready_and_its_gems_are_claimed_once()
        {
            Player player;
            // The player's training ground is built.
            using (SocialJobTests.Start(true, out player))
            {
                // The achievement entry may arrive after start, so RunUntil waits for builder to
                // exist.
                Assert.NotNull(StartTests.RunUntil(() => StartTests.Logic.Data.self.achievements.ContainsKey("builder") ? StartTests.Logic.Data.self.achievements["builder"] : null));
                Assert.Equal(1, StartTests.Logic.Data.self.achievements["builder"].count);

                // No screen of the first commit opens the dialog; it opens as GuiMap names it.
                Object.FindObjectOfType<GuiManager>().Show<AchievementsDialog>(Elravan.Gui.DisplayMode.Normal).Init();
                var item = Object.FindObjectOfType<AchievementItem>();
                Assert.Contains("\"achievements_dialog_item_reward_ready\"", EngineHost.DescribeScreen());
                var take = item.transform.Find("_takeRewardButton").GetComponent<Button>();
                EngineHost.Click(take.gameObject);

                // Taking the first level's reward adds 5 real to the 20.
                Assert.Equal(25, StartTests.Logic.Data.self.player.resources["real"]);
                // Levels count from 0, so the first level taken is 0.
                Assert.Equal(0, StartTests.Logic.Data.self.achievements["builder"].lastTakenRewardLevel);
                // The claim must also reach the server as a collectAchievementReward command from
                // the player.
                Assert.NotNull(StartTests.RunUntil(() => player.Commands.FirstOrDefault(c => (string)c["name"] == "collectAchievementReward")));

                // The next level (three buildings) isn't reached: its reward can't be taken.
                Assert.False(take.interactable);
                // A click on the disabled button must change nothing.
                EngineHost.Click(take.gameObject);
                Assert.Equal(25, StartTests.Logic.Data.self.player.resources["real"]);
            }
        }

        [Fact]
        public void A_taken_achievement_reward_shows_the_first_gold_section_of_its_star()
        {
            Player player;
            // The player's training ground is built.
            using (SocialJobTests.Start(true, out player))
            {
                Assert.NotNull(StartTests.RunUntil(() => StartTests.Logic.Data.self.achievements.ContainsKey("builder") ? StartTests.Logic.Data.self.achievements["builder"] : null));
                Object.FindObjectOfType<GuiManager>().Show<AchievementsDialog>(Elravan.Gui.DisplayMode.Normal).Init();
                var item = Object.FindObjectOfType<AchievementItem>();
                var goldBack = item.transform.Find("_star/_goldBack").GetComponent<Image>();
                // No level taken yet: the star has no gold section.
                Assert.False(goldBack.gameObject.activeSelf);

                EngineHost.Click(item.transform.Find("_takeRewardButton").gameObject);

                Assert.True(goldBack.gameObject.activeSelf);
                // The exact fill of 0.205 is pinned, so any change in how the star is divided
                // fails here.
                Assert.Equal(0.205f, goldBack.fillAmount);
            }
        }

        [Fact]
        public void The_headquarters_upgrade_short_of_gold_asks_for_the_gems_the_gold_short_costs()
        {
            EngineHost.Reset();
            using (GameServer.Start())
            {
                StartTests.BootToMainScreen();
                StartTests.EndTutorial();

                // 1500 gold held for the upgrade's 2000: the question names the gems the 500 cost.
                BuildingJobTests.TapUpgrade(GameObject.Find("headquarters_1"));
                var dialog = StartTests.RunUntil(() => Object.FindObjectOfType<SimpleDialog>());
                var gold = new Dictionary<string, int> { { "gold", 500 } };
                // The expected gem count comes from the player model's own pricing of the 500
                // gold, so the test holds whatever that rate is.
                int asked = StartTests.DataCenter.PlayerModel.GetResourcesCost(PlayerResources.Create(gold)).GetResource("real");
                Assert.Equal("Not enough resources. Buy the rest for " + asked + " gems?", dialog.transform.Find("_text").GetComponent<Text>().text);
            }
        }

        [Fact]
        public void The_video_offer_window_tells_that_no_ad_is_available_and_nothing_is_granted()
        {
            EngineHost.Reset();
            using (GameServer.Start())
            {
                StartTests.BootToMainScreen();
                StartTests.EndTutorial();

                // No screen of the first commit opens the window; it opens as GuiMap names it.
                var window = Object.FindObjectOfType<GuiManager>().Show<VideoOfferWindow>(Elravan.Gui.DisplayMode.Modal, true);
                // One frame lets the window pick which block to show.
                EngineHost.Step();

                // The boat's video comes from MediaBrix, whose stand-in has no ad.
                Assert.True(window.transform.Find("_notAvailableBlock").gameObject.activeSelf);
                Assert.False(window.transform.Find("_watchBlock").gameObject.activeSelf);
                Assert.Null(StartTests.Logic.Data.self.videoOfferRewards);
                // Gold stays at the starting 1500 because no video reward was granted.
                Assert.Equal(1500, StartTests.Logic.Data.self.player.resources["gold"]);

                // A tap on the backdrop behind the window closes it.
                EngineHost.Click(Object.FindObjectOfType<Modal>().gameObject);
                EngineHost.Step();
                Assert.Null(Object.FindObjectOfType<VideoOfferWindow>());
                // Both the window and its backdrop must be gone.
                Assert.Null(Object.FindObjectOfType<Modal>());
            }
        }
    }
}
