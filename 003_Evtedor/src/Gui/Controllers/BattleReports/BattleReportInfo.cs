/*
 * Fills the popup for an attack on the player: the aggressor's level, name and rating, the rating
 * and resources lost, revenge and replay controls, and one cell per squad. Init chooses between
 * three losses views. When the aggressor is someone else and the attack failed, it also shows the
 * share button and sends the shown event. Replay loading is asynchronous. OnReplayClicked shows a
 * blocking overlay and starts a request. Whichever of OnReplayLoaded or OnError runs then detaches
 * both handlers, hides the overlay, and either starts the replay or opens the reload dialog.
 */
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
    public sealed class BattleReportInfo : BattleReportInfoBase
    {
        [SerializeField] private Text _level;
        [SerializeField] private Text _name;
        [SerializeField] private Text _rating;
        [SerializeField] private GameObject _squadReportCellPrefab;
        [SerializeField] private GameObject _squadReportCellContainer;
        [SerializeField] private Text _ratingLost;
        [SerializeField] private Text _lostWood;
        [SerializeField] private Text _lostGold;
        [SerializeField] private Text _lostOil;
        [SerializeField] private Text _lostIron;
        [SerializeField] private GameObject _lossesExistsBlock;
        [SerializeField] private GameObject _lossesNoneBlock;
        [SerializeField] private GameObject _lossesShieldProtectionBlock;
        [SerializeField] private GameObject _lossesRatingBlock;
        [SerializeField] private GameObject _revengeBlock;
        [SerializeField] private GameObject _replayButton;
        [SerializeField] private FacebookButton _shareButton;
        [SerializeField] private GameObject _arrowLeft;
        [SerializeField] private GameObject _arrowDown;

        /// <summary>
        /// Maps resource keys to the four loss texts; it is built in Awake, so Init must come after
        /// it.
        /// </summary>
        private Dictionary<string, Text> _lostResources;

        /// <summary>
        /// Set while the replay request runs and cleared by either completion handler.
        /// </summary>
        private BlockingOverlay _blockingOverlay;
        
        private void Awake()
        {
            _lostResources = new Dictionary<string, Text>();
            _lostResources["gold"] = _lostGold;
            _lostResources["oil"] = _lostOil;
            _lostResources["wood"] = _lostWood;
            _lostResources["iron"] = _lostIron;
        }

        protected override void OnDestroy()
        {
            _shareButton.Dispose();
            base.OnDestroy();
        }

        public override void Init(GuiManager guiManager, BattleReport battleReport, ISharedLogic sharedLogic, DataCenter dataCenter, TouchOutsideHandler touchOutsideHandler, BattleReportCell.CreateInfoMode mode)
        {
            base.Init(guiManager, battleReport, sharedLogic, dataCenter, touchOutsideHandler, mode);

            // The share button is only activated here, when the aggressor is not the player and
            // the attack did not succeed; nothing in Init hides it.
            if (battleReport.aggressorId != sharedLogic.Data.self.userId && !battleReport.success)
            {
                _shareButton.gameObject.SetActive(true);
                _shareButton.InitShare(sharedLogic, new FacebookShareHandler(TryPost));
                SendExplicitShownEvent();
            }

            // aggressorLevel is shown one higher, so 9 displays as "10".
            _level.text = (_battleReport.aggressorLevel + 1).ToString();
            _name.text = _battleReport.aggressorName;
            _rating.text = Formatter.SplitNumber(_battleReport.aggressorRating);
            // lostRating is nullable, as the HasValue check below shows; an empty nullable prints
            // as an empty string.
            _ratingLost.text = _battleReport.lostRating.ToString();
            _revengeBlock.SetActive(_battleReport.canRevenge);
            // Replay is offered only when the report carries a battle id.
            _replayButton.SetActive(_battleReport.battleId != null);

            // With at least one lost resource, all four fields are filled, and keys absent from
            // lostResources show 0.
            if (_battleReport.lostResources != null && _battleReport.lostResources.Count > 0)
            {
                _lossesExistsBlock.SetActive(true);
                foreach (var kvp in _lostResources)
                {
                    int value = 0;
                    if (_battleReport.lostResources.ContainsKey(kvp.Key))
                    {
                        value = _battleReport.lostResources[kvp.Key];
                    }

                    kvp.Value.text = Formatter.ClipThousands(value, " ");
                }
            }
            else
            {
               _lossesExistsBlock.SetActive(false);
                // Without losses, the shield view is used only when shieldSave is true and the
                // attack succeeded; any other case, including a null shieldSave, shows the
                // no-losses view.
                if (_battleReport.shieldSave.HasValue && _battleReport.shieldSave.Value && _battleReport.success)
                {
                    _lossesShieldProtectionBlock.SetActive(true);
                }
                else
                {
                    _lossesNoneBlock.SetActive(true);
                }
            }

            // The rating block is visible only for a negative lost rating, so a null or 0 value
            // hides it.
            _lossesRatingBlock.SetActive(_battleReport.lostRating.HasValue && _battleReport.lostRating.Value < 0);
            
            // One SquadReportCell is instantiated under the container per squad, in report order;
            // existing children are not removed here.
            foreach (SquadReport report in _battleReport.squads)
            {
                SquadReportCell cell = _squadReportCellPrefab.InstantiateInParent<SquadReportCell>(_squadReportCellContainer.transform);
                cell.Init(report, _dataCenter);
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
            isMine = _battleReport.targetMapId != _sharedLogic.Data.self.primaryMap;
        }

        /// <summary>
        /// The overlay is stored before the request starts, so either handler can tell whether it
        /// must be hidden.
        /// </summary>
        public void OnReplayClicked()
        {
            _blockingOverlay = BlockingOverlay.ShowConnecting(_guiManager);
            var request = new LoadReplayRequest(_battleReport.battleId);
            request.Complete += OnReplayLoaded;
            request.Error += OnError;
            request.Start();
        }

        public void OnPreviewClicked()
        {
            // Requires a non-null report id; Value on a null id throws InvalidOperationException.
            GameStateManager.MapBattleReportPreview(_battleReport.id.Value, _battleReport.aggressorMapId);
        }
        
        
        private void OnReplayLoaded(HttpRequest request)
        {
            // Both handlers are detached in each callback, so the finished request keeps no
            // reference to this popup.
            request.Complete -= OnReplayLoaded;
            request.Error -= OnError;
            if (_blockingOverlay != null)
            {
                BlockingOverlay.Hide(_guiManager, false);
            }
            _blockingOverlay = null;

            IReplayDataProvider replay;
            
            // The replay starts only when deserialization returns no dialog; otherwise that dialog
            // is what the player sees.
            var dialog = _guiManager.DeserializeReplayOrShowDialog(request.ResponseBody, out replay);
            if (dialog == null)
            {
                GameStateManager.WatchReplay(_battleReport, replay);
            }
        }
        
        private void OnError(HttpRequest request)
        {
            request.Complete -= OnReplayLoaded;
            request.Error -= OnError;
            if (_blockingOverlay != null)
            {
                BlockingOverlay.Hide(_guiManager, false);
            }
            _blockingOverlay = null;
            // A failed download opens the reload dialog with ReplayError combined with the
            // request's own error code.
            GameStateManager.ReloadAppDialog(new ComplexErrorCode(GameErrorCode.ReplayError, request.ErrorCode));
        }
    }
}
