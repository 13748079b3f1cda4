/*
 * Lists the members of a clan and lets the player act on them. Init clears old rows, finds the
 * player's own role among the clan's members, and starts a PlayerInfoManager task queue that loads
 * the member data. When the queue finishes, OnMembersLoaded builds one row per member. Each row's
 * visit, change-role and remove callbacks call back into this class, which passes them to the map
 * preview or to ClanManager. OnDisable and each new Init stop the running queue and destroy the
 * rows.
 */
namespace Evtedor.Gui.Controllers.Clans
{
	using System.Collections.Generic;
	using Elravan.Common;
	using Evtedor.Clan;
	using Evtedor.Clans.Data;
	using Evtedor.SharedLogic;
	using lanvetor.evtedor.clanData;
	using UnityEngine;

	/// <summary>
	/// The members of a clan, by role, highest first. The player may visit a member's base and,
	/// as far as the player's own role allows, change a member's role or remove the member.
	/// </summary>
	public class ClanMembersContent : MonoBehaviour
	{
		[SerializeField] private ClanMemberElement _memberPrefab;
		[SerializeField] private RectTransform _container;

		/// <summary>
		/// Holds the created rows so that CleanUp can destroy them.
		/// </summary>
		private readonly List<ClanMemberElement> _elements = new List<ClanMemberElement>();
		private DataCenter _dataCenter;
		private GuiManager _guiManager;
		private string _userId;
		private ClanMemberRole _playerRole;
		/// <summary>
		/// Holds the running load so that CleanUp can stop it before its callback adds rows to a
		/// cleared list.
		/// </summary>
		private TaskQueue<PlayerInfoManager.IRatingTask> _taskQueue;

		public void Init(ClanDataBase clan, ISharedLogic logic, DataCenter dataCenter, GuiManager guiManager, PlayerInfoManager playerInfoManager)
		{
			// Without this, a second Init would add a second set of rows under the container.
			CleanUp();
			_dataCenter = dataCenter;
			_guiManager = guiManager;
			_userId = logic.Data.self.userId;
			ClanMember member;
			// member stays null if the player's id is not a key in members.
			clan.members.TryGetValue(_userId, out member);
			_playerRole = ClanMemberRole.Create(member);
			// For each loaded member, the lambda pairs its data with a role built from its
			// ClanMember. OnMembersLoaded then gets the whole list in one call.
			_taskQueue = playerInfoManager.GetClanMemberTop(clan.id, clan.members, false, ((data, clanMember) => new ClanMemberData(data, ClanMemberRole.Create(clanMember))), OnMembersLoaded);
		}

		private void OnMembersLoaded(List<ClanMemberData> members)
		{
			// ClanMemberData sorts higher roles last, so the order is reversed.
			members.Sort();
			members.Reverse();
			foreach (var member in members)
			{
				var element = _memberPrefab.gameObject.InstantiateInParent<ClanMemberElement>(_container, false);
				element.SetEnvironment(_userId, _playerRole);
				element.SetCanVisit(OnVisitMember);
				// Every row gets the change-role callback together with the member's role. The
				// remove callback, below, is added only when the player's role allows removing
				// that role.
				element.SetCanChangeRoles(member.Role, OnChangeRole);
				if (_playerRole.CanRemove(member.Role))
				{
					element.SetCanRemove(OnRemoveMember);
				}
				element.Init(member, false);
				_elements.Add(element);
			}
		}

		private void OnVisitMember(string mapId)
		{
			// The open dialogs close before the preview of the member's map starts.
			_guiManager.CloseAllDialogs();
			GameStateManager.MapVisitPreview(mapId);
		}

		private void OnChangeRole(string userId, ClanMemberRole role)
		{
			_dataCenter.ClanManager.ChangeRole(userId, role);
		}

		private void OnRemoveMember(string userId)
		{
			// No result callback is passed, so the list does not react to the removal here.
			_dataCenter.ClanManager.RemoveClanMember(userId, null);
		}

		private void OnDisable()
		{
			CleanUp();
		}

		/// <summary>
		/// Stopping the queue with StopImmediately keeps a late OnMembersLoaded from building rows
		/// after the cleanup.
		/// </summary>
		private void CleanUp()
		{
			if (_taskQueue != null)
			{
				_taskQueue.StopImmediately();
				_taskQueue = null;
			}
			foreach (var element in _elements)
			{
				Destroy(element.gameObject);
			}
			_elements.Clear();
		}
	}
}
