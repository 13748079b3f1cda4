/*
 * Shows details of one clan war battle report, for base or carrier attacks: opponent level, name
 * and rating, squad cells, damage and points stats, and buttons for revenge, replay and preview.
 * Init fills everything in one pass after the base Init, choosing the pointer arrow from the mode
 * the row passed in. Replay runs as an HTTP request behind a blocking overlay. Both outcome
 * handlers unsubscribe both events, hide the overlay, and then either start the replay or show an
 * app reload dialog.
 */
using System;
using System.Collections.Generic;
using Elravan.Locale;
using Elravan.Server;
using Evtedor.Battle.Initialization;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Utils;
using lanvetor.evtedor.gameData;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.BattleReports
{
    public sealed class BattleReportClanWarBattle : BattleReportInfoBase
    {
        [Serializable]
        public class Stat
        {
            public Text text;
            public Image image;
            public Text value;
        }

        [SerializeField] private Text _level;
        [SerializeField] private Text _name;
        [SerializeField] private Text _rating;
        [SerializeField] private Text _attackedTitle;
        [SerializeField] private Text _squadsTitle;
        [SerializeField] private GameObject _squadReportCellPrefab;
        [SerializeField] private GameObject _squadReportCellContainer;
        [SerializeField] private GameObject _revengeBlock;
        [SerializeField] private GameObject _replayButton;
        [SerializeField] private FacebookButton _shareButton;
        [SerializeField] private GameObject _arrowLeft;
        [SerializeField] private GameObject _arrowDown;
        [SerializeField] private Color _enemyColor;
        [SerializeField] private Color _owrColor;

        private BlockingOverlay _blockingOverlay;
        
        [SerializeField]
        private List<Stat> _stats;
        [SerializeField] private SpritesMap _spritesMap;
        
        protected override void OnDestroy()
        {
            // The share button is disposed before the base teardown runs.
            _shareButton.Dispose();
            base.OnDestroy();
        }
        
        public override void Init(GuiManager guiManager, BattleReport battleReport, Evtedor.SharedLogic.ISharedLogic sharedLogic, DataCenter dataCenter, Evtedor.Views.Behaviours.TouchOutsideHandler touchOutsideHandler, BattleReportCell.CreateInfoMode mode)
        {
            // The base Init runs first. Everything below reads _battleReport, _sharedLogic,
            // _dataCenter and _mode after that call.
            base.Init(guiManager, battleReport, sharedLogic, dataCenter, touchOutsideHandler, mode);

            bool theyAreAggressors = _battleReport.aggressorClanId == _sharedLogic.Clan.id;

            // The stored level is shown one higher. For example, aggressorLevel 4 is displayed as
            // "5".
            _level.text = (_battleReport.aggressorLevel + 1).ToString();
            if (_battleReport.type == "clanWarBattleCarrier")
            {
                _name.text = _battleReport.aggressorName;
            }
            else if(_battleReport.type == "clanWarBattleBase")
            {
                // Carrier reports always show the aggressor's name. Base reports show the
                // aggressor's name only when the aggressor clan id equals the own clan id, and the
                // victim's name otherwise.
                _name.text = theyAreAggressors ? _battleReport.aggressorName : _battleReport.victimName;
            }
            _rating.text = Formatter.SplitNumber(_battleReport.aggressorRating);

            _revengeBlock.SetActive(_battleReport.canRevenge);
            // Replay is offered only when the report has a battle id; OnReplayClicked casts that
            // id to string.
            _replayButton.SetActive(_battleReport.battleId != null);
            
            foreach(lanvetor.evtedor.gameData.SquadReport squad in _battleReport.squads)
            {
                SquadReportCell cell = _squadReportCellPrefab.InstantiateInParent<SquadReportCell>(_squadReportCellContainer.transform, false);
                cell.Init(squad, _dataCenter);
            }

            // A down arrow points at the map item below the panel; a left arrow points back at the
            // row beside it.
            if(_mode == BattleReportCell.CreateInfoMode.PointAtMapItem)
            {
                _arrowDown.SetActive(true);
            }
            else
            {
                _arrowLeft.SetActive(true);
            }

            // _stats needs at least two entries: index 0 is damage and index 1 is points. A null
            // value displays as 0.
            _stats[0].text.text = Elravan.Locale.Locale.TryGet("stat_damage");
            _stats[0].image.sprite = _spritesMap.GetSprite("damage");
            _stats[0].value.text = Formatter.SplitNumber(_battleReport.damage ?? 0);

            _stats[1].text.text = Elravan.Locale.Locale.TryGet("stat_points");
            _stats[1].image.sprite = _spritesMap.GetSprite("points");
            _stats[1].value.text = Formatter.SplitNumber(_battleReport.points ?? 0);

            _attackedTitle.color = theyAreAggressors ? _owrColor : _enemyColor;

            if (theyAreAggressors)
            {
                _squadsTitle.text = Elravan.Locale.Locale.TryGet("battle_report_info_squads_title_2");
            }
        }

        /// <summary>
        /// All flags are false except isMine, which is true whenever the target map differs from
        /// the player's own primary map.
        /// </summary>
        protected override void InitBattleReportPosting(out bool isNpc, out bool isAttack, out bool isRevenge, out bool isMine)
        {
            isNpc = false;
            isAttack = false;
            isRevenge = false;
            isMine = _battleReport.targetMapId != _sharedLogic.Data.self.primaryMap;
        }
        
        public void OnReplayClicked()
        {
            // The overlay is stored so that whichever handler runs can tell whether it needs
            // hiding.
            _blockingOverlay = BlockingOverlay.ShowConnecting(_guiManager);
            LoadReplayRequest request = new LoadReplayRequest((string)_battleReport.battleId);
            request.Complete += OnReplayLoaded;
            request.Error += OnError;
            request.Start();
        }

        public void OnPreviewClicked()
        {
            GameStateManager.MapBattleReportPreview((int)_battleReport.id, _battleReport.aggressorMapId);
        }

        /// <summary>
        /// Unsubscribing both events means a request can finish only once here, whichever event
        /// fires.
        /// </summary>
        private void OnReplayLoaded(HttpRequest request)
        {
            request.Complete -= OnReplayLoaded;
            request.Error -= OnError;
            
            if(_blockingOverlay != null)
            {
                BlockingOverlay.Hide(_guiManager, false);
            }
            _blockingOverlay = null;

            IReplayDataProvider dataProvider;
            // A null dialog means the response deserialized into a replay provider, so the replay
            // starts. Otherwise the returned dialog stays shown and nothing else happens.
            SimpleDialog errorDialog = _guiManager.DeserializeReplayOrShowDialog(request.ResponseBody, out dataProvider);
            if (errorDialog == null)
            {
                GameStateManager.WatchReplay(_battleReport, dataProvider);
            }
        }

        private void OnError(HttpRequest request)
        {
            request.Complete -= OnReplayLoaded;
            request.Error -= OnError;
            
            if(_blockingOverlay != null)
            {
                BlockingOverlay.Hide(_guiManager, false);
            }
            _blockingOverlay = null;
            
            // The error code combines the replay error with the request's own code and is passed
            // to the reload dialog.
            GameStateManager.ReloadAppDialog(new ComplexErrorCode(GameErrorCode.ReplayError, request.ErrorCode));
        }
    }
}
