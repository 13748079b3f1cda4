/*
 * Fills the popup for a successful revenge: the enemy's level, rating and name, plus a share
 * button. Init throws if the report does not mark a successful revenge. It shows the share button
 * and sends the shown event only when a battle id exists. OnDestroy disposes the button before the
 * base cleanup.
 */
using System;
using Elravan.Auth;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Social;
using Evtedor.Social.SocialButtonClickHandlers;
using Evtedor.SharedLogic;
using Evtedor.Views.Behaviours;
using lanvetor.evtedor.gameData;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.BattleReports
{
    public sealed class BattleReportInfoRevenged : BattleReportInfoBase
    {
        [SerializeField] private FacebookButton _shareButton;
        [SerializeField] private GameObject _arrowLeft;
        [SerializeField] private GameObject _arrowDown;
        [SerializeField] private Text _enemyLevel;
        [SerializeField] private Text _enemyRating;
        [SerializeField] private Text _enemyName;

        public override void Init(GuiManager guiManager, BattleReport battleReport, ISharedLogic sharedLogic, DataCenter dataCenter, TouchOutsideHandler touchOutsideHandler, BattleReportCell.CreateInfoMode mode)
        {
            // The mode argument is not passed on; the base stores PointAtPanel, and that stored
            // value decides the arrow below.
            base.Init(guiManager, battleReport, sharedLogic, dataCenter, touchOutsideHandler, BattleReportCell.CreateInfoMode.PointAtPanel);

            if (!_battleReport.successfullRevenge.GetValueOrDefault())
            {
                throw new Exception("Revenge report must only be created when (successfullRevenge == true)");
            }
            
            if (_mode == BattleReportCell.CreateInfoMode.PointAtMapItem)
            {
                _arrowDown.SetActive(true);
            }
            else
            {
                _arrowLeft.SetActive(true);
            }
            
            _shareButton.InitShare(sharedLogic, new FacebookShareHandler(TryPost));

            // Unlike the other reports, the level is shown without adding 1.
            _enemyLevel.text = _battleReport.aggressorLevel.ToString();
            _enemyRating.text = _battleReport.aggressorRating.ToString();
            _enemyName.text = _battleReport.aggressorName;
            
            if (_battleReport.battleId != null)
            {
                _shareButton.gameObject.SetActive(true);
                SendExplicitShownEvent();
            }
        }

        /// <summary>
        /// The flags mark this report as a revenge attack that is not on an NPC and not the
        /// player's.
        /// </summary>
        protected override void InitBattleReportPosting(out bool isNpc, out bool isAttack, out bool isRevenge, out bool isMine)
        {
            isNpc = false;
            isAttack = true;
            isRevenge = true;
            isMine = false;
        }
        
        protected override void OnDestroy()
        {
            _shareButton.Dispose();
            base.OnDestroy();
        }
    }
}
