/*
 * Builds and sends an ExplicitShown tracking event from explicit-share data. Send stops early when
 * there is no data or the data asks to be skipped, gets a fresh event from MellanoStats, copies
 * the UI as text and the reason, then passes it to MellanoStats.SendEvent.
 */
using Evtedor.Social;
using JsonFx.Json;

namespace Evtedor.Mellano.Events
{
    [TalbenoEventType(MellanoEventType.ExplicitShown)]
    public class ExplicitShownEvent : TrackEventRequest
    {
        [JsonName("ui")]
        public string UI { get; set; }

        [JsonName("reason")]
        public string Reason { get; set; }

        /// <summary>
        /// Nothing is sent for no data or data that asks to skip the event.
        /// </summary>
        public static void Send(FacebookOpenGraph.ExplicitData data)
        {
            if (data == null || data.SkipEvent)
            {
                return;
            }
            var evt = MellanoStats.CreateEvent<ExplicitShownEvent>(false);
            // A null from CreateEvent also ends the call without sending anything.
            if (evt == null)
            {
                return;
            }
            evt.UI = data.UI.ToString();
            evt.Reason = data.Reason;
            MellanoStats.SendEvent(evt);
        }
    }
}
