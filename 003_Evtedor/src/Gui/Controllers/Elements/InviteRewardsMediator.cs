using elravan.clientapi;
using Evtedor.SharedLogic;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
	/// <summary>
	/// The invite entry of the task list: the number of invite rewards ready to claim, and its
	/// button opens the invite info dialog. Tooltip holds the invite button the tutorial hides.
	/// A change of the invites (a reward claimed, a friend's state) counts again, with the task list.
	/// </summary>
	public class InviteRewardsMediator : MonoBehaviour
	{
		[SerializeField] private RectTransform _tooltip;
		[SerializeField] private Text _countText;

		private ISharedLogic _logic;
		private GuiManager _guiManager;
		private TaskListMediator _taskList;
		private lanvetor.evtedor.gameData.InvitesData _invites;

		public RectTransform Tooltip
		{
			get { return _tooltip; }
		}

		public void Init(DataCenter dataCenter, ISharedLogic logic, GuiManager guiManager, TaskListMediator taskList, ScreenMain screenMain)
		{
			_logic = logic;
			_guiManager = guiManager;
			_taskList = taskList;
			_invites = logic.Data.self.invites;
			_invites.claimedRewardsChanged += OnClaimedRewardsChanged;
			_invites.usersChanged += OnUsersChanged;
			_invites.users.ItemChanged += OnUserChanged;
			_countText.text = GetCount().ToString();
		}

		private void OnClaimedRewardsChanged(int[] claimedRewards)
		{
			UpdateCount();
		}

		private void OnUsersChanged(DispatchingDictionary<string, int, int?> users)
		{
			if (users != null)
			{
				users.ItemChanged += OnUserChanged;
			}
			UpdateCount();
		}

		private void OnUserChanged(string userId, int? state)
		{
			UpdateCount();
		}

		private void UpdateCount()
		{
			_countText.text = GetCount().ToString();
			_taskList.UpdateCount();
		}

		/// <summary>The invite rewards the player can claim now.</summary>
		public int GetCount()
		{
			return _logic == null ? 0 : _logic.Queries.GetRegisterRewardCount() + _logic.Queries.GetLevelRewardCount();
		}

		public void OnClicked()
		{
			_guiManager.Show<InviteInfoDialog>(Elravan.Gui.DisplayMode.Modal, true).Init();
		}

		public void Dispose()
		{
			if (_invites != null)
			{
				_invites.claimedRewardsChanged -= OnClaimedRewardsChanged;
				_invites.usersChanged -= OnUsersChanged;
				if (_invites.users != null)
				{
					_invites.users.ItemChanged -= OnUserChanged;
				}
				_invites = null;
			}
			_logic = null;
			_guiManager = null;
		}
	}
}
