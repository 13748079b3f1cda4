/*
 * Fills the clan war result popup, comparing side 1 (clanWarInfo1) and side 2 (clanWarInfo2) by
 * war points, attacks used, remaining carrier health and win count, and listing the resources
 * gained. Awake maps the four resource keys to their text fields, and Init fills everything after
 * the base Init has stored the report. OnDestroy disposes the share button before the base removes
 * the touch-outside host. The share button appears, and the shown event is sent, only when side 1
 * has strictly more war points.
 */
using System;
using System.Collections.Generic;
using Elravan.Auth;
using Elravan.Locale;
using Evtedor.Battle.Initialization;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Mellano.Events;
using Evtedor.Social;
using Evtedor.Social.SocialButtonClickHandlers;
using Evtedor.SharedLogic;
using Evtedor.Utils;
using Evtedor.Views.Behaviours;
using Elravan.Server;
using Elravan.Utils;
using lanvetor;
using lanvetor.evtedor.gameData;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.BattleReports
{
    public sealed class BattleReportClanWarEnd : BattleReportInfoBase
    {
        [SerializeField] private Text _score1;
        [SerializeField] private Text _score2;
        [SerializeField] private Text _valueWood;
        [SerializeField] private Text _valueGold;
        [SerializeField] private Text _valueOil;
        [SerializeField] private Text _valueIron;
        [SerializeField] private GameObject _gotoButton;
        [SerializeField] private FacebookButton _shareButton;
        [SerializeField] private GameObject _arrowLeft;
        [SerializeField] private GameObject _arrowDown;
        
        /// <summary>
        /// Init writes rows 0 to 2, so at least three are needed; each row shows side 1 in value1
        /// and side 2 in value2 under one label.
        /// </summary>
        [SerializeField] private List<Stat> _stats;

        /// <summary>
        /// Built in Awake and iterated at the end of Init, so Awake has to run before Init or that
        /// loop throws NullReferenceException.
        /// </summary>
        private Dictionary<string, Text> _resources;

        private BlockingOverlay _blockingOverlay;
        
        
        private void Awake()
        {
            _resources = new Dictionary<string, Text>();
            _resources["gold"] = _valueGold;
            _resources["oil"] = _valueOil;
            _resources["wood"] = _valueWood;
            _resources["iron"] = _valueIron;
        }

        protected override void OnDestroy()
        {
            _shareButton.Dispose();            
            base.OnDestroy();
        }

        public override void Init(GuiManager guiManager, BattleReport battleReport, ISharedLogic sharedLogic, DataCenter dataCenter, TouchOutsideHandler touchOutsideHandler, BattleReportCell.CreateInfoMode mode)
        {
            base.Init(guiManager, battleReport, sharedLogic, dataCenter, touchOutsideHandler, mode);

            _score1.text = Formatter.SplitNumber(_battleReport.clanWarInfo1.warPoint);
            _score2.text = Formatter.SplitNumber(_battleReport.clanWarInfo2.warPoint);

            _stats[0].text.text = Locale.TryGet("stat_attacks_count");
            _stats[0].value1.text = _battleReport.clanWarInfo1.attackUsed.ToString();
            _stats[0].value2.text = _battleReport.clanWarInfo2.attackUsed.ToString();
            
            _stats[1].text.text = Locale.TryGet("stat_damage_carrier");
            // The second stat shows 100 minus carrierDamage divided by 100, followed by a percent
            // sign, so a carrierDamage of 2500 appears as "75 %".
            _stats[1].value1.text = Formatter.SplitNumber(100 - _battleReport.clanWarInfo1.carrierDamage/100) + " %";
            _stats[1].value2.text = Formatter.SplitNumber(100 - _battleReport.clanWarInfo2.carrierDamage/100) + " %";
            
            _stats[2].text.text = Locale.TryGet("stat_win_count");
            _stats[2].value1.text = _battleReport.clanWarInfo1.winRate.ToString();
            _stats[2].value2.text = _battleReport.clanWarInfo2.winRate.ToString();

            // Equal war points count as not winning, so a tie hides the share button and sends no
            // shown event.
            if (_battleReport.clanWarInfo1.warPoint > _battleReport.clanWarInfo2.warPoint)
            {
                _shareButton.gameObject.SetActive(true);
                _shareButton.InitShare(sharedLogic, new FacebookShareHandler(TryPost));
                SendExplicitShownEvent();
            }
            else
            {
                _shareButton.gameObject.SetActive(false);
            }
            
            // Every resource field is filled; a key absent from achieveResources, or a null
            // achieveResources, shows 0. Values go through ClipThousands with a space separator.
            foreach (var kvp in _resources)
            {
                int value = 0;
                if (_battleReport.achieveResources != null && _battleReport.achieveResources.ContainsKey(kvp.Key))
                {
                    value = _battleReport.achieveResources[kvp.Key];
                }
                
                kvp.Value.text = Formatter.ClipThousands(value, " ");
            }

            if (_mode == BattleReportCell.CreateInfoMode.PointAtMapItem)
            {
                _arrowDown.SetActive(true);
            }
            else
            {
                _arrowLeft.SetActive(true);
            }
        }

        protected override void InitBattleReportPosting(out bool isNpc, out bool isAttack, out bool isRevenge, out bool isMine)
        {
            isNpc = false;
            isAttack = false;
            isRevenge = false;
            // isMine is true when the report's target map differs from the player's primary map.
            isMine = _battleReport.targetMapId != _sharedLogic.Data.self.primaryMap;
        }

        public void OnGoto()
        {
            // Returns the player to the home state; no report data is used.
            GameStateManager.ReturnHome();
        }

        [Serializable]
        public class Stat
        {
            public Text value1;
            public Text text;
            public Text value2;
        }
    }
}
