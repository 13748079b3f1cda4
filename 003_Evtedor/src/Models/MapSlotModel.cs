/*
 * Tracks whether a map slot may be used. A slot whose definition has no restriction starts
 * available. Otherwise it becomes available once the restriction manager reports the restriction
 * satisfied, either immediately in Init or later through a watched entry. Listeners hear of the
 * change through AvailableChanged.
 */
using System;
using lanvetor.evtedor.gameData;

namespace Evtedor.Models
{
    public class MapSlotModel : IDisposable
    {
        public readonly string Id;
        public readonly lanvetor.evtedor.defData.MapSlotDef Def;

        public event Action<bool> AvailableChanged;
        public bool           Available { get; private set; }

        IRestrictionEntry _restrictionEntry;

        public MapSlotModel(string id, lanvetor.evtedor.defData.MapSlotDef def)
        {
            Id = id;
            Def = def;
            Available = def.restriction == null;
        }

        public void Init(RestrictionManager restrictionManager)
        {
            if (Def.restriction != null)
            {
                if (restrictionManager.IsRestrictionSatisfied(Def.restriction))
                {
                    MakeAvailable();
                }
                else
                {
                    // Kept so Dispose can release the watch; while it lives, its Satisfied event
                    // calls MakeAvailable.
                    _restrictionEntry = restrictionManager.WatchRestriction(Def.restriction);
                    _restrictionEntry.Satisfied += MakeAvailable;
                }
            }
        }

        public void MakeAvailable()
        {
            // This guard makes the change one-way and fires AvailableChanged at most once, even if
            // satisfaction is reported again.
            if (Available) return;

            Available = true;
            
            if( AvailableChanged != null )
                AvailableChanged(Available);
        }

        public void Dispose()
        {
            if (_restrictionEntry != null)
            {
                _restrictionEntry.Dispose();
                _restrictionEntry = null;
            }
        }
    }
}
