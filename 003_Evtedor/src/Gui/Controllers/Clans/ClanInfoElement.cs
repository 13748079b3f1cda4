/*
 * Fills one clan summary card with localized captions and values computed from the clan data and
 * its ClanDef, and draws the clan logo. SetButtonCallback shows either a go-to button or a
 * substitute label, depending on whether a callback is given. Awake reverses each caption/value
 * pair for right-to-left locales before any data is shown.
 */
using System;
using System.Collections.Generic;
using Elravan.Locale;
using Evtedor.Clans;
using Evtedor.Utils;
using lanvetor.evtedor.clanData;
using lanvetor.evtedor.defData;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Clans
{
	public class ClanInfoElement : MonoBehaviour
	{
		public void Init(ClanDataBase clan, ClanDef def, Func<int, int> getLevelCallback)
		{
			_levelLabel.text = Locale.TryGet("clan_level");
			_membersLabel.text = Locale.TryGet("clan_members");
			_ratingLabel.text = Locale.TryGet("clan_rating");
			_warsLabel.text = Locale.TryGet("clan_wars");
			_typeLabel.text = Locale.TryGet("clan_type");
			_levelRestrictionLabel.text = Locale.TryGet("clan_level_restriction");
			_ratingRestrictionLabel.text = Locale.TryGet("clan_rating_restriction");

			// getLevelCallback turns clan experience into a zero-based level, which is shown plus
			// one. For example, a callback result of 2 is shown as "3".
			_levelValue.text = (getLevelCallback(clan.exp) + 1).ToString();
			_ratingValue.text = Formatter.SplitNumber((long)clan.rating);
			// Shown as current count over the def's cap, e.g. 12 members with maxMembers 30 gives
			// "12/30".
			_membersValue.text = clan.members.Count + "/" + def.maxMembers;
			_warsValue.text = clan.warsWon + "/" + clan.warsTotal;
			_typeValue.text = _clanTypes[(clan.open ? ClanType.Opened : ClanType.Closed)];
			// Zero or negative means no restriction, and the "undefined" text is shown. Otherwise
			// the stored level is zero-based, so minLevel 4 is shown as "5". The rating
			// restriction below is shown without any offset.
			_levelRestrictionValue.text = clan.minLevel <= 0 ? Locale.TryGet("clan_restriction_undefined") : (clan.minLevel + 1).ToString();
			_ratingRestrictionValue.text = clan.minRating <= 0 ? Locale.TryGet("clan_restriction_undefined") : clan.minRating.ToString();

			_descriptionValue.text = clan.description;

			_logoRenderer.Init(new ClanLogo(clan.logo), def);
		}

		public void SetButtonCallback(Action callback)
		{
			// A null callback hides the button and shows the label instead; a non-null callback
			// does the opposite.
			_noCarrierLabel.gameObject.SetActive(callback == null);
			_gotoButton.gameObject.SetActive(callback != null);
			_buttonCallback = callback;
		}

		private void Awake()
		{
			// Only right-to-left locales need the reversed layout. Awake runs once per instance,
			// so the locale is checked when the object is created.
			if (!Elravan.Locale.Locale.Current.RTL)
			{
				return;
			}

			RtlRevert(_levelLabel, _levelValue);
			RtlRevert(_membersLabel, _membersValue);
			RtlRevert(_ratingLabel, _ratingValue);
			RtlRevert(_warsLabel, _warsValue);
			RtlRevert(_typeLabel, _typeValue);
			RtlRevert(_levelRestrictionLabel, _levelRestrictionValue);
			RtlRevert(_ratingRestrictionLabel, _ratingRestrictionValue);
		}

		void RtlRevert(Text label, Text value)
		{
			// Making the value the first sibling places it ahead of its caption in the layout
			// order. The two alignments are then swapped so each text hugs the other side.
			value.transform.SetAsFirstSibling();
			value.alignment = TextAnchor.MiddleLeft;
			label.alignment = TextAnchor.MiddleRight;
		}

		public void OnGotoClicked()
		{
			if (_buttonCallback != null)
			{
				_buttonCallback();
			}
		}

		void OnDestroy()
		{
			_buttonCallback = null;
		}

		/// <summary>
		/// A field initializer runs when the component is constructed, so these two strings are
		/// looked up once then and do not follow later locale changes.
		/// </summary>
		private readonly Dictionary<ClanType, string> _clanTypes = new Dictionary<ClanType, string>
		{
			{ClanType.Opened, Locale.TryGet("clan_type_opened")},
			{ClanType.Closed, Locale.TryGet("clan_type_closed")}
		};

		/// <summary>
		/// Invoked only through OnGotoClicked; OnDestroy clears it.
		/// </summary>
		private event Action _buttonCallback;

		[UnityEngine.SerializeField]
		private Text _levelLabel;
		[UnityEngine.SerializeField]
		private Text _membersLabel;
		[UnityEngine.SerializeField]
		private Text _ratingLabel;
		[UnityEngine.SerializeField]
		private Text _warsLabel;
		[UnityEngine.SerializeField]
		private Text _typeLabel;
		[UnityEngine.SerializeField]
		private Text _levelRestrictionLabel;
		[UnityEngine.SerializeField]
		private Text _ratingRestrictionLabel;
		[UnityEngine.SerializeField]
		private Text _levelValue;
		[UnityEngine.SerializeField]
		private Text _membersValue;
		[UnityEngine.SerializeField]
		private Text _ratingValue;
		[UnityEngine.SerializeField]
		private Text _warsValue;
		[UnityEngine.SerializeField]
		private Text _typeValue;
		[UnityEngine.SerializeField]
		private Text _levelRestrictionValue;
		[UnityEngine.SerializeField]
		private Text _ratingRestrictionValue;
		[UnityEngine.SerializeField]
		private Text _descriptionValue;
		[UnityEngine.SerializeField]
		private ClanLogoRenderer _logoRenderer;
		[UnityEngine.SerializeField]
		private Text _noCarrierLabel;
		[UnityEngine.SerializeField]
		private Button _gotoButton;   
	}
}
