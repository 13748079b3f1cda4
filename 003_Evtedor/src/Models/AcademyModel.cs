using Elravan.Common;
using Evtedor.Models.MapItemTickStateStrategies;
using Evtedor.SharedLogic;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;

namespace Evtedor.Models
{
    /// <summary>
    /// The academy, where units, actions and mines are researched. While a research runs the
    /// academy stands in the "researching" state, and its timer is the research's.
    /// </summary>
    public class AcademyModel : MapItemModel<AcademyDef, AcademyLevelDef>
    {
        private const string ResearchingStateId = "researching";

        public AcademyModel(MapItem item, AcademyDef def, ISharedLogic sharedLogic, ITickScheduler tickScheduler, ObstaclesController obstaclesController, DataCenter dataCenter)
            : base(item, def, sharedLogic, tickScheduler, obstaclesController, dataCenter)
        {
        }

        protected override void InitSpecialStateStrategy(MapItemState state)
        {
            if (state.stateId == ResearchingStateId)
            {
                _tickingStateStrategy = new ResearchStrategy(this, _sharedLogic, _dataCenter, _tickScheduler,
                    _dataCenter.ResearchModel.GetUpgradeItemDuration());
            }
        }
    }
}
