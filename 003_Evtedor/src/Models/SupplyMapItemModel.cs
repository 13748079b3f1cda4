/*
 * Binds the base map item model to SupplyMapItemDef and plain MapItemLevelDef, adding no behaviour
 * of its own.
 */
using Elravan.Common;
using Evtedor.SharedLogic;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;

namespace Evtedor.Models
{
    public class SupplyMapItemModel : MapItemModel<SupplyMapItemDef, MapItemLevelDef>
    {
        public SupplyMapItemModel(MapItem item, SupplyMapItemDef def, ISharedLogic sharedLogic, ITickScheduler tickScheduler,
            ObstaclesController obstaclesController, DataCenter dataCenter)
            : base(item, def, sharedLogic, tickScheduler, obstaclesController, dataCenter)
        {
        }
    }
}
