/*
 * Wraps a game-data Squad and mirrors its unit def id, count, training count and hero id into
 * properties. The owner's onChange callback is called whenever any of these change. Squad-level
 * events are subscribed in the constructor, and unit-level events are subscribed in SetUnits.
 * Dispose clears the callback and detaches the squad-level events.
 */
using System;
using JsonFx.Json;
using Elravan.SharedLogic;
using Evtedor.SharedLogic;
using lanvetor.evtedor.clanData;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using lanvetor;

#pragma warning disable 168                 // variable declared but not used  +++
#pragma warning disable 219                 // variable assigned but not used  +++
#pragma warning disable 414                 // field assigned but not used     +++


namespace Evtedor.Models
{
    public class SquadModel : IDisposable
    {
        /// <summary>
        /// The training ground key under which SquadsModel stores this model; it is sent back with
        /// change notifications.
        /// </summary>
        internal readonly int _id;

        private Action<SquadModel> _onChange;

        public string heroId;

        private HeroesModel _heroes;

        public SquadModel(HeroesModel heroes, Squad squad, int id, Action<SquadModel> onChange)
        {
            _heroes = heroes;
            _id = id;
            _onChange = onChange;
            Squad = squad;
            // Fills the unit properties and hooks the unit events before any change can arrive.
            SetUnits(squad.units);
            heroId = squad.heroId;
            squad.unitsChanged += OnUnitsChanged;
            squad.heroIdChanged += OnHeroChanged;
        }

        public Squad Squad { get; private set; }

        public string defId { get; private set; }

        public int count { get; private set; }

        public int? trainingCount { get; private set; }

        private void OnUnitsChanged(SquadUnits value)
        {
            SetUnits(value);
            if (_onChange != null)
                _onChange(this);
        }

        private void OnHeroChanged(string heroDefId)
        {
            heroId = heroDefId;
            if (_onChange != null)
                _onChange(this);
        }

        private void OnUnitTrainingCountChanged(int? value)
        {
            trainingCount = value;
            if (_onChange != null)
                _onChange(this);
        }

        private void OnUnitCountChanged(int value)
        {
            count = value;
            if (_onChange != null)
                _onChange(this);
        }

        public void SetUnits(SquadUnits units)
        {
            if (units != null)
            {
                defId = units.defId;
                count = units.count;
                trainingCount = units.trainingCount;
                // Every non-null units object passed in gets these handlers attached.
                units.countChanged += OnUnitCountChanged;
                units.trainingCountChanged += OnUnitTrainingCountChanged;
            }
            else
            {
                // With no units, the squad reads as having no unit type and a count of zero.
                defId = null;
                count = 0;
                trainingCount = null;
            }
        }

        /// <summary>
        /// A squad counts as empty unless it has units with a positive count or a living hero. For
        /// example, count 0 with a dead hero gives true.
        /// </summary>
        public bool IsEmpty()
        {
            if (defId != null && count > 0)
                return false;
            if (heroId != null) {
                
                // The indexer requires heroId to be present in the heroes dictionary.
                var hm = _heroes.Heroes[heroId];

            
                if (!hm.Dead)
                    return false;
            }
            return true;
        }

        public void Dispose()
        {
            // With the callback null, unit events still update the properties but no longer notify
            // the owner.
            _onChange = null;
            Squad.unitsChanged -= OnUnitsChanged;
            Squad.heroIdChanged -= OnHeroChanged;
        }
    }
}
