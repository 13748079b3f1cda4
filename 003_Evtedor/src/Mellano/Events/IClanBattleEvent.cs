/*
 * Clan battle event data: the squad data it inherits, plus war id, war day, war points, naval id,
 * NavalHq, and destroy progress as a float.
 */
using Evtedor.Mellano;
using Evtedor;
using Elravan.Utils;
using Evtedor.Mellano.Events;
using evtedor;

namespace Evtedor.Mellano.Events
{
    public interface IClanBattleEvent : ISquadsDataProvider {
        string UniqueClanWarId { get; set; }
        string WarDay  { get; set; }
        int WarPoints { get; set; }
        string NavalId { get; set; }
        int NavalHq { get; set; }
        float DestroyProgress { get; set; }
    }
}
