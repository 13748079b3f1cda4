
/*
 * Task event fields mapped by JsonFx JsonName to snake_case keys; for example, QuestId maps to
 * task_name and RewardAmount to resource_amt.
 */
namespace Evtedor.Mellano.Events
{
    public interface ITaskEvent
    {
        [JsonFx.Json.JsonName("task_name")]
        string QuestId { get; set; }

        [JsonFx.Json.JsonName("task_level")]
        string Difficulty { get; set; }
        
        [JsonFx.Json.JsonName("resource_name")]
        string RewardId { get; set; }

        [JsonFx.Json.JsonName("resource_amt")]
        int RewardAmount {get; set; }
    }
}
