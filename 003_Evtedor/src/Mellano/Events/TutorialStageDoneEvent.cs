/*
 * Payload of the TutorialStageDone tracking event: the finished tutorial stage and substage, both
 * as strings.
 */
using JsonFx.Json;

namespace Evtedor.Mellano.Events
{
    [TalbenoEventType(MellanoEventType.TutorialStageDone)]
    public class TutorialStageDoneEvent : TrackEventRequest
    {
        [JsonName("tutorial_stage")]
        public string TutorialStage { get; set; }

        [JsonName("tutorial_substage")]
        public string TutorialSubStage { get; set; }
    }
}
