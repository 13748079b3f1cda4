/*
 * Tags the ClanCreated event type; all its fields come from BaseClanEvent.
 */
using JsonFx.Json;

namespace Evtedor.Mellano.Events
{
    [TalbenoEventType(MellanoEventType.ClanCreated)]
    public class ClanCreatedEvent : BaseClanEvent
    {
    }
}
