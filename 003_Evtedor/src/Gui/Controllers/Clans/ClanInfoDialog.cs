/*
 * Shows one clan in a tabbed dialog with three panels: members, clan top, and the editable
 * settings. Init stores the clan and checks whether the current user is in its member map. That
 * check decides whether the settings tab is enabled. Each tab handler shows one panel, hides the
 * other two and initialises the visible one with the stored clan. The dialog subscribes to the
 * logic's ClanChanged event and re-runs Init when the shown clan changes, or when a null clan
 * arrives while the user was a member. Dispose removes that subscription.
 */
using System;
using System.Globalization;
using Elravan.Auth;
using Elravan.Locale;
using Elravan.SharedLogic;
using Evtedor.Gui.Controllers.Elements;
using lanvetor;
using lanvetor.evtedor.clanData;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;

namespace Evtedor.Gui.Controllers.Clans
{
	public class ClanInfoDialog : Evtedor.Gui.GuiController
	{
		public void Init(ClanDataBase clan, Action backCallback = null, int tab = 0)
		{
			// Removing before adding keeps exactly one subscription, because Init is also called
			// again from OnClanChanged.
			_logic.ClanChanged -= OnClanChanged;
			_logic.ClanChanged += OnClanChanged;

			_clan = clan;

			_isMyClan = _clan.members.ContainsKey(_logic.Data.self.userId);
			// The edit panel is created only on the first Init; later calls reuse the same
			// instance.
			_editClan = _editClan ?? _editClanPrefab.InstantiateInParent<ClanCreateContent>(_editClanContainer.transform, true);

			_tabsManager.Init(tab);
			_settingsTab.Enabled = _isMyClan;

			_backCallback = backCallback;
			_backButton.SetActive(_backCallback != null);
		}

		private void OnClanChanged(ClanData clan)
		{
			if (clan != null)
			{
				if (clan.id == _clan.id)
				{
					// Re-initialises with the fresh data and keeps the selected tab. Passing a
					// null back callback hides the back button.
					Init(clan, null, _tabsManager.SelectedTab);
				}
			}
			else if (_isMyClan)
			{
				// A null clan while the user was a member: the user is dropped from the cached
				// member map, so the next Init finds _isMyClan false and disables the settings
				// tab.
				string userCheck = _logic.Data.self.userId;
				if (_clan.members.ContainsKey(userCheck))
				{
					_clan.members.Remove(userCheck);
				}

				// If tab index 2 was selected, the dialog falls back to tab 0; any other tab is
				// kept.
				Init(_clan, null, _tabsManager.SelectedTab != 2 ? _tabsManager.SelectedTab : 0);
			}
		}

		public void OnMembersClicked()
		{
			_title.SetText(_clan.name.ToUpper(CultureInfo.InvariantCulture), true);
			_topContent.gameObject.SetActive(false);
			_editClan.gameObject.SetActive(false);
			_membersContent.gameObject.SetActive(true);

			_membersContent.Init(_clan, _logic, _dataCenter, _guiManager, _playerInfoManager);
		}

		public void OnTopClicked()
		{
			_title.SetText(Locale.TryGet("clan_top_title"), true);
			_membersContent.gameObject.SetActive(false);
			_editClan.gameObject.SetActive(false);
			_topContent.gameObject.SetActive(true);

			_topContent.Init(_clan, _playerInfoManager, _logic.Data.self.userId, this);
		}

		public void OnSettingsClicked()
		{
			_title.SetText(Locale.TryGet("clan_settings_title"), true);
			_membersContent.gameObject.SetActive(false);
			_topContent.gameObject.SetActive(false);
			_editClan.gameObject.SetActive(true);

			_editClan.Init(_clan, _logic, _dataCenter, _guiManager);
		}

		public void OnBackButtonClicked()
		{
			if (_backCallback != null)
			{
				_backCallback();
			}
		}

		public override void Dispose()
		{
			base.Dispose();
			_logic.ClanChanged -= OnClanChanged;
		}

		[UnityEngine.SerializeField]
		private StretchedTitle _title;
		[UnityEngine.SerializeField]
		private UnityEngine.GameObject _backButton;
		[UnityEngine.SerializeField]
		private DialogTabsManager _tabsManager;
		[UnityEngine.SerializeField]
		private DialogTab _settingsTab;
		[UnityEngine.SerializeField]
		private ClanMembersContent _membersContent;
		[UnityEngine.SerializeField]
		private ClanTopContent _topContent;
		[UnityEngine.SerializeField]
		private UnityEngine.GameObject _editClanContainer;
		[UnityEngine.SerializeField]
		private UnityEngine.GameObject _editClanPrefab;

		private ClanCreateContent _editClan;
		private ClanDataBase _clan;
		private bool _isMyClan;
		private Action _backCallback;
	}
}
