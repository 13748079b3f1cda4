/*
 * Edits a clan logo made of four parts: front sprite, front colour, back sprite and back colour.
 * Init fills one selector per part from the clan defs, preselects the logo's current indices and
 * subscribes to each selector. Each selection rebuilds the logo with only that part's index
 * replaced. Assigning Logo also redraws the preview. UpdateButton enables the update button only
 * while the edited logo differs from the one Init received. OnDoneClicked raises Done with the
 * edited logo, then closes the dialog.
 */
using System;
using System.Linq;
using Elravan.Locale;
using Elravan.SharedLogic;
using Evtedor.Clans;
using Evtedor.Gui.Data;
using Evtedor.SharedLogic;
using Evtedor.Utils.GuiEffect;
using lanvetor;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Clans
{
	public class ClanLogoDialog : Evtedor.Gui.GuiController
	{
		public event Action<ClanLogo> Done;

		public void Init(ClanLogo logo)
		{
			_title.SetText(Locale.TryGet("clans_logo_title"), true);
			_buttonLabel.text = Locale.TryGet("update_button");

			// The original is kept separately so UpdateButton can tell whether anything changed.
			_origLogo = logo;
			Logo = _origLogo;

			_frontSelector.Init(Locale.TryGet("clan_logo_front"), _logic.Defs.clan.fronts.ToList(), _logo.FrontIndex);
			_frontSelector.Select += OnFrontSelected;

			// Def colours are hex strings; the leading '#' is trimmed and the rest parsed as base
			// 16, so "#FF0000" becomes 16711680.
			_frontColorSelector.Init(Locale.TryGet("clan_logo_frontcolor"), _logic.Defs.clan.frontColors.Select(c => Convert.ToInt32(c.TrimStart('#'), 16)).ToList(), _logo.FrontColorIndex);
			_frontColorSelector.Select += OnFrontColorSelected;

			_backSelector.Init(Locale.TryGet("clan_logo_back"), _logic.Defs.clan.backs.ToList(), _logo.BackIndex);
			_backSelector.Select += OnBackSelected;

			_backColorSelector.Init(Locale.TryGet("clan_logo_backcolor"), _logic.Defs.clan.backColors.Select(c => Convert.ToInt32(c.TrimStart('#'), 16)).ToList(), _logo.BackColorIndex);
			_backColorSelector.Select += OnBackColorSelected;

			UpdateButton();
		}

		public void OnDoneClicked()
		{
			if (Done != null)
			{
				Done(_logo);
			}

			Close();
		}

		/// <summary>
		/// Write-only property: every assignment also redraws the preview from the clan defs.
		/// </summary>
		private ClanLogo Logo
		{
			set
			{
				_logo = value;
				_logoRenderer.Init(_logo, _logic.Defs.clan);
			}
		}

		private void OnFrontSelected(string sprite)
		{
			// The sprite's position in the fronts array is the index stored in the logo.
			byte index = (byte)Array.IndexOf(_logic.Defs.clan.fronts, sprite);
			Logo = new ClanLogo(index, _logo.FrontColorIndex, _logo.BackIndex, _logo.BackColorIndex);
			UpdateButton();
		}

		private void OnFrontColorSelected(int color)
		{
			byte index = (byte)Array.IndexOf(_logic.Defs.clan.frontColors, color);
			Logo = new ClanLogo(_logo.FrontIndex, index, _logo.BackIndex, _logo.BackColorIndex);
			UpdateButton();
		}

		private void OnBackSelected(string sprite)
		{
			byte index = (byte)Array.IndexOf(_logic.Defs.clan.backs, sprite);
			Logo = new ClanLogo(_logo.FrontIndex, _logo.FrontColorIndex, index, _logo.BackColorIndex);
			UpdateButton();
		}

		private void OnBackColorSelected(int color)
		{
			byte index = (byte)Array.IndexOf(_logic.Defs.clan.backColors, color);
			Logo = new ClanLogo(_logo.FrontIndex, _logo.FrontColorIndex, _logo.BackIndex, index);
			UpdateButton();
		}

		private void UpdateButton()
		{
			// When the edited logo matches the original, the button is made non-interactive and
			// desaturated. Otherwise the visual effect is reset.
			var isUnchnaged = _logo == _origLogo;
			_button.interactable = !isUnchnaged;

			if (isUnchnaged)
			{
				GuiEffect.Desaturate(_button.gameObject, false);
			}
			else
			{
				GuiEffect.Reset(_button.gameObject);
			}
		}

		private void OnDestroy()
		{
			// Drops the subscribers so the destroyed dialog no longer references them.
			Done = null;
		}

		[UnityEngine.SerializeField]
		private Elements.StretchedTitle _title;
		[UnityEngine.SerializeField]
		private Button _button;
		[UnityEngine.SerializeField]
		private Text _buttonLabel;
		[UnityEngine.SerializeField]
		private LogoPartSpriteSelector _frontSelector;
		[UnityEngine.SerializeField]
		private LogoPartColorSelector _frontColorSelector;
		[UnityEngine.SerializeField]
		private LogoPartSpriteSelector _backSelector;
		[UnityEngine.SerializeField]
		private LogoPartColorSelector _backColorSelector;
		[UnityEngine.SerializeField]
		private ClanLogoRenderer _logoRenderer;

		private ClanLogo _logo;
		private ClanLogo _origLogo;
	}
}
