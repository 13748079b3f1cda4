/*
 * Outpost map item model adding nothing to MapItemModel; its constructor passes every argument,
 * including the ObstaclesController, to the base class.
 */
using Evtedor.SharedLogic;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using Elravan.Common;

namespace Evtedor.Models
{
    public class OutpostModel : MapItemModel<OutpostDef, MapItemLevelDef>
    {
        public OutpostModel(MapItem item, OutpostDef def, ISharedLogic sharedLogic, ITickScheduler tickScheduler, ObstaclesController obstaclesController, DataCenter dataCenter)
            : base(item, def, sharedLogic, tickScheduler, obstaclesController, dataCenter)
        {
        }
    }
}
