/*
 * Displays one clan member as a carousel row: name, league icon, level, rating, role and place,
 * plus an optional action button. The Set* methods store the viewer context and callbacks, and
 * Init reads them. SetEnvironment must come before SetCanChangeRoles, which reads _userRole, and
 * both must come before Init. When the viewer may change this member's role, a dropdown lists only
 * the roles that pass the viewer's IsUpwards check, and a choice reports the member id and role.
 * Rows for other members get a tooltip with visit and remove buttons when those callbacks are set.
 * The viewer's own row is highlighted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using Elravan.Locale;
using Evtedor.Clan;
using Evtedor.Clans.Data;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Gui.Data;
using Evtedor.SharedLogic;
using lanvetor.evtedor.gameData;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Clans
{
	public class ClanMemberElement : MonoBehaviour, ICarouselItem<ClanMemberData>
	{
		public RectTransform Rect { get { return this.transform as RectTransform; } }

		public void Init(ClanMemberData data, bool invertDropdown)
		{
			Data = data;

			_name.text = data.PlayerData.Name;
			// The league value indexes the serialized icon array. Out of range, an error is
			// logged, the previous sprite stays, and SetNativeSize still runs.
			if (data.PlayerData.League < _leagueIcons.Length)
			{
				_league.sprite = _leagueIcons[data.PlayerData.League];
			}
			else
			{
				Debug.LogError("image not found for league: " + data.PlayerData.League);
			}
			_league.SetNativeSize();

			// Level is zero-based, so a stored 0 is shown as "1". Place below works the same way.
			_level.text = (data.PlayerData.Level + 1).ToString();
			_rating.text = data.PlayerData.Rating.ToString();

			// Exactly one of the static role label and the role dropdown is visible.
			_role.gameObject.SetActive(!_canChangeRoles);
			_roleDropdownContainer.SetActive(_canChangeRoles);
			if (_canChangeRoles)
			{
				// Remove-then-add keeps a single handler when the row is re-initialised with new
				// data.
				_roleDropdown.Select -= OnRoleChanged;
				_roleDropdown.Select += OnRoleChanged;

				// _clanRoles is rebuilt in the same order as the dropdown entries, so a dropdown
				// index maps directly to a role in OnRoleChanged.
				_clanRoles.Clear();
				ClanMemberRole[] allRoles = ClanMemberRole.GetValues();
				// Stays -1 if the member's current role is not among the allowed ones. For
				// example, if only the 2nd and 3rd roles pass and the member holds the 3rd, it
				// becomes 1.
				int selectedIndex = -1;
				foreach (ClanMemberRole r in allRoles)
				{
					if (_userRole.IsUpwards(r))
					{
						_clanRoles.Add(r);
						if (r == data.Role)
						{
							selectedIndex = _clanRoles.Count - 1;
						}
					}
				}
				_roleDropdown.Init(_clanRoles.Select(r => r.Localize()).ToList(), selectedIndex, invertDropdown);
			}
			else
			{
				_role.text = data.Role.Localize();
				_role.color = data.Role.Color;
			}

			_place.text = (data.Place + 1).ToString();
			if (_showPlaceChanging)
			{
				_placeChange.gameObject.SetActive(true);
				_placeChange.Init(data.PlayerData.TopPlacementChange, false, data.PlayerData.NewInTop);
			}
			else
			{
				_placeChange.gameObject.SetActive(false);
			}

			CreateButtons();

			// Highlights the row whose user id matches the observer set in SetEnvironment.
			SetSelected(Data.PlayerData.UserId == _observerId);
		}

		public void Init(ClanMemberData data)
		{
			Init(data, false);
		}

		public void Clear() { }

		public void Destroy() { }

		public void SetEnvironment(string observerId, ClanMemberRole userRole)
		{
			_observerId = observerId;
			_userRole = userRole;
		}

		public void SetShowPlaceChanging(bool showPlaceChanging)
		{
			_showPlaceChanging = showPlaceChanging;
		}

		public void SetCanChangeRoles(ClanMemberRole memberRole, Action<string, ClanMemberRole> changeCallback)
		{
			_changeRoleCallback = changeCallback;
			// Uses the viewer role stored by SetEnvironment; the result only takes effect at the
			// next Init.
			_canChangeRoles = _userRole.CanChangeRoleTo(memberRole);
		}

		public void SetCanVisit(Action<string> visitCallback)
		{
			_visitCallback = visitCallback;
		}

		public void SetCanRemove(Action<string> removeCallback)
		{
			_removeCallback = removeCallback;
		}

		public void SetButtonActive(string text, Action buttonAction)
		{
			_buttonBlock.SetActive(true);
			// The text argument is a locale key, not display text.
			_textButton.text = Locale.TryGet(text);
			_buttonAction = buttonAction;
		}

		public void SetPlaceVisible(bool visible)
		{
			_placeBlock.SetActive(visible);
		}

		public void SetRatingVisible(bool visible)
		{
			_ratingBlock.SetActive(visible);
		}

		public void SetSelected(bool selected)
		{
			_back.sprite = selected ? _backSelected : _backNormal;
		}

		/// <summary>
		/// Set at the start of each Init; the role, tooltip and selection steps all read it.
		/// </summary>
		public ClanMemberData Data { get; private set; }

		private readonly List<ClanMemberRole> _clanRoles = new List<ClanMemberRole>();

		private void OnRoleChanged(int index)
		{
			if (_changeRoleCallback != null)
			{
				_changeRoleCallback(Data.PlayerData.UserId, _clanRoles[index]);
			}
		}

		private void CreateButtons()
		{
			// The viewer's own row never gets a tooltip.
			if (_observerId != Data.PlayerData.UserId)
			{
				var tooltipButtons = new List<ButtonCallbackEntry>();

				// Visit is offered only with a callback and a non-empty map id, which the callback
				// receives.
				if (_visitCallback != null && !string.IsNullOrEmpty(Data.PlayerData.MapId))
				{
					tooltipButtons.Add(new ButtonCallbackEntry(Locale.TryGet("chat_button_visit"), OnVisit));
				}

				if (_removeCallback != null)
				{
					tooltipButtons.Add(new ButtonCallbackEntry(Locale.TryGet("clan_button_remove_member"), OnRemove));
				}

				if (tooltipButtons.Count > 0)
				{
					_tooltip.enabled = true;
					// The tooltip content is built when the tooltip is created, using the button
					// list captured in this call.
					_tooltip.OnTooltipCreated += tooltip => tooltip.GetTooltipBehaviour<ClanMemberTooltip>().Init(Data.PlayerData.Name, null, tooltipButtons);
				}
				else
				{
					_tooltip.enabled = false;
				}
			}
			else
			{
				_tooltip.enabled = false;
			}
		}

		private void OnDestroy()
		{
			_changeRoleCallback = null;
			_visitCallback = null;
			_removeCallback = null;
		}

		private void OnVisit()
		{
			// The tooltip is closed before the callback runs. OnRemove does the same.
			_tooltip.Close();

			if (_visitCallback != null)
			{
				_visitCallback(Data.PlayerData.MapId);
			}
		}

		private void OnRemove()
		{
			_tooltip.Close();

			if (_removeCallback != null)
			{
				_removeCallback(Data.PlayerData.UserId);
			}
		}

		public void OnButton()
		{
			if (_buttonAction != null)
			{
				_buttonAction();
			}
		}

		[UnityEngine.SerializeField]
		private Text _name;
		[UnityEngine.SerializeField]
		private Text _role;
		[UnityEngine.SerializeField]
		private Text _level;
		[UnityEngine.SerializeField]
		private Text _rating;
		[UnityEngine.SerializeField]
		private Image _league;
		[UnityEngine.SerializeField]
		private Text _place;
		[UnityEngine.SerializeField]
		private GameObject _placeBlock;
		[UnityEngine.SerializeField]
		private Image _placeImage;
		[UnityEngine.SerializeField]
		private PlacementChangeItem _placeChange;
		[UnityEngine.SerializeField]
		private GameObject _roleDropdownContainer;
		[UnityEngine.SerializeField]
		private DropdownList _roleDropdown;
		[UnityEngine.SerializeField]
		private Sprite[] _leagueIcons;
		[UnityEngine.SerializeField]
		private ButtonHelpTooltip _tooltip;
		[UnityEngine.SerializeField]
		private GameObject _buttonBlock;
		[UnityEngine.SerializeField]
		private Button _button;
		[UnityEngine.SerializeField]
		private Text _textButton;
		[UnityEngine.SerializeField]
		private GameObject _ratingBlock;
		[UnityEngine.SerializeField]
		private Image _back;
		[UnityEngine.SerializeField]
		private Sprite _backNormal;
		[UnityEngine.SerializeField]
		private Sprite _backSelected;

		/// <summary>
		/// Set by SetButtonActive and invoked by OnButton; null means the button does nothing.
		/// </summary>
		private Action _buttonAction;

		[CanBeNull]
		private Action<string, ClanMemberRole> _changeRoleCallback;

		[CanBeNull]
		private Action<string> _visitCallback;

		[CanBeNull]
		private Action<string> _removeCallback;

		private ClanMemberRole _userRole;
		private ISharedLogic _logic;
		private GuiController _window;

		private bool _showPlaceChanging;
		private bool _canChangeRoles;

		private string _observerId;
	}
}
