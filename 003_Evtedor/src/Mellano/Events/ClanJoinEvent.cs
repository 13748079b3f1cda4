/*
 * Tags the ClanJoin event type; all its fields come from BaseClanEvent.
 */
using JsonFx.Json;

namespace Evtedor.Mellano.Events
{
    [TalbenoEventType(MellanoEventType.ClanJoin)]
    public class ClanJoinEvent : BaseClanEvent
    {
    }
}
