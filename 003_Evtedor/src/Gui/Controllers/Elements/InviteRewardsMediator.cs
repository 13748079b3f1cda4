using Evtedor.SharedLogic;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
	/// <summary>
	/// The invite entry of the task list: the number of invite rewards ready to claim, and its
	/// button opens the invite info dialog. Tooltip holds the invite button the tutorial hides.
	/// </summary>
	public class InviteRewardsMediator : MonoBehaviour
	{
		[SerializeField] private RectTransform _tooltip;
		[SerializeField] private Text _countText;

		private ISharedLogic _logic;
		private GuiManager _guiManager;

		public RectTransform Tooltip
		{
			get { return _tooltip; }
		}

		public void Init(DataCenter dataCenter, ISharedLogic logic, GuiManager guiManager, TaskListMediator taskList, ScreenMain screenMain)
		{
			_logic = logic;
			_guiManager = guiManager;
			_countText.text = GetCount().ToString();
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
			_logic = null;
			_guiManager = null;
		}
	}
}
