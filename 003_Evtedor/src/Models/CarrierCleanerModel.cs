/*
 * Carrier cleaner map item that is bought by upgrading it. Purchase passes the upgrade cost to the
 * location's purchase flow. That flow's callback ignores its enough and builders arguments,
 * upgrades the item and then calls the optional callback.
 */
using Elravan.Common;
using Evtedor.SharedLogic;
using Evtedor.Gui;
using Evtedor.Models;
using Evtedor.Tools;
using lanvetor.evtedor.gameData;
using lanvetor.evtedor.defData;

namespace Evtedor.Models {

    public class CarrierCleanerModel : MapItemModel<CarrierCleanerDef, CarrierCleanerLevelDef> {

        public CarrierCleanerModel(MapItem item, CarrierCleanerDef def, ISharedLogic sharedLogic, ITickScheduler tickScheduler,
            ObstaclesController obstaclesController, DataCenter dataCenter)
            : base(item, def, sharedLogic, tickScheduler, obstaclesController, dataCenter) {
            }

        public void Purchase(GuiManager guiManager, System.Action callback) {
            _mapItemLocation.ProcessPurchasing(GetUpgradeCost(), true, guiManager, (enough, builders) => {
                    Upgrade(false, false);
                    if (callback != null) callback.Invoke();
                });
            }


        public override bool CanUpgrade(bool checkEnoughResources = true) {
            // Resources are not checked: with 3 levels, Level 1 gives true and Level 2 gives
            // false.
            if (Level + 1 < Def.levels.Length)
            {
                return true;
            }
            return false;
        }
    }
}
