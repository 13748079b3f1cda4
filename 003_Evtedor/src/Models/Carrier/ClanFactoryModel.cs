/*
 * Clan factory model built on the resource generator, producing the "iso" resource. When a clan is
 * present, the constructor subscribes to the clan's lastFactoryTimeChanged and Dispose
 * unsubscribes. Each change re-raises OnStateChanged with the current State. GetRate scales the
 * level's base iso rate by a perk value, GetIsoSpeedUpCost prices a speed-up from the milliseconds
 * it skips, and SpeedUpIsotopes sends the chosen speed-up index to the server.
 */
using Elravan.Common;
using System.Collections.Generic;
using Evtedor.Gui.Data;
using Evtedor.Models;
using Evtedor.SharedLogic;
using Evtedor.Tools;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using DefData = lanvetor.evtedor.defData.DefData;

namespace Evtedor.Models.Carrier {
    public class ClanFactoryModel : ResGeneratorModel {

        #region Constructor & dispose

        public ClanFactoryModel(MapItem item, ClanFactoryDef def, ISharedLogic sharedLogic, ITickScheduler tickScheduler
            , ObstaclesController obstaclesController, DataCenter dataCenter)
            : base(item, def, sharedLogic, tickScheduler, obstaclesController, dataCenter) {
            State = item.state;
            
            var clan = _sharedLogic.Clan;
            if (clan != null) {
                clan.lastFactoryTimeChanged += OnLastFactoryTimeChanged;
            }
        }

        public override void Dispose() {
            base.Dispose();

            var clan = _sharedLogic.Clan;
            if (clan != null) {
                clan.lastFactoryTimeChanged -= OnLastFactoryTimeChanged;
            }
        }

        #endregion
        #region Logic

        public void SpeedUpIsotopes(int idx) {
            _sharedLogic.ServerCommands.SpeedUpFactory(ItemId, idx);
        }

        public Dictionary<string, int> GetRate() {
            // The as-cast yields null for a level def of another type, so the next line would then
            // throw.
            var level = (Def.levels[Level] as ResGeneratorLevelDef);
            var rate = level.rate;
            var multiply = _sharedLogic.Queries.GetPerksValue("BuildingProduce", "iso");
            // The bonus is truncated toward zero: a base of 100 with a perk value of 0.25 gives
            // 25, so the result is 125.
            var plusRate = (int)(rate["iso"] * multiply);
            var  res = new Dictionary<string, int>();
            res.Add("iso", rate["iso"] + plusRate);
            return res;
        }

        public PlayerResources GetIsoSpeedUpCost(int speedUpIdx) {
            // Milliseconds skipped are the chosen speed-up count times the tick timeout, e.g. 3 counts
            // of 5000 ms give 15000 ms. Throws if speedUpIdx is outside factorySpeedUpCounts.
            int totalMs = (int)(_sharedLogic.Defs.clan.factorySpeedUpCounts[speedUpIdx] * _sharedLogic.Defs.clan.factoryTickTimeout);
            var boughtResources = _sharedLogic.Queries.GetSpeedUpCost(totalMs, totalMs);
            var ret = PlayerResources.Create(boughtResources);
            double multiply = ((ClanFactoryLevelDef)_sharedLogic.Defs.mapItems[DefId].levels[Level]).speedUpCostMultiplier;
            // Only the "real" amount is scaled, with truncation: 40 with a multiplier of 1.5
            // becomes 60.
            ret.SetResource("real", (int)(ret["real"] * multiply));

            return ret;
        }

        private void OnLastFactoryTimeChanged(double? time) {
            OnStateChanged(State);
        }

        #endregion
    }
}
