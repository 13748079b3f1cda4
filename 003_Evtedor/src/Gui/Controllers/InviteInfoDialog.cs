/*
 * Shows invite information: a description naming the reward level, two reward counters and a
 * Facebook invite button. The rewards and friends buttons each open a modal dialog; going back
 * from it refreshes the counters, and closing it closes this dialog too.
 */
using Elravan.Gui;
using Elravan.Locale;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Social;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers {

	public class InviteInfoDialog : GuiController {
		[SerializeField] private Text _friendListDesc;
		[SerializeField] private Counter _rewardsCounter;
		[SerializeField] private Counter _friendsCounter;

		[SerializeField] private FacebookButton _button;


		public void Init() {
			_button.InitInvite(_logic, new Social.SocialButtonClickHandlers.FacebookInviteHandler (_logic, _guiManager, null));
			// The reward level is shown as rewardLevel + 1.
			_friendListDesc.text = "invite_info_friend_list_desc".TryGet(_logic.Defs.invites.rewardLevel + 1);
			SetCounters();
		}

		public override void Dispose() {
			base.Dispose();
			// The button is disposed after the base Dispose runs.
			_button.Dispose();
		}

		private void SetCounters() {
			_rewardsCounter.SetValue(_logic.Queries.GetRegisterRewardCount());
			_friendsCounter.SetValue(_logic.Queries.GetLevelRewardCount());
		}

		public void RewardsClicked() {
			var dialog = _guiManager.Show<InviteRewardsDialog>(DisplayMode.Modal, true);
			dialog.OnClosed += Close;
			dialog.OnBack += SetCounters;
			dialog.Init();
		}

		public void FriendsClicked() {
			var dialog = _guiManager.Show<InviteListDialog>(DisplayMode.Modal, true);
			dialog.OnClosed += Close;
			dialog.OnBack += SetCounters;
			dialog.Init();
		}
		
	}
}
