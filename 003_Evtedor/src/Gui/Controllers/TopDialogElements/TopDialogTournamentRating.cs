/*
 * Shows the viewer's tournament league, the loaded leaderboard and the reward brackets derived
 * from it, along with a countdown to the tournament end. Init stores the dependencies and must
 * come before Show. Show clears the previous rows and rewards and asks PlayerInfoManager for the
 * top. OnTopLoaded then builds one TopPlayerFrame per entry and splits the positions into reward
 * brackets. Update pushes the time left through the setTimer callback about once a second, and
 * once per Show it sends the tournament-end command when time runs out. Dispose, which also runs
 * on destroy, stops a pending top request and disposes the reward elements.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Evtedor;
using Evtedor.Utils;
using Evtedor.Social;
using Evtedor.Gui;
using Evtedor.SharedLogic;
using Assets.Evtedor.Gui.Controllers;
using Assets.Scripts.Evtedor.Social;
using Locale = Elravan.Locale;

namespace Evtedor.Gui.Controllers.TopDialogElements
{
	public class TopDialogTournamentRating : MonoBehaviour, IDisposable
	{
		[SerializeField] private Text _promoteHintText;
		[SerializeField] private Image _leagueIconImage;
		[SerializeField] private RectTransform _ratingListContainer;
		[SerializeField] private RectTransform _ratingElementsContainer;
		[SerializeField] private GameObject _ratingElementPrefab;
		[SerializeField] private RectTransform _rewardContainer;
		[SerializeField] private GameObject _rewardElementPrefab;
		
		private DataCenter _dataCenter;
		private ISharedLogic _logic;
		private GuiManager _guiManager;
		private Sprite[] _leagueIcons;
		/// <summary>
		/// Holds the rows built by OnTopLoaded; FindMeClick searches them and Show destroys them.
		/// </summary>
		private readonly List<TopPlayerFrame> _ratingElements = new List<TopPlayerFrame>();
		private readonly List<TopDialogTournamentRatingRewardElement> _rewardElements = new List<TopDialogTournamentRatingRewardElement>();
		
		public void Init(DataCenter dataCenter, ISharedLogic logic, GuiManager guiManager, PlayerInfoManager playerInfoManager, Sprite[] leagueIcons, Action<string> setTimer)
		{		
			_setTimer = setTimer;

			_dataCenter = dataCenter;
			_logic = logic;
			_guiManager = guiManager;
			_playerInfoManager = playerInfoManager;
			_leagueIcons = leagueIcons;
		}
		
		[SerializeField] private Text _leagueName;

		public void Show()
		{
			// Lets the tournament-end command fire again during this showing.
			_tournamentEndTicked = false;

			// Scrolls the content back to the top.
			_ratingElementsContainer.anchoredPosition = new Vector2(_ratingElementsContainer.anchoredPosition.x, 0f);

			var defs = _dataCenter.Defs.tournament;
			var self = _dataCenter.Data.self.tournament;

			int league = self.league;
			var leagueDef = defs.leagues[league];
			_leagueName.text = Locale.Locale.TryGet(leagueDef.name);
			_leagueIconImage.sprite = _leagueIcons[league];
			_leagueIconImage.SetNativeSize();

			// Stops any earlier top request before the old rows and rewards are cleared.
			DisposeTopLoader();
			
			foreach (var ratingElement in _ratingElements)
				GameObject.Destroy(ratingElement.gameObject);
			
			_ratingElements.Clear();

			DisposeRewardElements();

			_promoteHintText.text = Locale.Locale.TryGet("loading_label");
			
			// Keeps the returned task queue so that DisposeTopLoader can stop it.
			_topLoader = _playerInfoManager.GetTournamentTop(self.current.id, OnTopLoaded);
		}
		
		private void CreateRewardElement(int league, int minPos, int maxPos, bool promote, int rewardIdx)
		{
			// The next league's icon is read only when promote is true, so the top league, where
			// promotion is always false, never indexes past the icon array.
			var icon = !promote ? null : _leagueIcons [league + 1];
			// A reward index past the end of the league's reward list falls back to its last
			// reward.
			var reward = _logic.Defs.tournament.leagues [league].rewards.GetByIndexOrLast (rewardIdx);

			var element = _rewardElementPrefab.InstantiateInParent<TopDialogTournamentRatingRewardElement> (_rewardContainer, false);
			element.Init(_logic.Defs, _logic.TimeProvider, rewardIdx, minPos, maxPos, reward, icon);
			
			_rewardElements.Add(element);
		}

		private void OnTopLoaded(List<PlayerGameData> list)
		{
			DisposeTopLoader();
			var i = 0;
			
			foreach (PlayerGameData placement in list)
			{
				TopPlayerFrame newTopPlayerFrame = _ratingElementPrefab.InstantiateInParent<TopPlayerFrame>(_ratingElementsContainer, false);

				newTopPlayerFrame.InitEnvironment(_logic, _guiManager, true);
				// The pre-increment numbers places from 1 in list order.
				newTopPlayerFrame.Init(new TopPlayerGameData(placement, ++i));
				_ratingElements.Add(newTopPlayerFrame);
			}

			var defs = _dataCenter.Defs.tournament;
			var maxPositions = defs.rewardSettings.maxPositionPercents;

			int playerLeague = _dataCenter.Data.self.tournament.league;
			int kMaxPos = list.Count;
			int lastPosStart = 0;
			int rewardDefIdx = 0;
			bool canPromote = true;
			bool promoteHintSet = false;

			// In the top league nobody can be promoted, so the hint is fixed here and the loop
			// never ends promotion.
			if(playerLeague >= defs.leagues.Length - 1) 
			{
				canPromote = false;
				_promoteHintText.text = Locale.Locale.TryGet ("tournament_rating_last_league_hint");
				promoteHintSet = true;
			}

			// Turns zero-based positions into one-based text: 0 and 1 give "1-2", and 4 and 4 give
			// "5".
			Action<int, int> setPromoteHintText = (int minPromotePos, int maxPromotePos) => 
			{
				var text = minPromotePos == maxPromotePos ? (maxPromotePos + 1).ToString() : string.Format("{0}-{1}", minPromotePos + 1, maxPromotePos + 1);
				_promoteHintText.text = Locale.Locale.TryGet("tournament_rating_promote_hint", text);
				promoteHintSet = true;
			};
			
			// Walks positions in order, with normPos = pos / count. For example, with 8 players,
			// maxPositionPercents {0.2, 0.5} and a promote limit of 0.2: at pos 2 (0.25) promotion
			// ends with hint "1-2" and bracket 0..1 is created with the promote icon; at pos 4
			// (0.5) bracket 2..3 is created without it; after the loop, bracket 4..7 uses reward
			// index 2.
			for (int pos = 0; pos < kMaxPos; pos++) 
			{
				var normPos = (double)pos / (double)kMaxPos;
				// Captures the promotion state before this position can end it, so a bracket
				// closing here still counts as promoting.
				var currentCanPromote = canPromote;

				if(canPromote && normPos >= defs.leaguePromoteMaxPositionPercent)
				{
					canPromote = false;
					setPromoteHintText (lastPosStart, pos - 1);
				}
				
				// Only the first threshold from rewardDefIdx onward that normPos reaches closes a
				// bracket, and rewardDefIdx moves past it, so each position closes at most one
				// bracket.
				for(int j = rewardDefIdx; j < maxPositions.Length; j++)
				{
					var maxPos = maxPositions[j];

					if(normPos >= maxPos)
					{
						CreateRewardElement(playerLeague, lastPosStart, pos - 1, currentCanPromote, rewardDefIdx);

						rewardDefIdx = j + 1;
						lastPosStart = pos;
						break;
					}
				}
			}
				
			// The remaining positions, up to the last one, form the final bracket.
			CreateRewardElement(playerLeague, lastPosStart, kMaxPos - 1, canPromote, rewardDefIdx);

			// If promotion never ended inside the list, the hint covers that final bracket.
			if(!promoteHintSet)
				setPromoteHintText(lastPosStart, kMaxPos - 1);
		}

		public void InfoClick()
		{
			_guiManager.Show<TournamentLeaguesDialog>(Elravan.Gui.DisplayMode.child_document, true).Init();
		}
		
		public void FindMeClick()
		{
			foreach (var frame in _ratingElements)
			{
				if (frame.Data.PlayerData.UserId == _dataCenter.PlayerModel.PlayerId)
				{
					var frameRect = ((RectTransform)frame.transform);
					var pos = frameRect.anchoredPosition;						
					
					// Frames sit at negative y inside the content, so -y is the frame's offset
					// from the top, and subtracting half the viewport centres it. For example, a
					// frame at y -700 with a 400 viewport and 2000 content gives 700 - 200 = 500,
					// which lies within 0..1600.
					float newVal = -pos.y - _ratingListContainer.sizeDelta.y/2;
					float maxVal = _ratingElementsContainer.sizeDelta.y - _ratingListContainer.sizeDelta.y;
					
					if (newVal > maxVal)
						newVal = maxVal;
					
					// This check runs after the upper clamp, so content shorter than the viewport,
					// where maxVal is negative, still ends at 0.
					if (newVal < 0)
						newVal = 0;

					_ratingElementsContainer.anchoredPosition = new Vector2(_ratingElementsContainer.anchoredPosition.x, newVal);
					return;
				}
			}

			Debug.LogError("Current user not found in tournament rating!");
		}
		
		public void Dispose()
		{
			DisposeTopLoader();
			DisposeRewardElements();
		}

		void Update()
		{
			if (_dataCenter.Data.self.tournament.current == null)
				return;

			var newTime = _logic.TimeProvider.GetTime();
		
			// Limits refreshes to one per 1000 ms of TimeProvider time; because _lastTime starts
			// at 0, the first frame refreshes.
			if (newTime < _lastTime + 1000)
				return;
		
			_lastTime = newTime;
		
			var endTime = (long)_dataCenter.Data.self.tournament.current.endTime;
			var msLeft = endTime - newTime;
			_setTimer(Locale.Locale.TryGet("tournament_rating_timeleft_value", Converter.MsToFormatedString(msLeft, false, false)));

			// The command is sent only once per Show, while the timer text keeps updating
			// afterwards.
			if (!_tournamentEndTicked && msLeft <= 0)
			{
				_logic.Commands.TickTournamentEnd();
				_tournamentEndTicked = true;
			}
		}

		void OnDestroy()
		{
			Dispose ();
		}
		
		private void DisposeTopLoader()
		{
			if(_topLoader != null)
			{
				_topLoader.StopImmediately();
				_topLoader = null;
			}
		}

		private void DisposeRewardElements()
		{
			foreach (var element in _rewardElements) 
			{
				element.Dispose();
				Destroy(element.gameObject);
			}

			_rewardElements.Clear();
		}

		private long _lastTime;

		private Elravan.Common.TaskQueue<PlayerInfoManager.IRatingTask> _topLoader;
		
		private PlayerInfoManager _playerInfoManager;
		
		private bool _tournamentEndTicked;

		private Action<string> _setTimer;
	}
}
