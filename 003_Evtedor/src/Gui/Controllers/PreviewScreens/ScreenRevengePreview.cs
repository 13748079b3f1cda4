/*
 * Preview for a revenge battle taken from one of the player's battle reports. Init stores the
 * report id and _id in static fields, so Reinit can rebuild the screen from them, then derives the
 * enemy's name, level and rating and passes them to the base Init. The bonus totals for the reward
 * and the battle start both use the stored report id.
 */
using Assets.Scripts.Evtedor.Gui.Controllers.PreviewScreens;
using Evtedor.Models;
using lanvetor.evtedor.gameData;
using System.Collections.Generic;

namespace Evtedor.Gui.Controllers.PreviewScreens
{
    public class ScreenRevengePreview : ScreenPreview
    {
        private static int _battleReportId = 0; 
        public ScreenRevengePreview ()
        {

        }

        public override void Reinit ()
        {
			Init(_battleReportId, _id);
        }

        public void Init (int battleReportId, string id)
        {
            _lastScreenPrivewType = typeof (ScreenRevengePreview);
            _id = id;
            _battleReportId = battleReportId;
			_homeButton.Init(BackButtonType.Home);



            var battleReport = _logic.Data.self.battleReports[_battleReportId];
            var owner = _logic.Data.owner;
            // True when an owner is loaded whose user id differs from the player's own, in which
            // case level and rating come from that owner's current player data instead of the
            // values stored in the report.
            var iAm = ( owner !=null && owner.userId != _logic.Data.self.userId);
            // The owner's level is computed from their experience, with missing experience counted
            // as 0.
            var enemyLevel = (iAm == false ? battleReport.aggressorLevel : _logic.Queries.GetLevel(owner.player.exp.GetValueOrDefault(0)));
            var enemyName = battleReport.aggressorName;
            var enemyRating = (iAm == false ? battleReport.aggressorRating : owner.player.rating.GetValueOrDefault(0));
            var battleReward = _logic.Data.self.battleReports[_battleReportId].battleReward;
            Init(enemyName, enemyLevel, enemyRating, battleReward);
        }

        protected override PlayerResources GetTotalResources() 
        {
            var resources = _logic.Queries.CalculateBattleReportRewardResourceWithBonus(_battleReportId);            
            return PlayerResources.Create(resources);
        }

		protected override void OnAttackButtonClicked() {
			GameStateManager.StartBattleReportBattle(_battleReportId, _id);
        }
    }
}
