/*
 * A tournament panel that shows one sub-view for the current tournament state: the league overview
 * for MinLevel and NotStarted, the live rating for InProgress, and the results for Ended. Init
 * must run before Show, because Show reads the stored DataCenter. While the rating or the results
 * are shown, Show subscribes itself to the season-ended or season-cleared event, so the panel
 * redraws when the state changes; Dispose removes both handlers.
 */
using System;
using Evtedor.Gui.Controllers;
using Evtedor.Models;
using Evtedor.SharedLogic;
using Evtedor.Social;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.TopDialogElements
{
	public class TopDialogTournament : MonoBehaviour, IDisposable
	{
		[SerializeField] private Text _minLevelText;
		[SerializeField] private Text _minLevelText2;

		[SerializeField] private Text _topHit;
		[SerializeField] private Text _bottomHit;

		[SerializeField] private GameObject _leaguesPrefab;
		[SerializeField] private GameObject _leaguesRoot;
		[SerializeField] private RectTransform _leaguesContainer;

		/// <summary>
		/// Created from _leaguesPrefab the first time the league overview is shown, and reused
		/// after that.
		/// </summary>
		private TopDialogTournamentLeagues _leagues;

		[SerializeField] private TopDialogTournamentRating _rating;

		[SerializeField] private TopDialogTournamentFinished _finished;

		[SerializeField] private Sprite[] _leagueIcons;

		DataCenter _dataCenter;

		public void Init(DataCenter dataCenter, ISharedLogic logic, GuiManager guiManager, PlayerInfoManager playerInfoManager, Action<String> setTimer)
		{
			_dataCenter = dataCenter;

			_rating.Init(dataCenter, logic, guiManager, playerInfoManager, _leagueIcons, setTimer);
			_finished.Init(dataCenter, logic, guiManager, _leagueIcons);

		}

		public void Show()
		{
			switch (_dataCenter.Tournament.State)
			{
				case TournamentModel.TournamentState.MinLevel:
				{
					ShowMinLevel();
					break;
				}
				case TournamentModel.TournamentState.NotStarted:
				{
					ShowNotStarted();
					break;
				}
				case TournamentModel.TournamentState.InProgress:
				{
					ShowRating();
					// Removed before it is added, so repeated Show calls keep a single
					// subscription.
					_dataCenter.Tournament.SeasonEnded -= Show;
					_dataCenter.Tournament.SeasonEnded += Show;
					break;
				}
				case TournamentModel.TournamentState.Ended:
				{
					ShowEnded();
					_dataCenter.Tournament.SeasonCleared -= Show;
					_dataCenter.Tournament.SeasonCleared += Show;
					break;
				}
				default:
				{
					// Any other state value throws.
					throw new Exception ("Invalid tournament state " + _dataCenter.Tournament.State);
				}
			}
		}

		public void Dispose()
		{
			_dataCenter.Tournament.SeasonCleared -= Show;
			_dataCenter.Tournament.SeasonEnded -= Show;

			_rating.Dispose();
			_finished.Dispose();
		}

		void ShowEnded()
		{
			_leaguesRoot.SetActive(false);
			_rating.gameObject.SetActive(false);
			_finished.gameObject.SetActive(true);
			_finished.Show();
		}

		void ShowRating()
		{
			_leaguesRoot.SetActive(false);
			_finished.gameObject.SetActive(false);
			_rating.gameObject.SetActive(true);
			_rating.Show();
		}

		/// <summary>
		/// Reuses the not-started layout with no league marked, then replaces the hit texts with
		/// the minimum-level texts. The shown level is minPlayerLevel + 1; for example, a def of 9
		/// displays 10.
		/// </summary>
		void ShowMinLevel()
		{
			ShowNotStarted(false);
			_topHit.gameObject.SetActive(false);
			_bottomHit.gameObject.SetActive(false);
			_minLevelText.gameObject.SetActive(true);
			_minLevelText2.gameObject.SetActive(true);
			_minLevelText.text = Elravan.Locale.Locale.TryGet("tournament_min_level_text", (_dataCenter.Defs.tournament.minPlayerLevel + 1).ToString());
			_minLevelText2.text = Elravan.Locale.Locale.TryGet("tournament_min_level_title", (_dataCenter.Defs.tournament.minPlayerLevel + 1).ToString());
		}

		/// <summary>
		/// When currentLeague is false, -1 is passed so no league element is marked.
		/// </summary>
		void ShowNotStarted(bool currentLeague = true)
		{
			_topHit.gameObject.SetActive(true);
			_bottomHit.gameObject.SetActive(true);
			_minLevelText.gameObject.SetActive(false);
			_minLevelText2.gameObject.SetActive(false);

			_rating.gameObject.SetActive(false);
			_finished.gameObject.SetActive(false);

			_leaguesRoot.SetActive(true);

			if (_leagues == null)
			{
				_leagues = _leaguesPrefab.InstantiateInParent<TopDialogTournamentLeagues>(_leaguesContainer, false);
				
			}

			_leagues.gameObject.SetActive(true);
			if (currentLeague)
			{
				_leagues.SetCurrentLeague(_dataCenter.Tournament.League);
			}
			else
			{
				_leagues.SetCurrentLeague(-1);
			}
			
		}
	}
}
