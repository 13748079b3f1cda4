using Elravan.Common;
using Evtedor.SharedLogic;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;

namespace Evtedor.Models
{
    /// <summary>
    /// The acid gun: a tower whose levels are time-tower levels, so it is shown as one.
    /// </summary>
    public class AcidGunModel : TimeTowerModel
    {
        public AcidGunModel(MapItem item, AcidGunDef def, ISharedLogic sharedLogic, ITickScheduler tickScheduler, ObstaclesController obstaclesController, DataCenter dataCenter)
            : base(item, def, sharedLogic, tickScheduler, obstaclesController, dataCenter)
        {
        }
    }
}
