/*
 * Shows a special offer. InitGlobal or InitLocal sets the title and fetches the matching offer
 * that is active now. Init then adds one reward item per reward in the offer's first pack and
 * looks up the store item whose product maps to that pack's tier. Init keeps that item's product
 * id for OnBuyClicked and shows its price. TryToShowForcedDialog is the static entry that opens
 * the local offer at startup.
 */
using System.Linq;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.SharedLogic;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using UnityEngine;
using UnityEngine.UI;
using Locale = Elravan.Locale.Locale;

namespace Evtedor.Gui.Controllers
{
    /// <summary>
    /// Shows the active special offer, global or local: its pack's rewards and the store's price of
    /// the pack (the product whose value is the pack's tier); its buy button buys that product.
    /// </summary>
    public class OfferDialog : GuiController
    {
        [SerializeField]
        private Text _title = null;
        [SerializeField]
        private Text _priceText = null;
        [SerializeField]
        private RectTransform _rewardsContainer = null;
        [SerializeField]
        private GameObject _rewardPrefab = null;

        /// <summary>
        /// Null when no store item matched the pack's tier. OnBuyClicked then does nothing and the
        /// price is empty.
        /// </summary>
        private string _productId;

        /// <summary>
        /// At start, the active local offer is forced on the player in the session the defs name
        /// (offerSettings.local.forceShowAtSession).
        /// </summary>
        public static void TryToShowForcedDialog(ISharedLogic logic, DataCenter dataCenter, GuiManager guiManager)
        {
            // Both checks must pass. For example, with forceShowAtSession 3, only session 3 shows
            // the dialog, and only while a local offer is active.
            if (logic.Data.self.sessionNumber != logic.Defs.offerSettings.local.forceShowAtSession
                || logic.Queries.GetActiveLocalOffer(logic.TimeProvider.GetTime()) == null)
            {
                return;
            }
            // InitLocal asks for the active local offer again rather than taking the one checked
            // here.
            guiManager.Show<OfferDialog>(Elravan.Gui.DisplayMode.Hide).InitLocal();
        }

        public void InitGlobal()
        {
            _title.text = Locale.TryGet("offer_global_title");
            Init(_logic.Queries.GetActiveGlobalOffer(_logic.TimeProvider.GetTime()));
        }

        public void InitLocal()
        {
            _title.text = Locale.TryGet("offer_local_title");
            Init(_logic.Queries.GetActiveLocalOffer(_logic.TimeProvider.GetTime()));
        }

        private void Init(OfferData offer)
        {
            // Only the offer's first pack is shown. The offer must be non-null and have at least
            // one pack id in defs.offerPacks.
            var pack = _logic.Defs.offerPacks[offer.packs[0]];
            var rewards = pack.rewards;
            // builders is a single reward. heroes, chests and heroBoostConsumables are arrays that
            // may be null, so a null one is replaced by an empty array and adds nothing.
            if (rewards.builders != null)
            {
                AddReward().InitBuilder(rewards.builders.titleText, rewards.builders.descText);
            }
            foreach (var hero in rewards.heroes ?? new HeroOfferRewardDef[0])
            {
                AddReward().InitHero(_logic.Defs.heroes[hero.id], _logic, hero.boost, hero.titleText, hero.descText);
            }
            foreach (var chest in rewards.chests ?? new ChestOfferRewardDef[0])
            {
                var def = _logic.Defs.chests[chest.id];
                // If the pack gives no title, the chest def's name is used. chest.count is passed
                // through for display.
                AddReward().InitChest(def, chest.detailed == true, chest.titleText ?? def.name, chest.descText, chest.count);
            }
            foreach (var consumable in rewards.heroBoostConsumables ?? new HeroBoostConsumableOfferRewardDef[0])
            {
                var def = _logic.Defs.heroBoostConsumables[consumable.id];
                AddReward().InitBoostConsumable(def, consumable.detailed == true, consumable.titleText ?? def.name, consumable.descText, consumable.count);
            }

            // defs.products maps a store product id to a tier. FirstOrDefault takes the first
            // store item whose product maps to pack.tier, so if two store items share a tier, the
            // earlier one wins.
            var item = _payments.InAppItems.FirstOrDefault(i => _logic.Defs.products[i.ProductId] == pack.tier);
            _productId = item != null ? item.ProductId : null;
            _priceText.text = item != null ? item.PriceLabel : string.Empty;
        }

        private OfferRewardItem AddReward()
        {
            return _rewardPrefab.InstantiateInParent<OfferRewardItem>(_rewardsContainer, false);
        }

        /// <summary>
        /// The store takes the purchase; what was paid comes from the server's payment service.
        /// </summary>
        public void OnBuyClicked()
        {
            if (_productId == null)
            {
                return;
            }
            // Only a failed payment gets an alert here. Granting the pack is left to the server's
            // payment service.
            _payments.Buy(_productId, paid =>
            {
                if (!paid)
                {
                    _guiManager.ShowAlert(Locale.TryGet("payment_not_paid"));
                }
            });
        }
    }
}
