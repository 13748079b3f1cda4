/*
 * Payload of the PurchaseDone tracking event for one completed purchase: the transaction id, offer
 * and tier names, amount bought, currency, and the sum as an integer.
 */
using JsonFx.Json;

namespace Evtedor.Mellano.Events
{
    [TalbenoEventType(MellanoEventType.PurchaseDone)]
    public class PurchaseDoneEvent : TrackEventRequest
    {
        [JsonName("trans_id")]
        public string TransId { get; set; }

        [JsonName("offer_name")]
        public string OfferName { get; set; }

        [JsonName("tier_name")]
        public string TierName { get; set; }

        [JsonName("bought_amt")]
        public int BoughtAmt { get; set; }

        [JsonName("trans_currency")]
        public string TransCurrency { get; set; }

        [JsonName("trans_sum")]
        public int TransSum { get; set; }
    }
}
