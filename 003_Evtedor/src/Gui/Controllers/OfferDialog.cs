using Evtedor.SharedLogic;
using UnityEngine;
using UnityEngine.UI;
using Locale = Elravan.Locale.Locale;

namespace Evtedor.Gui.Controllers
{
    /// <summary>
    /// Shows the active special offer, global or local; its buy button opens the premium market.
    /// </summary>
    public class OfferDialog : GuiController
    {
        private const string ShownOfferKey = "forced_offer_shown";

        [SerializeField]
        private Text _title = null;

        /// <summary>
        /// At start, shows the active global offer once: the offer's start time is kept so the
        /// same offer is not forced again.
        /// </summary>
        public static void TryToShowForcedDialog(ISharedLogic logic, DataCenter dataCenter, GuiManager guiManager)
        {
            var offer = logic.Queries.GetActiveGlobalOffer(logic.TimeProvider.GetTime());
            if (offer == null)
            {
                return;
            }
            string shown = offer.startTime.ToString();
            if (PlayerPrefs.GetString(ShownOfferKey, string.Empty) == shown)
            {
                return;
            }
            PlayerPrefs.SetString(ShownOfferKey, shown);
            guiManager.Show<OfferDialog>(Elravan.Gui.DisplayMode.Hide).InitGlobal();
        }

        public void InitGlobal()
        {
            _title.text = Locale.TryGet("offer_global_title");
        }

        public void InitLocal()
        {
            _title.text = Locale.TryGet("offer_local_title");
        }

        public void OnBuyClicked()
        {
            Close();
            _guiManager.TryGetOrCreate<ScreenMarket>(Elravan.Gui.DisplayMode.Hide, true).Init(MarketType.Premium);
        }
    }
}
