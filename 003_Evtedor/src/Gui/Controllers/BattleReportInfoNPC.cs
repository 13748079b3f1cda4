/*
 * Fills the battle report panel for a fight against an NPC cell. It shows the lost rating, the
 * attack price and the arrow that matches the game state. It offers scouting and a new attack on
 * the same cell and map. If the cell no longer holds the reported map, it hides both actions and
 * shows a takeover notice.
 */
using Elravan.Locale;
using lanvetor.evtedor.gameData;
using Evtedor.Battle.Initialization;
using Evtedor.GlobalMap;
using Evtedor.SharedLogic;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers
{
    public class BattleReportInfoNpc : BattleReportInfoBase
    {
        [SerializeField]
        private Text _ratingLost;

        [SerializeField]
        private AttackPriceButton _attackPriceButton;

        [SerializeField]
        private GameObject _previewButton;

        [SerializeField]
        private GameObject _arrowLeft;

        [SerializeField]
        private GameObject _arrowDown;

        [SerializeField]
        private Text _takeoverNotice;

        public override void Init(GuiManager guiManager, BattleReport battleReport,
            ISharedLogic sharedLogic, DataCenter dataCenter, Views.Behaviours.TouchOutsideHandler touchOutsideHandler)
        {
            base.Init(guiManager, battleReport, sharedLogic, dataCenter, touchOutsideHandler);
            _ratingLost.text = _battleReport.lostRating.ToString();
            _attackPriceButton.Init(_dataCenter.PlayerModel);

            if (GameStateManager.GameState == GameState.GlobalMap)
            {
                _arrowDown.SetActive(true);
            }
            else
            {
                _arrowLeft.SetActive(true);
            }

            GlobalMapItem cell = _dataCenter.GlobalMapModel.GetOpenCell(_battleReport.targetCellId);
            var cellView = _dataCenter.GlobalMapView.GetItem(_battleReport.targetCellId);
            // && binds tighter than ||. The actions are hidden when the cell has no view, or when
            // neither the player map id nor the NPC map id on the cell equals the report's target
            // map id.
            if (cellView == null || cell.PlayerMapId != _battleReport.targetMapId && cell.NpcMapId != _battleReport.targetMapId)
            {
                _attackPriceButton.gameObject.SetActive(false);
                _previewButton.SetActive(false);
                _takeoverNotice.gameObject.SetActive(true);
                _takeoverNotice.text = Locale.TryGet("npc_takeovered");
            }
        }

        /// <summary>
        /// Both actions reuse the target cell and map ids stored in the report.
        /// </summary>
        public void OnScouting()
        {
            GameStateManager.MapCellPreview(_battleReport.targetCellId, _battleReport.targetMapId);
        }

        public void OnAttack() 
        {
            GameStateManager.StartCellBattle(_battleReport.targetCellId, _battleReport.targetMapId);
        }
    }
}
