/*
 * Controls the tasks panel, which combines daily quests, invite rewards, advice, a free chest and
 * an inbox button. Init must run first: it stores the shared services, initialises each child
 * mediator, and subscribes to the end of the tutorial and to changes in inbox messages. Start adds
 * a TouchOutsideHandler that stays disabled until OnOpen, so a tap outside the open panel asks
 * ScreenMain to close it. UpdateCount adds up the pending counts of the children and the new inbox
 * messages to set the badge and the glow on the open button. Dispose, which OnDestroy also calls,
 * removes those subscriptions.
 */
using System;
using Evtedor;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.SharedLogic;
using Evtedor.Utils;
using Evtedor.Views.Behaviours;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
	public class TaskListMediator : MonoBehaviour, IDisposable
	{
		[SerializeField]
		private ScrollRect _scroll;

		[SerializeField]
		private DailyQuestsMediator _dailyQuests;

		[SerializeField]
		private InviteRewardsMediator _inviteRewards;

		[SerializeField]
		private AdviceMediator _advice;

		[SerializeField]
		private FreeChestMediator _freeChest;

		[SerializeField]
		private Counter _counter;

		[SerializeField]
		private Image _openButton;

		[SerializeField]
		private ToggleGroup _toggles;

		[SerializeField]
		private Button _inboxButton;

		[SerializeField]
		private StretchCounter _inboxCounter;

		private TouchOutsideHandler _touchOutsideHandler;

		private ScreenMain _screenMain;

		private GuiManager _guiManager;

		private DataCenter _dataCenter;

		private ISharedLogic _logic;

		private bool _questsButtonGlowEnable = true;

		public void Init(DataCenter dataCenter, ISharedLogic logic, GuiManager guiManager, ScreenMain screenMain)
		{
			_scroll.enabled = false;
			// Puts the free chest in its closed state, so the panel starts out closed.
			_freeChest.OnClose();
			_screenMain = screenMain;
			_guiManager = guiManager;
			_logic = logic;
			_dataCenter = dataCenter;
			if (_dataCenter.Tutorial != null)
			{
				// Removing the handler before adding it keeps a repeated Init from subscribing
				// twice.
				_dataCenter.Tutorial.TutorEnded -= OnTutorEnded;
				_dataCenter.Tutorial.TutorEnded += OnTutorEnded;
			}
			_inviteRewards.Init(_dataCenter, _logic, _guiManager, this, _screenMain);
			_dailyQuests.Init(_dataCenter, _logic, _guiManager, this);
			_advice.Init(_dataCenter, _logic, _guiManager);
			_freeChest.Init(_logic, _guiManager, this);
			UpdateInbox();
			_dataCenter.InboxModel.OnMessagesChanged -= OnInboxMessagesChanged;
			_dataCenter.InboxModel.OnMessagesChanged += OnInboxMessagesChanged;
		}

		private void OnTutorEnded()
		{
			// Passing true lets the search find the button while it is still inactive, so it can
			// be shown once the tutorial ends.
			FacebookButton componentInChildren = _inviteRewards.Tooltip.gameObject.GetComponentInChildren<FacebookButton>(true);
			if (componentInChildren != null)
			{
				componentInChildren.gameObject.SetActive(value: true);
			}
		}

		public void OnClose()
		{
			HiglightAdvice(on: false);
			// Relies on Start having already created the handler.
			_touchOutsideHandler.enabled = false;
			_scroll.enabled = false;
			_freeChest.OnClose();
			// Turns off every selected toggle, so the panel opens next time with none selected.
			foreach (Toggle toggle in _toggles.ActiveToggles())
			{
				toggle.isOn = false;
			}
		}

		public void OnOpen()
		{
			_touchOutsideHandler.enabled = true;
			_scroll.StopMovement();
			_scroll.normalizedPosition = Vector2.zero;
			_scroll.enabled = true;
			_freeChest.OnOpen();
			MarkSeen();
		}

		public void HiglightAdvice(bool on)
		{
			_advice.Higlight(on);
		}

		public void MarkSeen()
		{
			_dailyQuests.MarkSeen();
		}

		private void Start()
		{
			_touchOutsideHandler = base.gameObject.AddComponent<TouchOutsideHandler>();
			_touchOutsideHandler.OnPointerOutsideClick += OnPointerOutside;
			_touchOutsideHandler.AddHost(base.gameObject);
			_touchOutsideHandler.enabled = false;
		}

		private void OnPointerOutside(GameObject p)
		{
			if (_screenMain != null)
			{
				_screenMain.CloseTasks();
			}
		}

		public void SetQuestsButtonGlowEnable(bool value)
		{
			_questsButtonGlowEnable = value;
			UpdateCount();
		}

		public void UpdateCount()
		{
			// Example: 1 invite reward, 2 daily quests, 0 chests and 3 new inbox messages give a
			// badge of 6.
			int count = _inviteRewards.GetCount() + _dailyQuests.GetCount() + _freeChest.GetCount() + _dataCenter.InboxModel.GetNewCount();
			_counter.SetValue(count);
			Material material = null;
			if (count > 0 && _questsButtonGlowEnable)
			{
				// The glow is applied only when something is pending and glow is enabled;
				// otherwise a null material restores the Image's default.
				material = Resources.Load<Material>("Materials/TutorialButtonGlow");
			}
			_openButton.material = material;
		}

		public void Dispose()
		{
			if (_touchOutsideHandler != null)
			{
				_touchOutsideHandler.OnPointerOutsideClick -= OnPointerOutside;
			}
			// Clearing _screenMain makes later callbacks skip their calls into ScreenMain.
			_touchOutsideHandler = null;
			_screenMain = null;
			_inviteRewards.Dispose();
			_freeChest.Dispose();
			if (_dataCenter != null)
			{
				if (_dataCenter.Tutorial != null)
				{
					_dataCenter.Tutorial.TutorEnded -= OnTutorEnded;
				}
				if (_dataCenter.InboxModel != null)
				{
					_dataCenter.InboxModel.OnMessagesChanged -= OnInboxMessagesChanged;
				}
			}
		}

		public void OnInbox()
		{
			_guiManager.Show<InboxWindow>(Elravan.Gui.DisplayMode.Modal).Init();
		}

		public void OnSettings()
		{
			_guiManager.Show<OptionsDialog>(Elravan.Gui.DisplayMode.Modal).Init();
		}

		public void UpdateInbox()
		{
			// The inbox button can be used only when the inbox holds messages.
			_inboxButton.interactable = _dataCenter.InboxModel.HasMessages();
			_inboxCounter.SetValue(_dataCenter.InboxModel.GetNewCount());
		}

		protected void OnInboxMessagesChanged()
		{
			if (_screenMain != null)
			{
				_screenMain.UpdateGift();
			}
			UpdateInbox();
			UpdateCount();
		}

		private void OnDestroy()
		{
			Dispose();
		}
	}
}
