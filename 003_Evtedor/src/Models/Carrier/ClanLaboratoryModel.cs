/*
 * Keeps the clan laboratory's ticking strategy in line with the clan's perk-grade research. With a
 * clan present, the constructor subscribes to research changes and, if research is running,
 * installs a PerkResearchStrategy timed by that perk grade's researchTime. Each later change
 * updates IsInResearchState, installs the research strategy or falls back to the base ticking
 * strategy, and then raises OnResearchStateChanged. Dispose unsubscribes from the clan.
 */
using Elravan.Common;
using evtedor.battle;
using Evtedor.Gui.Data;
using Evtedor.SharedLogic;
using Evtedor.Models.MapItemTickStateStrategies;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using lanvetor.evtedor.clanData;
using DefData = lanvetor.evtedor.defData.DefData;
using Locale = Elravan.Locale.Locale;

namespace Evtedor.Models.Carrier {

    public class ClanLaboratoryModel : MapItemModel<ClanLaboratoryDef, ClanLaboratoryLevelDef> {

        public bool IsInResearchState;

        public ClanLaboratoryModel(MapItem item, ClanLaboratoryDef def, ISharedLogic sharedLogic, ITickScheduler tickScheduler, ObstaclesController obstaclesController, DataCenter dataCenter)
            : base(item, def, sharedLogic, tickScheduler, obstaclesController, dataCenter) {

            var clan = _sharedLogic.Clan;
            // Without a clan nothing is subscribed, IsInResearchState stays false and the base
            // strategy is kept.
            if (clan == null) return;
            
            clan.perkGradeResearchChanged += OnPerkGradeResearchChanged;
            
            var clanPerkReasrch = clan.perkGradeResearch;
            IsInResearchState = (clanPerkReasrch != null);
            InitResearchStrategy(clanPerkReasrch);
        }

        public override void Dispose() {
            base.Dispose();

            var clan = _sharedLogic.Clan;
            if (clan != null) {
                clan.perkGradeResearchChanged -= OnPerkGradeResearchChanged;
            }
        }

        public event System.Action OnResearchStateChanged;
		
		#region Event handlers

        private void OnPerkGradeResearchChanged(PerkGradeResearch perkGradeResearch) {
            IsInResearchState = (perkGradeResearch != null);
            if (IsInResearchState)
            {
                InitResearchStrategy(perkGradeResearch);
            }
            else
            {
                InitTickingStrategy(false);

            }

            if (OnResearchStateChanged != null) {
                OnResearchStateChanged();
            }

        }

        #endregion

        private void InitResearchStrategy(PerkGradeResearch perkGradeResearch) {

            if (perkGradeResearch == null)
                return;

            int researchTime = (int)_sharedLogic.Queries.GetClanPerkGrade(perkGradeResearch.treeId, perkGradeResearch.packId,
                perkGradeResearch.gradeIndex).researchTime;

            // The research time was truncated to an int above. A value of zero or less keeps the
            // current strategy, so IsInResearchState can be true while no research strategy is
            // running.
            if (researchTime > 0)
            {
                // The old strategy is disposed before the research strategy replaces it.
                DisposeTickingStateStrategy(ref _tickingStateStrategy);
                _tickingStateStrategy = new PerkResearchStrategy(this, _sharedLogic, _dataCenter, _tickScheduler,
                    researchTime);
            }
        }
	}
}
