using System;
using Elravan.Common;
using Evtedor.Clan;
using lanvetor.evtedor.clanData;
using lanvetor.evtedor.defData;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers
{
	/// <summary>
	/// The carrier screen's panel for looking for a clan war: the clan's members against the
	/// fewest a war takes, and the buttons to start and stop looking. Only a member whose role
	/// manages wars may use them, and a start needs enough members.
	/// </summary>
	public class ScreenCarrierMainMatchmakingPanel : MonoBehaviour
	{
		[SerializeField] private Text _membersText;

		private ClanDataBase _clan;
		private ClanMemberRole _role;
		private ClanWarDef _warDef;

		public event Action StartMatchmakingClick;
		public event Action StopMatchmakingClick;
		public event Action NotEnoughRole;
		public event Action NotEnoughMembers;

		public void Init(ClanDataBase clan, TimeProvider timeProvider, string userId, ClanWarDef warDef)
		{
			_clan = clan;
			_warDef = warDef;
			ClanMember member;
			clan.members.TryGetValue(userId, out member);
			_role = ClanMemberRole.Create(member);
			_membersText.text = clan.members.Count + "/" + warDef.minMembersCount;
		}

		public void OnStartClicked()
		{
			if (!_role.CanManageWar())
			{
				Raise(NotEnoughRole);
			}
			else if (_clan.members.Count < _warDef.minMembersCount)
			{
				Raise(NotEnoughMembers);
			}
			else
			{
				Raise(StartMatchmakingClick);
			}
		}

		public void OnStopClicked()
		{
			Raise(_role.CanManageWar() ? StopMatchmakingClick : NotEnoughRole);
		}

		public void Dispose()
		{
			StartMatchmakingClick = null;
			StopMatchmakingClick = null;
			NotEnoughRole = null;
			NotEnoughMembers = null;
		}

		private static void Raise(Action action)
		{
			if (action != null)
			{
				action();
			}
		}
	}
}
