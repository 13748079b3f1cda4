/*
 * Follows the player's tournament and current season, derives their state and raises events when a
 * season starts, is cleared or gets a result. Setup is chained: the constructor waits for
 * DataInited, OnInit takes the tournament or waits for tournamentChanged, and OnTournamentInited
 * subscribes to season changes, which subscribe to that season's result. Dispose removes these
 * subscriptions and clears the SeasonCleared and SeasonEnded listeners.
 */
using System;
using Elravan.Server;
using Elravan.SharedLogic;
using Evtedor.Mellano;
using Evtedor.SharedLogic;
using lanvetor.evtedor.gameData;

namespace Evtedor.Models
{
	public class TournamentModel : IDisposable
	{
		/// <summary>
		/// State checks these in order, so MinLevel is returned even while a season exists.
		/// </summary>
		public enum TournamentState
		{
			MinLevel = 0,
			NotStarted = 1,
			InProgress = 2,
			Ended = 3
		}

		private readonly DataCenter _dataCenter;
		private readonly ISharedLogic _logic;

		private Tournament _tournament;
		private Tournament_current _season;

		public event Action SeasonStarted;
		public event Action SeasonCleared;
		public event Action SeasonEnded;

		public TournamentModel(DataCenter dataCenter, ISharedLogic logic)
		{
			_dataCenter = dataCenter;
			_logic = logic;
			_logic.DataInited += OnInit;
		}


		/// <summary>
		/// The level gate comes first. After it, a missing tournament or season gives NotStarted,
		/// and a season with a non-null result gives Ended.
		/// </summary>
		public TournamentState State
		{
			get
			{
				if ((_dataCenter.PlayerModel.Level < _logic.Defs.tournament.minPlayerLevel))
				{
					return TournamentState.MinLevel;
				}
				if ((_tournament == null) || (_season == null))
				{
					return TournamentState.NotStarted;
				}
				if (_season.result != null)
				{
					return TournamentState.Ended;
				}
				return TournamentState.InProgress;
			}
		}

		public int League
		{
			get { return _tournament == null ? 0 : _tournament.league; }
		}

		public string SeasonId
		{
			get { return _season == null ? null : _season.id; }
		}

		private void OnInit(GameData data)
		{
			if (data.self.tournament != null)
			{
				OnTournamentInited(data.self.tournament);
			}
			else
			{
				// Tournament data is not there yet. The handler removes itself on its first call,
				// so it runs only once.
				data.self.tournamentChanged += OnTournamentInited;
			}
		}

		private void OnTournamentInited(Tournament tournamentData)
		{
			// Removing a handler that was never added does nothing, so this is also fine on the
			// direct path from OnInit.
			_logic.Data.self.tournamentChanged -= OnTournamentInited;

			_tournament = tournamentData;
			_tournament.currentChanged += OnTournamentSeasonChanged;
			// The season handler is subscribed first, so _season is already updated when
			// SeasonStarted fires on a later change.
			_tournament.currentChanged += InvokeTournamentStart;

			if (_tournament.current != null)
			{
				// An existing season is adopted here without raising SeasonStarted; only later
				// changes raise it.
				OnTournamentSeasonChanged(_tournament.current);
			}
		}

		private void InvokeTournamentStart(Tournament_current seasonData)
		{
			if (seasonData == null)
			{
				return;
			}

			if (SeasonStarted != null)
			{
				SeasonStarted();
			}
		}

		private void OnTournamentSeasonChanged(Tournament_current seasonData)
		{
			// Detaches from the previous season so its result changes stop raising SeasonEnded.
			if (_season != null)
			{
				_season.resultChanged -= OnResultChanged;
			}

			_season = seasonData;

			if (_season != null)
			{
				_season.resultChanged += OnResultChanged;
				// Called at once, so a season that already has a result raises SeasonEnded
				// immediately.
				OnResultChanged(_season.result);
			}
			else if(SeasonCleared != null)
			{
				SeasonCleared();
			}
		}

		private void OnResultChanged(Tournament_current_result result)
		{
			if (result != null && SeasonEnded != null)
			{
				SeasonEnded();
			}
		}

		/// <summary>
		/// When the season is in progress but its end time has passed, this issues
		/// TickTournamentEnd and calls cb when that task completes or fails. Otherwise cb runs at
		/// once.
		/// </summary>
		public void CheckTournamentEnd(Action cb)
		{
			if (State == TournamentState.InProgress && _logic.TimeProvider.GetTime() >= _season.endTime)
			{
				var task = _logic.Commands.TickTournamentEnd();
				task.Complete += _ => cb();
				task.Error += _ => cb();
			}
			else
			{
				cb();
			}
		}

		public void Dispose()
		{
			_logic.Data.self.tournamentChanged -= OnTournamentInited;
			if (_tournament != null)
			{
				_tournament.currentChanged -= OnTournamentSeasonChanged;
				_tournament.currentChanged -= InvokeTournamentStart;

				if (_season != null)
				{
					_season.resultChanged -= OnResultChanged;
				}
			}
			SeasonCleared = null;
			SeasonEnded = null;
		}

		public double GetSessionEndTime()
		{
			if (_season!=null)
			return _season.endTime;

			// Returns zero when no season is set.
			return 0;
		}
	}
}
