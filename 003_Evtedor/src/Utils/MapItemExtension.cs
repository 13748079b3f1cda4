/*
 * Predicates that test a map item state's stateId, using case-sensitive string equality, against
 * fixed names for idle, building, upgrade, training, researching and processing. Each checks one
 * constant, so at most one of them is true for a given state, and a stateId outside these six
 * makes all of them false. A null stateId never matches any of them.
 */
using lanvetor.evtedor.gameData;

namespace Evtedor.Utils
{
    public static class MapItemExtension
    {
        private const string _idleState = "idle";
        private const string _buildingState = "building";
        private const string _upgradeState = "upgrade";
        private const string _trainingState = "training";
        private const string _researchingState = "researching";
        private const string _processingState = "processing";

        public static bool IsIdle(this MapItemState state)
        {
            return state.stateId == _idleState;
        }

        public static bool IsBuilding(this MapItemState state)
        {
            return state.stateId == _buildingState;
        }

        public static bool IsUpgrading(this MapItemState state)
        {
            return state.stateId == _upgradeState;
        }

        public static bool IsTraining(this MapItemState state)
        {
            return state.stateId == _trainingState;
        }

        public static bool IsResearching(this MapItemState state)
        {
            return state.stateId == _researchingState;
        }

        public static bool IsProcessingState(this MapItemState state)
        {
            return state.stateId == _processingState;
        }
    }
}
