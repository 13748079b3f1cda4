/*
 * Fills the detail panel for plain inbox messages and, when the message carries a reward, wires up
 * a claim button. Claiming runs the ClaimInboxMessageRewards command and queues one chest-opening
 * task per returned result. It then refreshes the inbox model's messages, starts the queue and
 * checks again whether the button should show.
 */
using UnityEngine;
using UnityEngine.UI;
using Elravan.Common;
using Elravan.Locale;
using Locale = Elravan.Locale.Locale;

using Evtedor.Common;

using lanvetor.evtedor.gameData;

namespace Evtedor.Gui.Controllers
{
	public class InboxBodyMessage : MonoBehaviour
	{
		[SerializeField]
		private Text _title = null;
		[SerializeField]
		private Text _bodyText = null;
		[SerializeField]
		private Image _image = null;
		[SerializeField]
		private Button _claimButton = null;

		private InboxMessage _inboxItemData;
		private DataCenter _dataCenter;
		private GuiManager _guiManager;
		private Evtedor.SharedLogic.ISharedLogic _logic;

		public void Init(GuiManager guiManager, InboxMessage inboxItemData, DataCenter dataCenter, Evtedor.SharedLogic.ISharedLogic logic)
		{
			_guiManager = guiManager;
			_logic = logic;

			_inboxItemData = inboxItemData;
			_dataCenter = dataCenter;

			_title.text = Locale.TryGet(_inboxItemData.title);
			_bodyText.text = Locale.TryGet(_inboxItemData.description);

			_dataCenter.InboxModel.TryLoadSpriteToImage(_inboxItemData.iconUrl, _image);

			UpdateClaimButton();
		}

		private void UpdateClaimButton()
		{
			bool hasClaimButton = _inboxItemData.reward != null;

			_claimButton.gameObject.SetActive(hasClaimButton);

			// Replacing the click event drops listeners added by an earlier Init, since
			// InboxWindow reuses this panel for every plain message.
			_claimButton.onClick = new Button.ButtonClickedEvent();
			if(hasClaimButton)
			{
				_claimButton.onClick.AddListener(ClaimClicked);
			}
		}

		private void ClaimClicked()
		{
			var resList = _logic.Commands.ClaimInboxMessageRewards(_inboxItemData.id);

			var queue = new TaskQueue<IBattleEndRewardAnimationTask>();

			foreach(var res in resList)
			{
				// Each claimed result becomes its own task, so the chests are shown one after
				// another by the queue.
				var task = new OpenChestTask(_logic, _guiManager, _dataCenter);
				task.InitShowChestResult(res.chest, "inbox", res.result);
				queue.Add(task);
			}

			_dataCenter.InboxModel.UpdateMessages();

			queue.Start();

			// After a claim, the button stays visible only if the message still has a non-null
			// reward.
			UpdateClaimButton();
		}
	}
}
