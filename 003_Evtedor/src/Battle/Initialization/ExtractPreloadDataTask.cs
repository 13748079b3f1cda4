/*
 * Collects, in one synchronous pass over the battle's init state and defs, the distinct unit and
 * hero def names that may appear and the names of all actions. Start fills UnitDefs from each
 * squad's def and its hero's def, then from the defending heroes and from each action's unit,
 * fills Actions along the way, and completes at once. Tasks that read UnitDefs or Actions must run
 * after it.
 */
using System.Collections.Generic;
using evtedor.battle;
using Evtedor.Initialization;

namespace Evtedor.Battle.Initialization
{
    /// <summary>
    /// Reads off a battle's data what it will show: the unit and hero defs that can come onto the
    /// field (the squads, the defending heroes, the units actions bring), and the actions.
    /// </summary>
    public class ExtractPreloadDataTask : LoadingTask
    {
        private readonly IBattleDataProvider _dataProvider;

        public ExtractPreloadDataTask(IBattleDataProvider dataProvider)
        {
            _dataProvider = dataProvider;
            UnitDefs = new List<string>();
            Actions = new List<string>();
        }

        public List<string> UnitDefs { get; private set; }

        public List<string> Actions { get; private set; }

        public override string ErrorCode
        {
            get { return "EPD"; }
        }

        public override void Start()
        {
            Defs defs = _dataProvider.Defs;
            InitState init = _dataProvider.InitState;

            // The null check sits in the loop condition, so a missing squads array skips the loop
            // instead of failing.
            for (int i = 0; init.squads != null && i < init.squads.length; i++)
            {
                var squad = (SquadState)init.squads[i];
                AddUnit(squad.def);
                if (squad.hero != null)
                {
                    AddUnit(squad.hero.def);
                }
            }

            for (int i = 0; init.heroes != null && i < init.heroes.length; i++)
            {
                AddUnit(((HeroState)init.heroes[i]).def);
            }

            // Every action def is listed, not only those this battle uses; an action with no unit
            // adds nothing to UnitDefs because AddUnit skips empty names.
            foreach (string action in State.keys(defs.actions))
            {
                Actions.Add(action);
                AddUnit(((ActionDef)defs.actions.get(action)).unit);
            }

            OnComplete();
        }

        /// <summary>
        /// Keeps UnitDefs free of empty names and duplicates in first-seen order; Contains makes
        /// each add a linear scan.
        /// </summary>
        private void AddUnit(string def)
        {
            if (!string.IsNullOrEmpty(def) && !UnitDefs.Contains(def))
            {
                UnitDefs.Add(def);
            }
        }
    }
}
