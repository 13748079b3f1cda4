/*
 * Holds the unserialized battle defs and initial state that are handed to the battle loading
 * queue; only the constructor sets them.
 */
namespace Evtedor.Battle.Initialization
{
    class ClanBattleDataProvider : IBattleDataProvider
    {
        public ClanBattleDataProvider(evtedor.battle.Defs defs, evtedor.battle.InitState initState)
        {
            Defs = defs;
            InitState = initState;
        }

        public evtedor.battle.Defs Defs { get; private set; }

        public evtedor.battle.InitState InitState { get; private set; }
    }
}
