/*
 * Binds the clan headquarters to the resource-storage base model with its own def and level def
 * types, passing every constructor argument through and adding no behaviour of its own.
 */
using Elravan.Common;
using evtedor.battle;
using Evtedor.Gui.Data;
using Evtedor.SharedLogic;
using Evtedor.Utils;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using Elravan.Locale;

namespace Evtedor.Models.Carrier {
    public class ClanHeadquartersModel : ResStorageBaseModel<ClanHeadquartersDef, HeadquartersLevelDef> {

        #region Constructor & dispose

        public ClanHeadquartersModel(MapItem item, ClanHeadquartersDef def, ISharedLogic sharedLogic, 
            ITickScheduler tickScheduler, ObstaclesController obstaclesController, DataCenter dataCenter)
            : base(item, def, sharedLogic, tickScheduler, obstaclesController, dataCenter) {
        }

        #endregion
    }
}
