/*
 * Payload of the UpgradeAbort tracking event: the building's name and type, with MarketType sent
 * as building_type. It also carries the upgrade's full time and the time still left.
 */
using JsonFx.Json;

namespace Evtedor.Mellano.Events
{
    [TalbenoEventType(MellanoEventType.UpgradeAbort)]
    public class UpgradeAbortEvent : TrackEventRequest
    {
        [JsonName("building_name")]
        public string BuildingName { get; set; }

        [JsonName("building_type")]
        public string MarketType { get; set; }

        [JsonName("upgrade_time")]
        public int UpgradeTime { get; set; }

        [JsonName("upgrade_time_left")]
        public int RemainingUpgradeTime { get; set; }
    }
}
