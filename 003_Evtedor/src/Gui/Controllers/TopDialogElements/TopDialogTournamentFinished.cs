/*
 * A season results view. From the player's tournament result it shows the league, the finishing
 * position, any promotion and the reward for the position band, and it sends a shown event once
 * per tournament id. Init stores the dependencies and wires the share button. Show computes the
 * display and caches the promote flag, position and Open Graph data that Share uses later.
 * ReceiveRewardClick claims the reward through the logic commands and opens the chest if one was
 * granted.
 */
using System;
using Elravan.Locale;
using Elravan.Resources;
using Evtedor.Fx.Chest;
using Evtedor.Gui.Controllers;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Mellano;
using Evtedor.Mellano.Events;
using Evtedor.SharedLogic;
using Evtedor.Social;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.TopDialogElements
{
	public class TopDialogTournamentFinished : MonoBehaviour, IDisposable
	{
		[SerializeField] private Text _leagueNameText;
		[SerializeField] private Image _leagueIconImage;
		[SerializeField] private Text _positionHintText;

		[SerializeField] private GameObject _promoteObject;
		[SerializeField] private Image _promoteImage;
		[SerializeField] private Text _promoteLeagueNameText;

		[SerializeField] private GameObject _chestObject;
		[SerializeField] private Text _chestNameText;
		[SerializeField] private Image _chestImage;

		[SerializeField] private GameObject _realObject;
		[SerializeField] private Text _realAmountText;

		[SerializeField] private FacebookButton _shareButton;

		DataCenter _dataCenter;
		ISharedLogic _logic;
		GuiManager _guiManager;
		Sprite[] _leagueIcons;

		/// <summary>
		/// Static, so the shown event is sent once per tournament id across dialog instances rather
		/// than on every Show.
		/// </summary>
		private static string _explicitShownId;
		private FacebookOpenGraph.ExplicitData _explicitData;

		private bool _promote;
		private int _tournamentPosition;

		public void Init(DataCenter dataCenter, ISharedLogic logic, GuiManager guiManager, Sprite[] leagueIcons)
		{
			_dataCenter = dataCenter;
			_logic = logic;
			_guiManager = guiManager;

			_leagueIcons = leagueIcons;

			_shareButton.InitShare(_logic, new Social.SocialButtonClickHandlers.FacebookShareHandler(Share));
		}
		
		public void Show()
		{
			var tournamentDef = _dataCenter.Defs.tournament;
			var tournament = _dataCenter.Data.self.tournament;

			int currentLeagueIndex = tournament.league;
			var currentLeagueDef = tournamentDef.leagues[currentLeagueIndex];
			var tournamentResult = tournament.current.result;
			
			// Position is zero-based; text, stats and sharing add 1.
			_tournamentPosition = tournamentResult.position;

			_leagueNameText.text = Elravan.Locale.Locale.TryGet(currentLeagueDef.name);
			_leagueIconImage.sprite = _leagueIcons[currentLeagueIndex];
			_leagueIconImage.SetNativeSize();
			
			_positionHintText.text = Elravan.Locale.Locale.TryGet("tournament_finished_season_reward_hint", (_tournamentPosition + 1));
			
			// Fraction of the field placed ahead of the player; for example, position 4 of 100
			// gives 0.04.
			double positionPercent = (double)_tournamentPosition / tournamentResult.total;

			// Promotion needs the fraction below the promote threshold and a league above the
			// current one. For example, a threshold of 0.1 with 0.04 promotes unless the player is
			// already in the last league.
			_promote = positionPercent < tournamentDef.leaguePromoteMaxPositionPercent &&
				currentLeagueIndex < tournamentDef.leagues.Length - 1;

			if (_promote)
			{
				_promoteObject.SetActive(true);
				_promoteImage.sprite = _leagueIcons[currentLeagueIndex + 1];
				_promoteLeagueNameText.text = Elravan.Locale.Locale.TryGet(tournamentDef.leagues[currentLeagueIndex + 1].name);
			}

			// Defaults to the league's last reward when no band matches. Bands are checked in
			// order, and the first whose max percent exceeds the fraction wins, clamped to the
			// reward count. For example, percents [0.01, 0.1, 0.5] with 0.04 give index 1.
			int rewardIndex = currentLeagueDef.rewards.Length - 1;
			
			for (int i = 0; i < tournamentDef.rewardSettings.maxPositionPercents.Length; i++)
			{
				double maxPositionPercent = tournamentDef.rewardSettings.maxPositionPercents[i];
				if (positionPercent < maxPositionPercent)
				{
					rewardIndex = Math.Min(i, currentLeagueDef.rewards.Length - 1);
					break;
				}
			}
			
			var rewardDef = currentLeagueDef.rewards[rewardIndex];

			if (rewardDef.real.HasValue)
			{
				_realObject.SetActive(true);
				_realAmountText.text = rewardDef.real.Value.ToString();
			}

			if (rewardDef.chestId != null)
			{
				_chestObject.SetActive(true);
				
				var chestDef = _logic.Defs.chests[rewardDef.chestId];
				
				// A limited chest that is not available at the current time is replaced by the
				// backup chest from the reward settings.
				if (chestDef.limited != null && !chestDef.limited.IsAvailable(_logic.TimeProvider.GetTime()))
				{
					chestDef = _logic.Defs.chests[tournamentDef.rewardSettings.backupChestId];
				}
				_chestImage.sprite = ResourceStorage.Instance.Get<Sprite>(chestDef.icon).Asset;
				_chestNameText.text = Elravan.Locale.Locale.TryGet(chestDef.name);
			}
			
			// Combines the league index with the one-based position; for example, league index 2
			// and position 4 give league-2_5.
			var shownString = $"league-{currentLeagueIndex}_{tournamentResult.position + 1}";
			_explicitData = new FacebookOpenGraph.ExplicitData
			{
				UI = FacebookOpenGraph.ExplicitData.UIType.tournament,
				Reason = shownString
			};

			if (_explicitShownId != tournament.current.id)
			{
				ExplicitShownEvent.Send(_explicitData);
				_explicitShownId = tournament.current.id;
			}

		}

		public void ReceiveRewardClick()
		{
			// Final stats
			LeagueRewardGainedEvent leagueRewardGainedEvent = MellanoStats.CreateEvent<LeagueRewardGainedEvent>();
			// The stats event and its position are prepared before ReceiveTournamentReward runs,
			// and the event is sent after it.
			leagueRewardGainedEvent.Position = _dataCenter.Data.self.tournament.current.result.position + 1;

			// Send request
			var receiveResult = _logic.Commands.ReceiveTournamentReward();
		
			// Dispose UI
			_shareButton.Dispose();

			// Send stats
			MellanoStats.SendEvent(leagueRewardGainedEvent);

			// Show chest
			if (receiveResult.chestId != null)
			{
				var openChestManager = new OpenChestManager (_logic, _guiManager, _dataCenter);
				openChestManager.OpenChest (receiveResult.chestId);

			}
		}

		/// <summary>
		/// Uses the promote flag, position and Open Graph data cached by the last Show, then
		/// disables the button if it carries a ButtonDisabler.
		/// </summary>
		private void Share()
		{
			int position = _tournamentPosition + 1;
			FacebookOpenGraph.PostTournamentRewardStory (_promote, position, _explicitData);
			
			
			var disabler = _shareButton.GetComponent<ButtonDisabler> ();
			if (disabler != null)
			{
				disabler.Disable ();
			}
		}

		public void Dispose()
		{
			_shareButton.Dispose();
		}

	}
}
