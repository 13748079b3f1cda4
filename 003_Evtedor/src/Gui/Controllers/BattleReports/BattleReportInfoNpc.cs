/*
 * Fills the popup for a report about an NPC target cell: the lost rating, the current attack
 * price, and scout and attack buttons aimed at the report's target cell. The attack price follows
 * the player's level. Init fills it once, then subscribes to LevelChanged, and OnDestroy
 * unsubscribes. When the report marks a successful revenge, the attack controls are replaced by a
 * takeover notice. In that case the share button appears only if a battle id exists.
 */
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Models;
using Evtedor.Mellano.Events;
using Evtedor.Social;
using Evtedor.Social.SocialButtonClickHandlers;
using Evtedor.SharedLogic;
using Elravan.Locale;
using Evtedor.Utils;
using Evtedor.Views.Behaviours;
using lanvetor.evtedor.gameData;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.BattleReports
{
    public sealed class BattleReportInfoNpc : BattleReportInfoBase
    {
        [SerializeField] private Text _ratingLost;
        [SerializeField] private Text _attackPriceButtonText;
        [SerializeField] private GameObject _previewButton;
        [SerializeField] private GameObject _attackButton;
        [SerializeField] private FacebookButton _shareButton;
        [SerializeField] private GameObject _arrowLeft;
        [SerializeField] private GameObject _arrowDown;
        [SerializeField] private Text _takeoverNotice;
        
        public override void Init(GuiManager guiManager, BattleReport battleReport, ISharedLogic sharedLogic, DataCenter dataCenter, TouchOutsideHandler touchOutsideHandler, BattleReportCell.CreateInfoMode mode)
        {
            base.Init(guiManager, battleReport, sharedLogic, dataCenter, touchOutsideHandler, mode);

            _ratingLost.text = _battleReport.lostRating.ToString();
            // The share handler is set up for every report, but the button is activated only in
            // the revenge branch below.
            _shareButton.InitShare(sharedLogic, new FacebookShareHandler(TryPost));
            
            // Called once directly so the price is filled before any LevelChanged event arrives.
            OnPlayerLevelChanged(_dataCenter.PlayerModel.Level);
            _dataCenter.PlayerModel.LevelChanged += OnPlayerLevelChanged;

            if (_mode == BattleReportCell.CreateInfoMode.PointAtMapItem)
            {
                _arrowDown.SetActive(true);
            }
            else
            {
                _arrowLeft.SetActive(true);
            }

            // A null successfullRevenge counts as false and leaves the price, preview and attack
            // controls as they are.
            if (_battleReport.successfullRevenge.GetValueOrDefault())
            {
                _attackPriceButtonText.gameObject.SetActive(false);
                _previewButton.SetActive(false);
                _attackButton.SetActive(false);

                _takeoverNotice.gameObject.SetActive(true);
                _takeoverNotice.text = Locale.TryGet("npc_takeovered");
                
                if (_battleReport.battleId != null)
                {
                    _shareButton.gameObject.SetActive(true);
                    SendExplicitShownEvent();
                }
            }
        }
        
        public void OnScouting()
        {
            // Scouting and attacking both target the report's target cell on its target map.
            GameStateManager.MapCellPreview(_battleReport.targetCellId, _battleReport.targetMapId);
        }

        public void OnAttack()
        {
            GameStateManager.StartCellBattle(_battleReport.targetCellId, _battleReport.targetMapId);
        }

        protected override void InitBattleReportPosting(out bool isNpc, out bool isAttack, out bool isRevenge, out bool isMine)
        {
            // The posting flags mark this report as an attack on an NPC, not a revenge and not the
            // player's.
            isNpc = true;
            isAttack = true;
            isRevenge = false;
            isMine = false;
        }

        private void OnPlayerLevelChanged(int level)
        {
            // The level argument is unused; the cost is read from the player model on each call.
            _attackPriceButtonText.text = Formatter.SplitNumber(_dataCenter.PlayerModel.AttackCost);
        }
        
        protected override void OnDestroy()
        {
            _shareButton.Dispose();
            // Unsubscribing here stops the player model from calling into a destroyed popup.
            _dataCenter.PlayerModel.LevelChanged -= OnPlayerLevelChanged;
            base.OnDestroy();
        }
    }
}
