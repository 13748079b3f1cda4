/*
 * Payload of the TaskSkipped tracking event, sharing ITaskEvent with TaskCompletedEvent. QuestId
 * goes out as task_name and Difficulty as task_level. The reward goes out as resource_name and
 * resource_amt.
 */
using JsonFx.Json;

namespace Evtedor.Mellano.Events
{
    [TalbenoEventType(MellanoEventType.TaskSkipped)]
    public class TaskSkippedEvent : TrackEventRequest, ITaskEvent
    {
        [JsonName("task_name")]
        public string QuestId { get; set; }

        [JsonName("task_level")]
        public string Difficulty { get; set; }

        [JsonName("resource_name")]
        public string RewardId { get; set; }

        [JsonName("resource_amt")]
        public int RewardAmount { get; set; }
    }
}
