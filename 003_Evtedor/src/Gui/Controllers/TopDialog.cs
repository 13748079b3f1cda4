/*
 * A leaderboard dialog with tabs for tournament, world or regional top, friends and clans; each
 * tab handler switches which rating block is visible and sets the header label. The static Show
 * methods open it through the GuiManager and then call Init, which wires up the tournament panel,
 * the social buttons, and the login and friends-loaded events before the tabs manager selects the
 * starting tab. Global and regional lists load asynchronously. OnTopSwitch subscribes a one-shot
 * handler and requests the list, and that handler drops the result if the user has left the top
 * tab or switched scope. Dispose removes every subscription that Init or OnTopSwitch may have
 * made.
 */
using System;
using System.Collections.Generic;
using Elravan.Gui;
using Elravan.Resources;
using Elravan.Social;
using Evtedor.Gui.Controllers.Clans;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Gui.Controllers.TopDialogElements;
using Evtedor.Models;
using Evtedor.SharedLogic;
using Evtedor.Social;
using Evtedor.Utils.GuiEffect;
using UnityEngine;
using UnityEngine.UI;
using Object = System.Object;


namespace Evtedor.Gui.Controllers
{
	public class TopDialog : GuiController
	{
		/// <summary>
		/// Indices compared against _tabsManager.SelectedTab and passed to Init to pick the
		/// starting tab; when Init gets no argument it uses tab 0.
		/// </summary>
		private const int _topTabIndex = 1;
		private const int _friendsTabIndex = 2;
		private const int _clansTopIndex = 3;
		
		[SerializeField] private FacebookButton _facebookButtonMain = null;
		[SerializeField] private Button _facebookButtonSmall = null;
		[SerializeField] private Button _socialButtonSmall = null;
		
		[SerializeField] private RatingList _ratingBlock = null;
		[SerializeField] private DialogTabsManager _tabsManager = null;
		[SerializeField] private Text _label = null;
		[SerializeField] private Text _facebookText = null;
		
		[SerializeField] public Sprite _gameServiceIcon = null;
		[SerializeField] public Sprite _gameCenterIcon = null;
		
		[SerializeField] public TopButton _globalTop;
		[SerializeField] public TopButton _regionalTop;

		[SerializeField] private TopDialogTournament _tournament;
		
		[SerializeField] private GameObject _inviteFriendsBlock;

		[SerializeField] private ClansRatingList _clansRatingBlock;

		[SerializeField] private GameObject _timer;
		[SerializeField] private Text _timerText;
		
		private SocialPlatform _curPlatform;
		
		/// <summary>
		/// Current top scope: true for regional, false for global, null while another tab is
		/// active. The top-loaded callbacks read it to drop results for a scope that is no longer
		/// shown.
		/// </summary>
		bool? _regionalTopSelected;

		#region Lifetime
		
		/// <summary>
		/// The dialog is created and initialized only inside the CheckTournamentEnd callback, so it
		/// is never built before that check reports back.
		/// </summary>
		public static void Show(DataCenter dataCenter, GuiManager guiManager)
		{
			dataCenter.Tournament.CheckTournamentEnd(
				() =>
				{
					guiManager.Show<TopDialog>(DisplayMode.PUSH_BACK, true).Init();
				});
		}
		
		/// <summary>
		/// Nothing happens while a tutorial is active. A tournament that has not started opens the
		/// dialog at once. Otherwise the end check runs first, and the dialog opens only if the
		/// state is then Ended, so in-progress or min-level states open nothing.
		/// </summary>
		public static void TryShowTournamentDialogAtStart(DataCenter dataCenter, GuiManager guiManager)
		{
			if (dataCenter.Tutorial != null && dataCenter.Tutorial.IsTutorActive)
			{
				return;
			}
			
			if (dataCenter.Tournament.State == TournamentModel.TournamentState.NotStarted)
			{
				guiManager.Show<TopDialog>(DisplayMode.PUSH_BACK, true).Init();
			}
			else
			{
				dataCenter.Tournament.CheckTournamentEnd(() =>
				{
					if (dataCenter.Tournament.State == TournamentModel.TournamentState.Ended)
					{
						guiManager.Show<TopDialog>(DisplayMode.PUSH_BACK, true).Init();
					}
				});
			}
		}

		public static void ShowClansTop(GuiManager guiManager)
		{
			guiManager.Show<TopDialog>(DisplayMode.PUSH_BACK, true).Init(_clansTopIndex);
		}
		
		/// <summary>
		/// Relies on _dataCenter, _logic, _guiManager and _playerInfoManager from the base
		/// controller, so it must run after Show&lt;TopDialog&gt;. The tournament's timer text
		/// callback writes straight into _timerText. The tab is selected last, so tab handlers see
		/// the platform and social buttons already set up.
		/// </summary>
		void Init(int tabToShow = 0)
		{                                           
			_tournament.Init(_dataCenter, _logic, _guiManager, _playerInfoManager, (text) => _timerText.text = text);
			
			_curPlatform = SocialManager.CurSocialPlatform();
			
			// Any platform other than GoogleServices gets the Game Center icon.
			var sprite = (_curPlatform == SocialPlatform.GoogleServices) ? _gameServiceIcon : _gameCenterIcon;
			_socialButtonSmall.image.sprite = sprite;

			_facebookButtonMain.InitInvite(_logic, new Social.SocialButtonClickHandlers.FacebookInviteHandler(_logic, _guiManager));

            SocialManager.Instance.LoggedIn += OnLoginStateChanged;
            SocialManager.Instance.LoggedOut += OnLoginStateChanged;

			_playerInfoManager.FriendsLoaded += OnFriendsLoaded;
			
			string region = _logic.Data.self.player.region;
			// A region code of ZZ is shown as N/A in the regional button label.
			if (region == "ZZ")
				region = "N/A";
			_regionalTop.SetText(Elravan.Locale.Locale.TryGet("top_regional_button", region));
			
			InitSocialButtons();

			_tabsManager.Init(tabToShow);
		}

		/// <summary>
		/// Removing a delegate that was never added does nothing, so the top-loaded removals are
		/// harmless when a list was never requested or was already delivered.
		/// </summary>
		public override void Dispose()
		{
			base.Dispose();
			
			_clansRatingBlock.Dispose();
			_ratingBlock.Dispose();
			_facebookButtonMain.Dispose();

			_tournament.Dispose();
			
			SocialManager.Instance.LoggedIn -= OnLoginStateChanged;
            SocialManager.Instance.LoggedOut -= OnLoginStateChanged;

			_playerInfoManager.FriendsLoaded -= OnFriendsLoaded;
			_playerInfoManager.GlobalTopLoaded -= OnGlobalTopLoaded;
			_playerInfoManager.RegionalTopLoaded -= OnRegionalTopLoaded;
		}

		#endregion

		#region Buttons

		public void OnHelpButton()
		{
			Debug.Log("Help!");
		}
		
		/// <summary>
		/// Before Facebook login this button starts the login; once logged in, the same button
		/// invites friends.
		/// </summary>
		public void OnFacebookButton()
		{
			if (!SocialManager.Instance.IsLoggedIn(SocialPlatform.Facebook))
			{
				ConnectSocialPlatform(SocialPlatform.Facebook);
			}
			else
			{
				SocialManager.Instance.InviteFriends(SocialPlatform.Facebook);
			}
		}

		public void OnSocialButton()
		{
			var simpleLoginHandler = new Social.SocialButtonClickHandlers.SimpleLoginHandler(_guiManager, _curPlatform);

			simpleLoginHandler.Handle();
		}

		public void OnFacebookSmallButton()
		{
			var simpleLoginHandler = new Social.SocialButtonClickHandlers.SimpleLoginHandler(_guiManager, SocialPlatform.Facebook);

			simpleLoginHandler.Handle();
		}

		public void OnSocialSmallButton()
		{
			var simpleLoginHandler = new Social.SocialButtonClickHandlers.SimpleLoginHandler(_guiManager, _curPlatform);

			simpleLoginHandler.Handle();
		}

		/// <summary>
		/// The argument names the scope being selected, so the button for the other scope is
		/// deselected. Each handler is removed before it is added, so repeated switches never stack
		/// duplicate subscriptions. The handler also removes itself when the list arrives.
		/// </summary>
		public void OnTopSwitch(bool regional)
		{
			TopButton btn = regional ? _globalTop : _regionalTop;
			btn.Selected = false;
			_regionalTopSelected = regional;
			// Connected mode with the global/regional buttons shown and the Facebook invite
			// elements hidden.
			SetupView (true, true);
			if (regional) {
                _playerInfoManager.RegionalTopLoaded -= OnRegionalTopLoaded;
                _playerInfoManager.RegionalTopLoaded += OnRegionalTopLoaded;
				_playerInfoManager.GetRegionalTop ();
			} else {
                _playerInfoManager.GlobalTopLoaded -= OnGlobalTopLoaded;
                _playerInfoManager.GlobalTopLoaded += OnGlobalTopLoaded;
				_playerInfoManager.GetGlobalTop ();
			}
		}

		#endregion

		#region Private methods

		void ConnectSocialPlatform(SocialPlatform platform)
		{
			if (!SocialManager.Instance.IsLoggedIn(platform))
			{
				SocialManager.Instance.Login(platform, true);
			}
		}
		
		/// <summary>
		/// Grays out each small login button whose platform is not logged in and restores it
		/// otherwise. It runs again on every login or logout.
		/// </summary>
		void InitSocialButtons()
		{
			if (!SocialManager.Instance.IsLoggedIn(SocialPlatform.Facebook))
			{
				GuiEffect.GrayEffect(_facebookButtonSmall.gameObject);
			}
			else
			{
				GuiEffect.Reset(_facebookButtonSmall.gameObject);
			}
			if (!SocialManager.Instance.IsLoggedIn(_curPlatform))
			{
				GuiEffect.GrayEffect(_socialButtonSmall.gameObject);
			}
			else
			{
				GuiEffect.Reset(_socialButtonSmall.gameObject);
			}
		}

		void OnFriendsLoaded()
		{
			if(_tabsManager.SelectedTab != _friendsTabIndex)
				return;

			InitFriendsTab();
		}

		/// <summary>
		/// Calls _tabsManager.Init with the tab that is already selected, so the current tab is set
		/// up again for the new login state.
		/// </summary>
		void OnLoginStateChanged(SocialPlatform platform)
		{
			InitSocialButtons();
			_tabsManager.Init (_tabsManager.SelectedTab);
		}

		public void OnTournamentClicked()
		{
			_regionalTopSelected = null;
			SetupView(false, false);

			_ratingBlock.gameObject.SetActive(false);
			_tournament.gameObject.SetActive(true);
			_tournament.Show();

			_clansRatingBlock.gameObject.SetActive(false);

			_timer.SetActive(_dataCenter.Tournament.State == TournamentModel.TournamentState.InProgress);

			_label.text = Elravan.Locale.Locale.TryGet("top_tournament_label");
		}
		
		/// <summary>
		/// Opening the top tab always starts on the global list.
		/// </summary>
		public void OnTopClicked()
		{
			bool selected = true;
			_globalTop.Selected = true;
			OnTopSwitch(false);

			_ratingBlock.gameObject.SetActive(true);
			_tournament.gameObject.SetActive(false);
			_clansRatingBlock.gameObject.SetActive(false);
			_timer.SetActive(false);

			// OnTopSwitch(false) has just set _regionalTopSelected to false, so this comparison
			// with the nullable field picks the world label.
			_label.text = Elravan.Locale.Locale.TryGet(_regionalTopSelected == selected ? "top_region_label" : "top_world_label");
		}
		
		public void OnFriendsClicked()
		{
			_regionalTopSelected = null;
			
			_ratingBlock.gameObject.SetActive(true);
			_tournament.gameObject.SetActive(false);
			_clansRatingBlock.gameObject.SetActive(false);
			
			InitFriendsTab();

			_timer.SetActive(false);

			_label.text = Elravan.Locale.Locale.TryGet("top_friends_label");
		}

		public void OnClansClicked()
		{
			_regionalTopSelected = null;
			
			SetupView(false, false);

			_clansRatingBlock.gameObject.SetActive(true);
			_clansRatingBlock.Init(_logic.Data.self.clanId, _logic.Data.self.player.region, _logic.Defs.clan, null, true, _dataCenter, _guiManager);
			
			_ratingBlock.gameObject.SetActive(false);
			_tournament.gameObject.SetActive(false);
			
			_timer.SetActive(false);

			_label.text = Elravan.Locale.Locale.TryGet("top_clans_label");
		}

		/// <summary>
		/// A login to Facebook, Game Center or Google services counts as connected. When connected
		/// but the friends list is not available yet, the invite block replaces the rating list;
		/// OnFriendsLoaded reruns this method once the list arrives, if the friends tab is still
		/// selected. Otherwise the list, which may be null when disconnected, goes to
		/// InitRatingList.
		/// </summary>
		void InitFriendsTab()
		{
			bool connected = SocialManager.Instance.IsLoggedIn(SocialPlatform.Facebook)
			             || SocialManager.Instance.IsLoggedIn(SocialPlatform.GameCenter)
			             || SocialManager.Instance.IsLoggedIn(SocialPlatform.GoogleServices);
			SetupView(connected);

			List<PlayerGameData> friendsTop = _playerInfoManager.GetFriendsTop();
			if (connected && friendsTop == null)
			{
				_ratingBlock.gameObject.SetActive(false);
				_inviteFriendsBlock.SetActive(true);

				_facebookButtonMain.gameObject.SetActive(false);
				_facebookText.gameObject.SetActive(false);
			}
			else
			{
				_ratingBlock.InitRatingList(friendsTop, false);
			}
		}

		/// <summary>
		/// Closes this dialog before opening the invite rewards dialog. Going back from it shows
		/// and initializes a TopDialog on the friends tab instead of restoring this one.
		/// </summary>
		public void GoToInvites()
		{
			Close();
			InviteRewardsDialog dialog = _guiManager.Show<InviteRewardsDialog>(DisplayMode.Modal, true);
			dialog.Init();
			dialog.OnBack += () =>
			{
				_guiManager.Show<TopDialog>(DisplayMode.PUSH_BACK, true).Init(_friendsTabIndex);
			};
		}

		/// <summary>
		/// Resets the shared rating area: the rating block is shown and reinitialized, the invite
		/// block is hidden, and the connected flag is applied. Facebook invite elements appear only
		/// when connected and not on the top tab. The global/regional buttons appear only on the
		/// top tab.
		/// </summary>
		void SetupView(bool connected, bool topTab = false)
		{
			_ratingBlock.gameObject.SetActive(true);
			_inviteFriendsBlock.SetActive(false);
			
			_ratingBlock.Init(_logic, _guiManager, _dataCenter, _curPlatform);
			_ratingBlock.SetConnected(connected);
			
			_facebookButtonMain.gameObject.SetActive(connected && !topTab);
			_facebookText.gameObject.SetActive(connected && !topTab);
			
			_globalTop.gameObject.SetActive(topTab);
			_regionalTop.gameObject.SetActive(topTab);
			
			InitFacebookStatus();
		}

		void OnGlobalTopLoaded(List<PlayerGameData> globalTop)
		{

		    // One-shot handler: it unsubscribes first, then discards the list if the top tab is no
		    // longer selected or regional scope is chosen.
		    _playerInfoManager.GlobalTopLoaded -= OnGlobalTopLoaded;

            if (_tabsManager.SelectedTab != _topTabIndex || _regionalTopSelected == true || _ratingBlock == null)
            {
                return;
            }

            _ratingBlock.InitRatingList(globalTop, true);
		}

		void OnRegionalTopLoaded(List<PlayerGameData> regionalTop)
		{
            // Mirror of OnGlobalTopLoaded that rejects the list when global scope is chosen; a
            // null scope passes, but the tab check still applies.
            _playerInfoManager.RegionalTopLoaded -= OnRegionalTopLoaded;

            if (_tabsManager.SelectedTab != _topTabIndex || _regionalTopSelected == false || _ratingBlock == null)
            {
                return;
            }

            _ratingBlock.InitRatingList(regionalTop, true);
		}

		/// <summary>
		/// The text asks the player to connect when not logged into Facebook and to invite once
		/// logged in.
		/// </summary>
		void InitFacebookStatus()
		{
			_facebookText.text = Elravan.Locale.Locale.TryGet(!SocialManager.Instance.IsLoggedIn(SocialPlatform.Facebook) ?
				"connect_facebook_reason" : "invite_facebook_reason");
		}
		#endregion
	}
}
