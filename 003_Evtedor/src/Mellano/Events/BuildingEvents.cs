using Elravan.Social;
using Elravan.Common;
using Elravan.Resources;
using Elravan.Server;
using Elravan.SharedLogic;
using lanvetor;
using UnityEngine;
#if !STANDALONE_MAGNUM_SERVER
#else
#endif



namespace Evtedor.Mellano.Events
{
    [TalbenoEventType(MellanoEventType.BuildingPurchase)]
    public class BuildingPurchaseEvent : TrackEventRequest
    {
        [JsonFx.Json.JsonName("building_name")]
        public string BuildingName { get; set; }

        [JsonFx.Json.JsonName("building_type")]
        public string MarketType { get; set; }

        [JsonFx.Json.JsonName("gold_amt")]
        public int CostGold { get; set; }

        [JsonFx.Json.JsonName("wood_amt")]
        public int CostWood { get; set; }

        [JsonFx.Json.JsonName("iron_amt")]
        public int CostIron { get; set; }

        [JsonFx.Json.JsonName("oil_amt")]
        public int CostOil { get; set; }

        [JsonFx.Json.JsonName("real_amt")]
        public int CostReal { get; set; }

        [JsonFx.Json.JsonName("build_time")]
        public int BuildTime { get; set; }

        [JsonFx.Json.JsonName("building_amt")]
        public int CurrentBuildingCount { get; set; }

        [JsonFx.Json.JsonName("building_max_amt")]
        public int MaxBuildingCount { get; set; }
    }

    [TalbenoEventType(MellanoEventType.BuildingSpeedUp)]
    public class BuildingSpeedUpEvent : TrackEventRequest
    {
        [JsonFx.Json.JsonName("building_name")]
        public string BuildingName { get; set; }

        [JsonFx.Json.JsonName("building_type")]
        public string MarketType { get; set; }

        [JsonFx.Json.JsonName("build_time")]
        public int BuildTime { get; set; }

        [JsonFx.Json.JsonName("built_time_left")]
        public int RemainingBuildTime { get; set; }

        [JsonFx.Json.JsonName("boost_cost")]
        public int SpeedUpCost { get; set; }
    }

    [TalbenoEventType(MellanoEventType.BuildingAbort)]
    public class BuildingAbortEvent : TrackEventRequest
    {
        [JsonFx.Json.JsonName("building_name")]
        public string BuildingName { get; set; }

        [JsonFx.Json.JsonName("building_type")]
        public string MarketType { get; set; }

        [JsonFx.Json.JsonName("build_time")]
        public int BuildTime { get; set; }

        [JsonFx.Json.JsonName("built_time_left")]
        public int RemainingBuildTime { get; set; }
    }

    [TalbenoEventType(MellanoEventType.BuildingUpgrade)]
    public class BuildingUpgradeEvent : TrackEventRequest
    {
        [JsonFx.Json.JsonName("building_name")]
        public string BuildingName { get; set; }

        [JsonFx.Json.JsonName("building_type")]
        public string MarketType { get; set; }

        [JsonFx.Json.JsonName("gold_amt")]
        public int CostGold { get; set; }

        [JsonFx.Json.JsonName("wood_amt")]
        public int CostWood { get; set; }

        [JsonFx.Json.JsonName("iron_amt")]
        public int CostIron { get; set; }

        [JsonFx.Json.JsonName("oil_amt")]
        public int CostOil { get; set; }

        [JsonFx.Json.JsonName("real_amt")]
        public int CostReal { get; set; }

        [JsonFx.Json.JsonName("build_time")]
        public int UpgradeTime { get; set; }

        [JsonFx.Json.JsonName("building_amt")]
        public int CurrentBuildingCount { get; set; }

        [JsonFx.Json.JsonName("building_max_amt")]
        public int MaxBuildingCount { get; set; }

        [JsonFx.Json.JsonName("building_level")]
        public int BuildingLevel { get; set; }
    }
}
