/*
 * Fills the battle report panel for a fight started by another player. Awake first maps the four
 * resource keys to their text fields, and Init relies on that map. Init calls the base Init to
 * store the report and services, then writes the aggressor's details and picks one of three loss
 * blocks. It then adds one cell per squad and shows the arrow that matches the game state. The
 * replay button sends an HTTP request, and its reply is parsed into a local replay for
 * WatchReplay; a failure opens the reload dialog instead.
 */
using System.Collections.Generic;
using Elravan.Gui;
using Elravan.Resources;
using Elravan.Server;
using Evtedor.Battle.Initialization;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Gui.Data;
using Evtedor.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers
{
    public class BattleReportInfo : BattleReportInfoBase
    {
        [SerializeField]
        private Text _level;

        [SerializeField]
        private Text _name;

        [SerializeField]
        private Text _rating;

        [SerializeField]
        private GameObject _squadReportCellPrefab;

        [SerializeField]
        private GameObject _squadReportCellContainer;

        [SerializeField]
        private Text _ratingLost;


        [SerializeField]
        private Text _lostWood;

        [SerializeField]
        private Text _lostGold;

        [SerializeField]
        private Text _lostOil;

        [SerializeField]
        private Text _lostIron;

        [SerializeField]
        private GameObject _lossesExistsBlock;

        [SerializeField]
        private GameObject _lossesNoneBlock;

        [SerializeField]
        private GameObject _lossesShieldProtectionBlock;

        [SerializeField]
        private GameObject _lossesRatingBlock;

        [SerializeField]
        private GameObject _revengeBlock;

        [SerializeField]
        private GameObject _replayButton;

        [SerializeField]
        private GameObject _arrowLeft;

        [SerializeField]
        private GameObject _arrowDown;

        private Dictionary<string, Text> _lostResources;

        private void Awake()
        {
            // These keys are looked up in battleReport.lostResources. Init loops over this map,
            // not the report's, so only these four resources are shown and any other key in the
            // report is ignored.
            _lostResources = new Dictionary<string, Text>();
            _lostResources["gold"] = _lostGold;
            _lostResources["oil"] = _lostOil;
            _lostResources["wood"] = _lostWood;
            _lostResources["iron"] = _lostIron;
        }

        public override void Init(GuiManager guiManager, lanvetor.evtedor.gameData.BattleReport battleReport, SharedLogic.ISharedLogic sharedLogic,
            DataCenter dataCenter, Views.Behaviours.TouchOutsideHandler touchOutsideHandler)
        {
            base.Init(guiManager, battleReport, sharedLogic, dataCenter, touchOutsideHandler);

            // The level is stored zero-based and shown one-based, so a stored 0 appears as "1".
            _level.text = (_battleReport.aggressorLevel + 1).ToString();
            _name.text = _battleReport.aggressorName;
            _rating.text = Formatter.SplitNumber(_battleReport.aggressorRating);
            _ratingLost.text = _battleReport.lostRating.ToString();
            _revengeBlock.SetActive(_battleReport.canRevenge);
            // The button is hidden when there is no replay id, so OnReplayClicked only reaches
            // replayId.Value from a report that has one.
            _replayButton.SetActive(_battleReport.replayId != null);

            // Only one loss branch runs. A non-empty loss map shows the amounts. With no losses, a
            // won battle while a shield buff is active now shows shield protection. Otherwise the
            // "no losses" block is shown. The shield check uses the current time, not the battle
            // time.
            if (_battleReport.lostResources != null && _battleReport.lostResources.Count > 0)
            {
                _lossesExistsBlock.SetActive(true);
                _lossesRatingBlock.SetActive(true);
                foreach (var item in _lostResources)
                {
                    // A resource missing from the report shows 0. For example, a report with only
                    // gold 1500 shows gold split by Formatter and "0" for oil, wood and iron.
                    var value = 0;
                    if (_battleReport.lostResources.ContainsKey(item.Key))
                    {
                        value = _battleReport.lostResources[item.Key];
                    }
                    item.Value.text = Formatter.SplitNumber(value);
                }
            }
            else if (_sharedLogic.Queries.IsBuffOfTypeActive("shield", _dataCenter.TimeProvider.GetTime()) && _battleReport.success)
            {
                _lossesRatingBlock.SetActive(true);
                _lossesShieldProtectionBlock.SetActive(true);
            }
            else
            {
                _lossesNoneBlock.SetActive(true);
            }

            foreach (var squad in _battleReport.squads)
            {
                // Cells are appended without clearing the container, so each Init call adds a
                // further set.
                var cell = _squadReportCellPrefab.InstantiateInParent<SquadReportCell>(_squadReportCellContainer.transform);
                cell.Init(squad, _dataCenter);
            }

            if (GameStateManager.GameState == GameState.GlobalMap)
            {
                _arrowDown.SetActive(true);
            }
            else
            {
                _arrowLeft.SetActive(true);
            }
        }

        public void OnReplayClicked()
        {
            // Disabling the button stops a second request while one is pending; nothing in this
            // class enables it again.
            _replayButton.GetComponent<Button>().interactable = false;
            var request = new LoadReplayRequest(_dataCenter.PlayerModel.PlayerId, _battleReport.replayId.Value);
            request.Complete += OnReplayLoaded;
            request.Error += OnError;
            request.Start();
        }

        public void OnPreviewClicked()
        {
            GameStateManager.MapBattleReportPreview(_battleReport.id.Value, _battleReport.aggressorMapId);
        }

        private void OnReplayLoaded(HttpRequest request)
        {
            // The handlers are removed on both outcomes, so the finished request no longer calls
            // into this panel.
            request.Complete -= OnReplayLoaded;
            request.Error -= OnError;

            HaxeSerializedLocalReplay reply = null;
            try
            {
                // If parsing throws, the exception is logged, the reload dialog opens and reply
                // stays null, so WatchReplay is skipped.
                reply = new HaxeSerializedLocalReplay(request.ResponseBody);
            }
            catch (System.Exception e)
            {
                Debug.LogException(e);
                GameStateManager.ReloadAppDialog(new ComplexErrorCode(
                    GameErrorCode.ReplayError,
                    Elravan.Network.LoaderErrorCode.DESERIALIZATION_FAILURE
                    ));
            }

            if (reply != null)
            {
                GameStateManager.WatchReplay(_battleReport, reply);
            }
        }

        private void OnError(HttpRequest request)
        {
            request.Complete -= OnReplayLoaded;
            request.Error -= OnError;
            // The request's own error code is wrapped together with ReplayError for the reload
            // dialog.
            GameStateManager.ReloadAppDialog(
                new ComplexErrorCode(GameErrorCode.ReplayError, request.ErrorCode));
        }
    }
}
