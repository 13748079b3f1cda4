/*
 * Drives the clan carrier screen. Init fills the labels, the clan bank resource bars and the
 * experience bar from the given clan. When that clan is the player's own, it also listens for war
 * and invitation changes, switching between a matchmaking panel and an enemy war panel or
 * reloading the carrier state. Clean runs at the start of each Init and from Dispose, detaching
 * the clan, war, experience and timer hooks so the screen can be re-initialised for another clan.
 * A countdown indicator covers a pending invitation or the running war, and a battle reports panel
 * slides in and out on a toggle.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Elravan.Common;
using Evtedor.Gui.Controllers.BattleReports;
using Evtedor.Gui.Controllers.Clans;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Models;
using Evtedor.Utils;
using Evtedor.Views.Common;
using lanvetor.evtedor.clanData;
using UnityEngine;
using UnityEngine.UI;
using ClanInfoDialog = Evtedor.Gui.Controllers.Clans.ClanInfoDialog;

namespace Evtedor.Gui.Controllers
{
	public class ScreenCarrierMain : GuiController
	{
		//PlayerPrefs key holding the id of the war for which the destroyed message was last shown
		private const string _destroyedMsgKey = "destroyedMsgWarId";
		
		/// <summary>
		/// Shows the level one-based: both Init and OnLvlChanged add 1 to a zero-based index, so
		/// index 2 reads "3".
		/// </summary>
		[SerializeField] private Text _levelLabel;

		[SerializeField] private Text _clanNameLabel;

		[SerializeField] private Text _membersLabel;

		[SerializeField] private Text _ratingLabel;

		/// <summary>
		/// Active only when the displayed clan is a ClanData, since only that type carries bank
		/// resources and limits.
		/// </summary>
		[SerializeField] private GameObject _clanBank;

		[SerializeField] private ResourceProgresBar _goldProgress;

		[SerializeField] private ResourceProgresBar _woodProgress;

		[SerializeField] private ResourceProgresBar _ironProgress;

		[SerializeField] private ResourceProgresBar _oilProgress;

		[SerializeField] private ResourceProgresBar _isotopeProgress;

		[SerializeField] private ResourceProgresBar _chipProgress;

		/// <summary>
		/// Multi-stage bar whose stage boundaries are the clan level experience thresholds; its
		/// stage index drives the level label.
		/// </summary>
		[SerializeField] private StagedProgressBar _exp;

		[SerializeField] private ScreenCarrierMainMatchmakingPanel _matchmakingPanel;

		[SerializeField] private RectTransform _warPanelContainer;

		/// <summary>
		/// Instantiated inside _warPanelContainer only once the enemy clan info has arrived.
		/// </summary>
		[SerializeField] private ClanWarPanel _warInfoPanelPrefab;

		[SerializeField] private RectTransform _battleReportsContainer;

		/// <summary>
		/// Its width also gives the off-screen x position the reports container slides to when
		/// closing.
		/// </summary>
		[SerializeField] private GameObject _battleReportsPrefab;

		[SerializeField] private StretchCounter _battleReportsCounter;

		[SerializeField] private ClanWarIndicator _clanWar;

		[SerializeField]
		private ClanBankResetTimer _resetTimer;

		[SerializeField]
		private Text _bankHeader;

		/// <summary>
		/// Displayed clan; null until the first Init, which lets Clean return without detaching
		/// anything.
		/// </summary>
		private ClanDataBase _clan;

		/// <summary>
		/// Maps clan resource keys to their bars; keys missing here are logged in Init and skipped
		/// by the change handlers.
		/// </summary>
		private readonly Dictionary<string, ProgresBase> _resources = new Dictionary<string, ProgresBase>();

		/// <summary>
		/// Timer that hides the war indicator when the invitation expires or the war ends; disposed
		/// before a new one is made and in Clean.
		/// </summary>
		private ITickEvent _clanWarTick;

		/// <summary>
		/// Enemy clan id of the pending info request; cleared once the response has built the war
		/// panel, so the stop call runs at most once per request.
		/// </summary>
		private string _clanInfoRequestClanId;

		/// <summary>
		/// Running slide animation, kept so a new toggle can stop it midway.
		/// </summary>
		private IEnumerator _battleReportsCoroutine;

		private BattleReportsPanel _battleReportsPanel;

		private ClanWarPanel _warPanel;

		/// <summary>
		/// Raised only when the battle reports panel opens, not when it closes.
		/// </summary>
		public event Action OnInfoPanelOpen;

		public void Init(ClanDataBase clan)
		{
			// Detaches handlers left from a previously shown clan; without this, a second Init
			// would double every subscription.
			Clean();

			_clan = clan;

			_levelLabel.text = (_dataCenter.ClanManager.GetLevel(_clan.exp) + 1).ToString();

			_clanNameLabel.text = _clan.name;
			_membersLabel.text = _clan.members.Count.ToString();

			_ratingLabel.text = _clan.rating.ToString();

			// Cleared first because Dictionary.Add throws on the duplicate keys a repeated Init
			// would add.
			_resources.Clear();
			_resources.Add("gold", _goldProgress);
			_resources.Add("wood", _woodProgress);
			_resources.Add("iron", _ironProgress);
			_resources.Add("oil", _oilProgress);
			_resources.Add("iso", _isotopeProgress);
			_resources.Add("chip", _chipProgress);

			var clanData = _clan as ClanData;
			_clanBank.SetActive(clanData != null);
			if (clanData != null)
			{
				clanData.resourceLimitsChanged += OnClanResourceLimitsChanged;
				clanData.resources.ItemChanged += OnClanResourceChanged;

				// Walks the limit keys, so a resource without a limit entry gets no bar here; a
				// limited resource with no stored amount shows 0.
				foreach (var key in clanData.resourceLimits.Keys)
				{
					if (_resources.ContainsKey(key))
					{
						var res = _resources[key];
						res.SetCapacity(_dataCenter.ClanManager.GetResourceCapacity(key));
						res.SetValue(!clanData.resources.ContainsKey(key) ? 0 : clanData.resources[key], false);
					}
					else
					{
						Debug.LogWarning("Clan resources contain unviewable resource: " + key);
					}
				}
			}

			_resetTimer.Init(_logic, _dataCenter.ClanManager);
			_resetTimer.OnEnabled -= OnResetTimerEnabled;

		    // Stage thresholds must be set on the bar before the experience value is applied.
		    InitializeLevel();
		    UpdateClanWarIndicator();

		    // Any clan can be shown here; only the player's own clan gets war, invitation and
		    // matchmaking handling.
		    bool isOurClan = _logic.Clan != null && _clan.id == _logic.Clan.id;

			if (isOurClan)
			{
				_logic.Clan.warInvitationChanged += OnWarInvitationChanged;
				_logic.Clan.warChanged += OnWarChanged;

				if (_logic.Clan.war != null)
				{
					// Calls the handler directly so an already running war builds its panel and
					// stage hook as if the war event had just fired.
					OnWarChanged(_logic.Clan.war);
				}
				else
				{
		            InitializeMatchmakingPanel();
                    UpdateClanWarIndicator();
				}

                UpdateNewBattleReportsCount();

				// The destroyed alert appears once per war: the war's uniqueId is stored after
				// showing, so reopening the screen in the same war skips it while a new war id
				// shows it again.
				if ( _logic.Clan.war != null && 
					 _logic.Clan.war.ownCarrierDestroyed &&
					 _logic.Clan.war.uniqueId != PlayerPrefs.GetString(_destroyedMsgKey, string.Empty))
				{
					_guiManager.ShowAlert(Elravan.Locale.Locale.TryGet("clan_war_carrier_destroyed_and_restored_alert"));
					PlayerPrefs.SetString(_destroyedMsgKey, _logic.Clan.war.uniqueId);
				}
			}
			else
			{
				// For another clan the matchmaking panel is hidden, and any open reports panel is
				// closed and its container hidden.
				_matchmakingPanel.gameObject.SetActive(false);

				HideInfoPanelsButtons();
			}
		}

		/// <summary>
		/// Picks the bank header text: the limit string when enabled is true, the available string
		/// otherwise.
		/// </summary>
		private void OnResetTimerEnabled(bool enabled)
		{
			_bankHeader.text = Elravan.Locale.Locale.TryGet(enabled ? "clan_bank_limit" : "clan_bank_available");
		}

		/// <summary>
		/// Reads _logic.Clan.war rather than the argument; when the war is gone the whole carrier
		/// state is reloaded instead of switching panels here.
		/// </summary>
		private void OnWarChanged(ClanWarData war)
		{
			if (_logic.Clan.war != null)
			{
				// Removing before adding keeps a single stage subscription when this runs
				// repeatedly for the same war object.
				_logic.Clan.war.stageChanged -= OnWarStageChanged;
				_logic.Clan.war.stageChanged += OnWarStageChanged;

				InitializeWarPanel();
				UpdateClanWarIndicator();
			}
			else
			{
                GameStateManager.GoToOurCarrier(null);
			}
		}

		private void OnWarStageChanged(string stage)
		{
			if (_logic.Clan.war != null)
			{
				// On reaching the second period of its own war the screen reloads the carrier;
				// other stage changes just rebuild the panel and indicator.
				if(_clan.id == _logic.Clan.id && _logic.Clan.war.IsSecondPeriod())
			    {
					GameStateManager.GoToOurCarrier(null);
				}
				else
				{
					InitializeWarPanel();
					UpdateClanWarIndicator();
				}
			}
		}

        private void OnWarInvitationChanged(ClanWarInvitation invitation)
        {
            UpdateClanWarIndicator();
        }

		/// <summary>
		/// Asynchronous: the matchmaking panel is hidden at once, while the war panel appears only
		/// when the enemy clan info callback runs.
		/// </summary>
		private void InitializeWarPanel()
		{
			_clanInfoRequestClanId = _logic.Clan.war.enemyClanId;

		    Action<ClanInfoManager.ClanInfo> onInfoRecieved  = (info) =>
		    {      
                // Replaces any earlier war panel, so repeated stage changes leave one panel in the
                // container.
                DestroyWarPanel();

		        _warPanel = _warInfoPanelPrefab.gameObject
		            .InstantiateInParent<ClanWarPanel>(_warPanelContainer, false);

		        _warPanel.Init(_logic.Clan, info.clanData, _logic);
				_warPanel.SetGotoButtonLabel(Elravan.Locale.Locale.TryGet("clan_goto_preview"));
				_warPanel.GotoClick += Evtedor.GameStateManager.OpenClanGlobalMap;
				// Opens the enemy clan's info as a modal dialog, keeping the previous window.
				_warPanel.EnemyWatch += () =>
				{
					_guiManager.Show<ClanInfoDialog>(mode: Elravan.Gui.DisplayMode.Modal, savePrevious: true).Init(info.clanData);
				};

				DisposeClanInfoRequest();
		    };

            _dataCenter.ClanManager.GetClanInfo(_clanInfoRequestClanId, false, onInfoRecieved, true);
			
            _matchmakingPanel.gameObject.SetActive(false);
		}

		/// <summary>
		/// Each event is removed before being added, so repeated calls leave exactly one handler
		/// per event; any leftover war panel is removed as well.
		/// </summary>
		private void InitializeMatchmakingPanel()
		{
            _matchmakingPanel.gameObject.SetActive(true);

            _matchmakingPanel.Init(
                _logic.Clan, 
                _logic.TimeProvider,
                _logic.Data.self.userId,
                _logic.Defs.clan.war);

            _matchmakingPanel.StartMatchmakingClick -= OnStartMatchmakingClicked;
            _matchmakingPanel.StartMatchmakingClick += OnStartMatchmakingClicked;

            _matchmakingPanel.StopMatchmakingClick -= OnStopMatchmakingClicked;
            _matchmakingPanel.StopMatchmakingClick += OnStopMatchmakingClicked;

            _matchmakingPanel.NotEnoughRole -= OnRoleNotEnough;
            _matchmakingPanel.NotEnoughRole += OnRoleNotEnough;

            _matchmakingPanel.NotEnoughMembers -= OnMembersNotEnough;
            _matchmakingPanel.NotEnoughMembers += OnMembersNotEnough;

			DestroyWarPanel();
		}

		/// <summary>
		/// No-op when no war panel exists; otherwise the panel is disposed before its GameObject is
		/// destroyed.
		/// </summary>
		private void DestroyWarPanel()
		{
			if (_warPanel == null)
				return;

			_warPanel.Dispose();
			Destroy(_warPanel.gameObject);
		}

		private void InitializeLevel()
		{
			// The stage array starts at 0 and then lists each clan level def's exp in def order;
			// defs with exp 100 and 300 give [0, 100, 300].
			var levelMaxSchedule = new List<int>();
			levelMaxSchedule.Add(0);
			levelMaxSchedule.AddRange(_logic.Defs.clanLevels.Select(levelDef => levelDef.exp));

			_exp.SetCapacityStages(levelMaxSchedule.ToArray());
			_exp.OnStageCapacityChanged += OnProgressBarLevelChanged;

			_exp.SetValue(_clan.exp, false);

			// Attached for any displayed clan, not just the player's own; Clean removes it.
			_dataCenter.ClanManager.OnExpChanged += OnExpChanged;
		}

		private void DisposeClanInfoRequest()
		{
			if (_clanInfoRequestClanId != null)
			{
                _dataCenter.ClanManager.StopRequestClanInfo(_clanInfoRequestClanId);

                _clanInfoRequestClanId = null;
			}
		}

		public void OnClanWarPressed()
		{
			// Does nothing unless the player's clan is currently at war.
			if (_logic.Clan.war != null)
			{
			    Evtedor.GameStateManager.OpenClanGlobalMap();
			}
		}

		public override void Dispose()
		{
            base.Dispose();

			_resetTimer.Dispose();
			Clean();
		}

        /// <summary>
        /// Removing a delegate that was never attached is a no-op for C# events, so Clean works
        /// whichever branches Init took.
        /// </summary>
        private void Clean()
		{
			if (_clan == null)
			{
				return;
			}

			var clanData = _clan as ClanData;
			if (clanData != null)
			{
				clanData.resourceLimitsChanged -= OnClanResourceLimitsChanged;
				clanData.resources.ItemChanged -= OnClanResourceChanged;
			}

			// These war handlers were attached to _logic.Clan, so they are removed from it here.
			if (_logic.Clan != null)
			{
				_logic.Clan.warChanged -= OnWarChanged;
				_logic.Clan.warInvitationChanged -= OnWarInvitationChanged;

				if (_logic.Clan.war != null)
				{
				    _logic.Clan.war.stageChanged -= OnWarStageChanged;
				}
			}

            _dataCenter.ClanManager.OnExpChanged -= OnExpChanged;

			_exp.OnStageCapacityChanged -= OnProgressBarLevelChanged;

		    // Disposing the tick stops its completion callback from hiding the indicator after the
		    // screen has moved on.
		    if (_clanWarTick != null)
		    {
		        _clanWarTick.Dispose();
                _clanWarTick = null;
		    }

            _matchmakingPanel.Dispose();
		}


		/// <summary>
		/// The bar's stage index is used directly as the level; the upper threshold value is
		/// ignored.
		/// </summary>
		private void OnProgressBarLevelChanged(int index, int upperValue)
		{
			OnLvlChanged(index);
		}



		private void OnLvlChanged(int lvl)
		{
			_levelLabel.text = (lvl + 1).ToString();
		}

		private void OnExpChanged(int exp)
		{
			_exp.SetValue(exp, true);
		}

		/// <summary>
		/// Later limit changes set the capacity to the raw limit value; Init instead uses
		/// ClanManager.GetResourceCapacity.
		/// </summary>
		private void OnClanResourceLimitsChanged(Dictionary<string, int> limits)
		{
			foreach (var kvp in limits)
			{
				if (_resources.ContainsKey(kvp.Key))
					_resources[kvp.Key].SetCapacity(kvp.Value);
			}
		}

		/// <summary>
		/// A null value leaves the bar showing its previous amount.
		/// </summary>
		private void OnClanResourceChanged(string res, int? value)
		{
			if (_resources.ContainsKey(res) && value.HasValue)
				_resources[res].SetValue(value.Value, false);
		}


		public void OnAddToBankClicked()
		{
			var wnd = _guiManager.Show<ClanDonateWindow>(mode: Elravan.Gui.DisplayMode.Modal, savePrevious: true);
			wnd.Init();
		}


		/// <summary>
		/// Only sends the server command; nothing on screen changes here.
		/// </summary>
		private void OnStartMatchmakingClicked()
		{
            _logic.ServerCommands.StartClanMatchmaking();
		}

		private void OnStopMatchmakingClicked()
		{
            _logic.ServerCommands.StopClanMatchmaking();
		}

		private void OnRoleNotEnough()
		{
            _guiManager.ShowAlert(Elravan.Locale.Locale.TryGet("clan_war_declare_error_notenoughrole"));
		}

		private void OnMembersNotEnough()
		{
            // The alert text is formatted with the minimum member count from the clan war defs.
            _guiManager.ShowAlert(Elravan.Locale.Locale.TryGet("clan_war_declare_error_minmembers",_logic.Defs.clan.war.minMembersCount));
		}

        /// <summary>
        /// The indicator shows only when the map's clan id equals the player's clan and there is a
        /// war or an unexpired invitation; an invitation takes precedence over a war.
        /// </summary>
        void UpdateClanWarIndicator()
        {
            bool hasClan = _logic.Clan != null;

            bool isViewingOurClan = hasClan && _dataCenter.MapModel.ClanMapId == _logic.Clan.id;
            bool hasWar = hasClan && _logic.Clan.war != null;
            bool hasInvitation = hasClan && _logic.Clan.warInvitation != null 
                                         && _logic.TimeProvider.GetTime() < _logic.Clan.warInvitation.expireTime;

            bool showIndicator = isViewingOurClan && (hasWar || hasInvitation);

            _clanWar.gameObject.SetActive(showIndicator);

            if (!showIndicator)
                return;

            // Any previous tick is disposed first so only one timer ever controls the indicator.
            if(_clanWarTick != null)
            {
                _clanWarTick.Dispose();
                _clanWarTick = null;
            }

            if (hasInvitation)
            {
                _clanWarTick = _logic.GlobalTicks.AddAt(_logic.Clan.warInvitation.expireTime);
                _clanWarTick.Complete += () => _clanWar.gameObject.SetActive(false);
                _clanWar.SetText(Elravan.Locale.Locale.TryGet("clan_war_challenge"));
            }
            else if (hasWar)
            {
                // The end time of the war feeds the progress: elapsed equals total minus
                // remaining, so with a total of 3600 and the end 600 units away, StartTick gets
                // (3600, 3000).
                long eventStartAt = _logic.Clan.war.GetWarEndTime(_logic.Defs.clan.war);
                long totalWarDuration = _logic.Defs.clan.war.GetWarTotalDuration();

                _clanWarTick = _logic.GlobalTicks.AddAt(eventStartAt);
                _clanWarTick.Complete += () => _clanWar.gameObject.SetActive(false);

                _clanWar.StartTick(totalWarDuration,
                    totalWarDuration - (eventStartAt - _logic.TimeProvider.GetTime()));
            }
        }

        /// <summary>
        /// Toggles the reports panel; any running slide is stopped first so two coroutines never
        /// move the container at once.
        /// </summary>
        public void OnBattleReportsButton()
        {
            if (_battleReportsCoroutine != null)
            {
                StopCoroutine(_battleReportsCoroutine);
                _battleReportsCoroutine = null;
            }

            var width = (_battleReportsPrefab.transform as RectTransform).sizeDelta.x;

            Action onAnimationFinish;
            float closePosition;

            if (!IsBattleReportsPanelOpen())
            {
                closePosition = 0;

                _battleReportsPanel = _battleReportsPrefab.InstantiateInParent<BattleReportsPanel>(_battleReportsContainer, true);
                _battleReportsPanel.Init(_guiManager, _logic, _dataCenter, gameObject, CloseBattleReports);

                // Opening marks new reports as viewed, and the counter is then refreshed.
                if (_dataCenter.BattleReportsManager.NewBattleReportsCount() > 0)
                {
                    _dataCenter.BattleReportsManager.MarkReportsAsViewed();
                }
                UpdateNewBattleReportsCount();
                MapItemBase.ClearSelection();

                onAnimationFinish = () =>
                {
                    _battleReportsCoroutine = null;
                };
                if (OnInfoPanelOpen != null)
                {
                    OnInfoPanelOpen();
                }
            }
            else
            {
                // While closing, the panel stays non-null until the animation finishes, so a press
                // during the close takes this branch again and restarts the slide.
                closePosition = -width;
                _battleReportsPanel.Unselect();

                onAnimationFinish = () =>
                {
                    _battleReportsCoroutine = null;

                    Destroy(_battleReportsPanel.gameObject);
                    _battleReportsPanel = null;
                };
            }

            // At quality level 0 the container jumps straight to its target and the finish
            // callback runs synchronously.
            if (QualitySettings.GetQualityLevel() != 0)
            {
                _battleReportsCoroutine = AnimatePanel(_battleReportsContainer, closePosition, 0.3f, onAnimationFinish);

                StartCoroutine(_battleReportsCoroutine);
            }
            else 
            {
                var battleReportsContainerPosition = _battleReportsContainer.anchoredPosition;
                battleReportsContainerPosition.x = closePosition;
                _battleReportsContainer.anchoredPosition = battleReportsContainerPosition;

                onAnimationFinish();
            }
        }
        
        public bool IsBattleReportsPanelOpen()
        {
            return _battleReportsPanel != null;
        }

        public void CloseBattleReports()
        {
            if (IsBattleReportsPanelOpen())
            {
                OnBattleReportsButton();
            }
        }

        /// <summary>
        /// Each frame lerps from the current position with t equal to elapsed over duration, so the
        /// motion eases out; after a 0.1 s frame of a 0.3 s slide it covers one third of the
        /// remaining distance, and it snaps to the target before calling onFinish.
        /// </summary>
        IEnumerator AnimatePanel(RectTransform panel, float toXValue, float animationTime, Action onFinish)
        {
            Vector2 targetPosition = panel.anchoredPosition;
            targetPosition.x = toXValue;

            float timePass = 0;
            while (timePass <= animationTime)
            {
                timePass += Time.deltaTime;

                panel.anchoredPosition = Vector3.Lerp(panel.anchoredPosition, targetPosition, timePass / animationTime);
                yield return null;
            }

            panel.anchoredPosition = targetPosition;

            onFinish();
        }

        /// <summary>
        /// Counts all of the player's battle reports, not only the new ones.
        /// </summary>
        public bool HasBattleReports()
        {
            return _logic.Data.self.battleReports.Count > 0;
        }

        public void UpdateNewBattleReportsCount()
        {
            int newReportsCount = _dataCenter.BattleReportsManager.NewBattleReportsCount();
            _battleReportsCounter.SetValue(newReportsCount);
        }

        /// <summary>
        /// The battle reports panel is currently the only info panel tracked.
        /// </summary>
        public bool IsInfoPanelsOpen()
        {
            return IsBattleReportsPanelOpen();
        }

        public void CloseInfoPanels()
        {
            CloseBattleReports();
        }

        /// <summary>
        /// Closes an open reports panel before hiding its container.
        /// </summary>
        public void HideInfoPanelsButtons()
        {
            CloseInfoPanels();
            _battleReportsContainer.gameObject.SetActive(false);
        }

        public void ShowInfoPanelsButtons()
        {
            _battleReportsContainer.gameObject.SetActive(true);
        }
	}
}
