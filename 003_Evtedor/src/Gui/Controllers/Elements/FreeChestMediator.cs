using Evtedor.SharedLogic;
using UnityEngine;

namespace Evtedor.Gui.Controllers.Elements
{
	/// <summary>
	/// The free chest entry of the task list: while the list is open it shows whether the free
	/// chest can be claimed, and its button opens the chest's info, whose claim opens it.
	/// </summary>
	public class FreeChestMediator : MonoBehaviour
	{
		[SerializeField] private GameObject _availableView;
		[SerializeField] private GameObject _waitingView;

		private ISharedLogic _logic;
		private GuiManager _guiManager;
		private TaskListMediator _taskList;
		private bool _open;

		public void Init(ISharedLogic logic, GuiManager guiManager, TaskListMediator taskList)
		{
			_logic = logic;
			_guiManager = guiManager;
			_taskList = taskList;
			UpdateView();
		}

		/// <summary>1 while the free chest can be claimed, else 0.</summary>
		public int GetCount()
		{
			return IsAvailable() ? 1 : 0;
		}

		public void OnOpen()
		{
			_open = true;
			UpdateView();
		}

		public void OnClose()
		{
			_open = false;
		}

		public void OnClaimClicked()
		{
			if (IsAvailable())
			{
				_guiManager.Show<ChestInfoDialog>(Elravan.Gui.DisplayMode.Normal).InitFree(_logic.Queries.GetFreeChestId(), null);
			}
		}

		public void Dispose()
		{
			_open = false;
			_logic = null;
		}

		private void Update()
		{
			if (_open)
			{
				UpdateView();
			}
		}

		private bool IsAvailable()
		{
			return _logic != null && _logic.Queries.IsFreeChestAvailable(_logic.TimeProvider.GetTime());
		}

		private void UpdateView()
		{
			bool available = IsAvailable();
			bool changed = _availableView.activeSelf != available;
			_availableView.SetActive(available);
			_waitingView.SetActive(!available);
			if (changed)
			{
				_taskList.UpdateCount();
			}
		}
	}
}
