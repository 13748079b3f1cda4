using System;
using System.Linq;
using Elravan.Common;
using Evtedor.Clan;
using lanvetor.evtedor.clanData;
using lanvetor.evtedor.defData;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers
{
	/// <summary>
	/// The carrier screen's war search: a start button while the clan isn't looking for an enemy,
	/// a stop button and the time left while it is. Only a member who may manage the war, in a
	/// clan of at least the war's minimum members, may start (else NotEnoughRole or
	/// NotEnoughMembers is raised instead).
	/// </summary>
	public class ScreenCarrierMainMatchmakingPanel : MonoBehaviour
	{
		[SerializeField] private GameObject _startButton;
		[SerializeField] private GameObject _stopButton;
		[SerializeField] private Text _timeText;

		private ClanData _clan;
		private TimeProvider _timeProvider;
		private string _userId;
		private ClanWarDef _warDef;

		public event Action StartMatchmakingClick;
		public event Action StopMatchmakingClick;
		public event Action NotEnoughRole;
		public event Action NotEnoughMembers;

		public void Init(ClanData clan, TimeProvider timeProvider, string userId, ClanWarDef warDef)
		{
			if (_clan != null)
			{
				_clan.findingEnemyChanged -= OnFindingEnemyChanged;
			}
			_clan = clan;
			_timeProvider = timeProvider;
			_userId = userId;
			_warDef = warDef;
			_clan.findingEnemyChanged += OnFindingEnemyChanged;
			OnFindingEnemyChanged(_clan.findingEnemy);
		}

		private void OnFindingEnemyChanged(double? findingEnemy)
		{
			_startButton.SetActive(findingEnemy == null);
			_stopButton.SetActive(findingEnemy != null);
			_timeText.gameObject.SetActive(findingEnemy != null);
			UpdateTime();
		}

		private void Update()
		{
			UpdateTime();
		}

		private void UpdateTime()
		{
			if (_clan == null || _clan.findingEnemy == null)
				return;

			var left = Math.Max(0, _clan.findingEnemy.Value - _timeProvider.GetTime());
			_timeText.text = TimeSpan.FromMilliseconds(left).ToString(@"hh\:mm\:ss");
		}

		private bool CanManageWar()
		{
			var member = _clan.members.Values.FirstOrDefault(m => m.userId == _userId);
			return ClanMemberRole.Create(member).CanManageWar();
		}

		public void OnStartClicked()
		{
			if (!CanManageWar())
			{
				if (NotEnoughRole != null) NotEnoughRole();
				return;
			}
			if (_clan.members.Count < _warDef.minMembersCount)
			{
				if (NotEnoughMembers != null) NotEnoughMembers();
				return;
			}
			if (StartMatchmakingClick != null) StartMatchmakingClick();
		}

		public void OnStopClicked()
		{
			if (!CanManageWar())
			{
				if (NotEnoughRole != null) NotEnoughRole();
				return;
			}
			if (StopMatchmakingClick != null) StopMatchmakingClick();
		}

		public void Dispose()
		{
			if (_clan != null)
			{
				_clan.findingEnemyChanged -= OnFindingEnemyChanged;
				_clan = null;
			}
			StartMatchmakingClick = null;
			StopMatchmakingClick = null;
			NotEnoughRole = null;
			NotEnoughMembers = null;
		}
	}
}
