/*
 * Tags the VideoOffersSpawn event type; it carries no fields of its own.
 */
using JsonFx.Json;

namespace Evtedor.Mellano.Events
{
    [TalbenoEventType(MellanoEventType.VideoOffersSpawn)]
    public class VideoOffersSpawnEvent : TrackEventRequest
    {
    }
}
