/*
 * Tags the ClanLeft event type; all its fields come from BaseClanEvent.
 */
using JsonFx.Json;

namespace Evtedor.Mellano.Events
{
    [TalbenoEventType(MellanoEventType.ClanLeft)]
    public class ClanLeftEvent : BaseClanEvent
    {
    }
}
