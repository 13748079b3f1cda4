/*
 * Plays chest flows through the GUI against a local game server. The flows are opening an owned
 * chest from the hero list, claiming the free chest from the task list, buying a two-chest pack,
 * and failing to buy a gold chest. Each test clicks through screens with EngineHost and lets
 * frames pass with Steps or StartTests.RunUntil. It then checks both what is on screen and the
 * player data held by the shared logic. TapOpenedChest is the common end of every opening: it
 * waits for the reveal modal, reads its text and taps it shut. The Engine collection keeps these
 * tests from running in parallel with the others in that collection.
 */
using System.Reflection;
using Evtedor.Gui.Controllers;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.SharedLogic;
using LocalServer;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

namespace Evtedor.Tests
{
    /// <summary>
    /// Chests from the started game: the served player owns one wooden chest (an xp book and a big one inside)
    /// and 20 real; the wooden chest is the free one, a pack of two costs 20 real; a gold chest costs 40.
    /// </summary>
    [Collection("Engine")]
    public class ChestJobTests
    {
        /// <summary>
        /// Reads a non-public instance field declared on the owner's direct base class, not on the
        /// owner's own type.
        /// </summary>
        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().BaseType.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        private static void Steps(int count)
        {
            for (int i = 0; i < count; i++)
            {
                EngineHost.Step();
            }
        }

        // The chest's reveal, then the player's tap on it that closes it.
        private static string TapOpenedChest()
        {
            var modal = StartTests.RunUntil(() => Object.FindObjectOfType<UiEffectModal>());
            // Sixty frames let the reveal finish before its text is read. The two frames after the
            // click let the modal go away.
            Steps(60);
            string text = modal.transform.Find("_text").GetComponent<Text>().text;
            EngineHost.Click(modal.gameObject);
            Steps(2);
            return text;
        }

        [Fact]
        public void An_owned_chest_opened_from_the_hero_list_leaves_the_inventory_and_its_rewards_reach_the_player()
        {
            // The hero list of the training ground's squad shows the player's chests.
            using (HeroJobTests.Start(null))
            {
                var logic = StartTests.Logic;
                HeroJobTests.TapHeroMenu("ChangeHero");
                // RunUntil waits until the chest's tile exists in the hero list before clicking
                // it.
                EngineHost.Click(StartTests.RunUntil(() => GameObject.Find("woodenChest")));

                Assert.Equal("Rewards: 2", TapOpenedChest());
                Assert.Null(Object.FindObjectOfType<UiEffectModal>());
                // The list opens again, without the chest.
                Assert.NotNull(StartTests.RunUntil(() => Object.FindObjectOfType<ScreenHeroSelect>()));
                Assert.Null(GameObject.Find("woodenChest"));
                // The only wooden chest is spent, so its key leaves the chest map instead of
                // staying at 0.
                Assert.False(logic.Data.self.chests.ContainsKey("woodenChest"));
                Assert.Equal(1, logic.Data.self.heroBoostConsumables["xpBook"]);
                Assert.Equal(1, logic.Data.self.heroBoostConsumables["bigXpBook"]);
            }
        }

        [Fact]
        public void The_free_chest_claimed_from_the_task_list_is_opened_and_its_info_closes()
        {
            EngineHost.Reset();
            using (GameServer.Start())
            {
                var screen = StartTests.BootToMainScreen();
                var logic = Field<ISharedLogic>(screen, "_logic");

                Steps(1);
                EngineHost.Click(screen.transform.Find("_taskList/_openButton").gameObject);
                EngineHost.Click(screen.transform.Find("_taskList/_freeChest").gameObject);
                var dialog = Object.FindObjectOfType<ChestInfoDialog>();
                // The dialog is looked up right after the click, but two frames pass before its
                // claim button is checked.
                Steps(2);
                var claim = dialog.transform.Find("_claimButton").gameObject;
                Assert.True(claim.activeSelf);
                EngineHost.Click(claim);

                Assert.Equal("Rewards: 2", TapOpenedChest());
                Assert.Null(Object.FindObjectOfType<ChestInfoDialog>());
                // The free chest is granted and opened at once. So the owned wooden chest stays at
                // 1, while its rewards add an xpBook.
                Assert.Equal(1, logic.Data.self.chests["woodenChest"]);
                Assert.Equal(1, logic.Data.self.heroBoostConsumables["xpBook"]);
                // Claiming moves the next free chest time past the current time.
                Assert.True(logic.Queries.GetFreeChestTime() > logic.TimeProvider.GetTime());
            }
        }

        // Past the new player's tutorial, the chest's info dialog opened from its tile of the premium
        // market; a buy and its confirmation.
        private static ISharedLogic BuyInInfoDialog(string tile, string button)
        {
            var screen = StartTests.BootToMainScreen();
            var logic = Field<ISharedLogic>(screen, "_logic");
            StartTests.EndTutorial();
            EngineHost.Click(screen.transform.Find("_addRealsButton").gameObject);
            var market = Object.FindObjectOfType<ScreenMarket>();
            // First throws when no premium tile has the given name.
            EngineHost.Click(System.Linq.Enumerable.First(market.GetComponentsInChildren<PremiumElement>(), e => e.name == tile).gameObject);
            var dialog = Object.FindObjectOfType<ChestInfoDialog>();
            Steps(2);

            EngineHost.Click(dialog.transform.Find(button).gameObject);
            var confirm = StartTests.RunUntil(() => Object.FindObjectOfType<SimpleDialog>());
            // BuyInInfoDialog returns right after the confirm's OK, before any reveal, so the
            // caller handles what follows.
            EngineHost.Click(confirm.transform.Find("_okButton").gameObject);
            return logic;
        }

        [Fact]
        public void A_chest_pack_bought_for_real_is_paid_and_its_chests_open_one_after_another_and_its_info_closes_by_its_close_button()
        {
            EngineHost.Reset();
            using (GameServer.Start())
            {
                // The free_chest tile sells the two-chest pack through its _multipleButton.
                var logic = BuyInInfoDialog("free_chest", "_multipleButton");

                Assert.Equal("Rewards: 2", TapOpenedChest());
                // There are two reveals, one per chest of the pack, each tapped shut in turn.
                Assert.Equal("Rewards: 2", TapOpenedChest());
                Assert.Null(Object.FindObjectOfType<UiEffectModal>());
                // 20 real less the pack's 20 leaves 0. The bought chests are opened, not kept, so
                // woodenChest stays at 1 while xpBook rises to 2.
                Assert.Equal(0, logic.Data.self.player.resources["real"]);
                Assert.Equal(1, logic.Data.self.chests["woodenChest"]);
                Assert.Equal(2, logic.Data.self.heroBoostConsumables["xpBook"]);
                // The info stays open after the buy, until its close button closes it.
                EngineHost.Click(Object.FindObjectOfType<ChestInfoDialog>().transform.Find("_closeButton").gameObject);
                EngineHost.Step();
                Assert.Null(Object.FindObjectOfType<ChestInfoDialog>());
            }
        }

        [Fact]
        public void A_chest_dearer_than_the_players_real_is_not_bought_and_the_premium_market_opens()
        {
            EngineHost.Reset();
            using (GameServer.Start())
            {
                // The gold chest's 40 real is more than the 20 held.
                var logic = BuyInInfoDialog("goldChest", "_oneButton");
                Steps(2);

                // The premium market opens instead of a reveal, and nothing is spent.
                Assert.Equal(MarketType.Premium, Object.FindObjectOfType<ScreenMarket>().Type);
                Assert.Null(Object.FindObjectOfType<ChestInfoDialog>());
                Assert.Null(Object.FindObjectOfType<UiEffectModal>());
                Assert.Equal(20, logic.Data.self.player.resources["real"]);
                Assert.False(logic.Data.self.chests.ContainsKey("goldChest"));
            }
        }
    }
}
