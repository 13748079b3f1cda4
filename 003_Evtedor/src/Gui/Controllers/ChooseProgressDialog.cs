/*
 * Shows one of two conflicting player progress records at a time and lets the user view either one
 * and pick it. Init sorts the two records into a recommended one and an alternative, then fills
 * the widgets from the recommended record. Switch refills the widgets from the other record, and
 * Select raises Selected with the user id of the record on screen. The platform name, button
 * caption and label colour come from a per-platform table, looked up by the shown record's
 * Platform.
 */
using Elravan;
using Elravan.Auth;
using Elravan.Gui;
using Elravan.Locale;
using Elravan.Social;
using UnityEngine;
using UnityEngine.UI;
using ConflictResolverPlayerData = Evtedor.Auth.ConflictResolverPlayerData;

namespace Evtedor.Gui.Controllers
{
	public class ChooseProgressDialog : GuiController
	{
		[SerializeField] private Text _levelValueText;
		[SerializeField] private Text _ratingText;
		[SerializeField] private Text _realText;
		[SerializeField] private Text _notRecommendedText;
		[SerializeField] private Image _selectButtonImage;
		[SerializeField] private Text _selectButtonText;
		[SerializeField] private Image _socialIcon;
		[SerializeField] private Text _socialText;
		[SerializeField] private GameObject _ratingObject;
		[SerializeField] private GameObject _realObject;
		[SerializeField] private Text _newProgressText;
		[SerializeField] private SpritesMap _spriteMap;

		/// <summary>
		/// Set by InitWithPlayerInfo. Select and Switch read it to find which record is on screen.
		/// </summary>
		private ConflictResolverPlayerData _current;
		private ConflictResolverPlayerData _recommended;
		private ConflictResolverPlayerData _other;

		/// <summary>
		/// Receives the shown record's AuthData.UserId, or null when the shown record has no
		/// AuthData.
		/// </summary>
		public event System.Action<string> Selected;

		private class SocialPlatformLabelData
		{
			public string TextId { get; set; }
			public string ButtonTextId { get; set; }
			public Color Color { get; set; }
		}

		/// <summary>
		/// Only these four platforms have entries. A record with any other Platform makes the
		/// indexer in InitWithPlayerInfo throw KeyNotFoundException.
		/// </summary>
		private readonly System.Collections.Generic.Dictionary<SocialPlatform, SocialPlatformLabelData> _platformData = new System.Collections.Generic.Dictionary<SocialPlatform, SocialPlatformLabelData>
		{
			{
				SocialPlatform.Device,
				new SocialPlatformLabelData
				{
					TextId = "social_device",
					ButtonTextId = "choose_progress_continue_with_device",
					Color = new Color(0.294f, 0.443f, 0.192f),
				}
			},
			{
				SocialPlatform.Facebook,
				new SocialPlatformLabelData
				{
					TextId = "social_facebook",
					ButtonTextId = "choose_progress_continue_with_facebook",
					Color = new Color(0.192f, 0.223f, 0.443f),
				}
			},
			{
				SocialPlatform.GameCenter,
				new SocialPlatformLabelData
				{
					TextId = "social_game_center",
					ButtonTextId = "choose_progress_continue_with_game_center",
					Color = new Color(0.729f, 0.074f, 0.074f),
				}
			},
			{
				SocialPlatform.Google,
				new SocialPlatformLabelData
				{
					TextId = "social_google",
					ButtonTextId = "choose_progress_continue_with_google",
					Color = new Color(0.729f, 0.074f, 0.074f),
				}
			},
		};

		private void Awake()
		{
			IsModal = true;
		}

		public void Init(ConflictResolverPlayerData first, ConflictResolverPlayerData second)
		{
			// Here a record with AuthData always wins. If both records lack AuthData, second is
			// recommended and first becomes the alternative.
			if (first.AuthData == null || second.AuthData == null)
			{
				_recommended = first.AuthData != null ? first : second;
				_other = first.AuthData != null ? second : first;
			}
			else
			{
				_recommended = ChooseRecommended(first, second);
				// The alternative is whichever argument ChooseRecommended did not return.
				_other = first != _recommended ? first : second;
			}
			InitCommon();
			InitWithPlayerInfo(_recommended);
		}

		private ConflictResolverPlayerData ChooseRecommended(ConflictResolverPlayerData first, ConflictResolverPlayerData second)
		{
			// Ties go to the second record, since only strictly more experience picks the first.
			// A record without InfoData is recommended only when the other also lacks it.
			if (first.InfoData == null || second.InfoData == null)
				return first.InfoData != null ? first : second;
			return first.InfoData.Experience > second.InfoData.Experience ? first : second;
		}

		private void InitCommon()
		{
			var levelsExp = new System.Collections.Generic.List<int>() { 0 };
			foreach (var levelDef in _logic.Defs.playerLevelsTable) {
				levelsExp.Add(levelDef.exp);
			}
		}

		/// <summary>
		/// Refills every widget from data, so calling it again with the other record fully replaces
		/// what is shown.
		/// </summary>
		private void InitWithPlayerInfo(ConflictResolverPlayerData data)
		{
			_current = data;
			// A record without InfoData is shown as fresh progress. Rating and real are hidden, a
			// new-progress label appears, and the level reads 1.
			if (_current.InfoData == null)
			{
				_ratingObject.SetActive(false);
				_realObject.SetActive(false);
				_newProgressText.gameObject.SetActive(true);
				_levelValueText.text = "1";
			}
			else
			{
				_ratingObject.SetActive(true);
				_realObject.SetActive(true);
				_newProgressText.gameObject.SetActive(false);
				// Shown as one more than GetLevel returns, so a result of 0 displays as 1, the
				// same as the fresh-progress case.
				_levelValueText.text = (_logic.Queries.GetLevel(_current.InfoData.Experience) + 1).ToString();
				_ratingText.text = data.InfoData.Rating.ToString();
				_realText.text = data.InfoData.Real.ToString();
			}
			// The not-recommended label and the white button appear only while the alternative is
			// shown. The recommended record gets the tinted button colour.
			_notRecommendedText.gameObject.SetActive(_current != _recommended);
			_selectButtonImage.color = _current != _recommended ? Color.white : new Color(0.843f, 1.0f, 0.0f);
			_selectButtonText.text = Locale.TryGet(_platformData[data.Platform].ButtonTextId);
			_socialText.text = Locale.TryGet(_platformData[data.Platform].TextId);
			_socialText.color = _platformData[data.Platform].Color;
			// The sprite is looked up by the enum member's name, e.g. "Facebook".
			_socialIcon.sprite = _spriteMap.GetSprite(data.Platform.ToString());
			_socialIcon.SetNativeSize();
		}

		public void Select()
		{
			// With no subscribers the call does nothing at all.
			if (Selected == null) return;
			string userID = null;
			if (_current != null && _current.AuthData != null)
			{
				userID = _current.AuthData.UserId;
			}
			Selected(userID);
		}

		public void Switch()
		{
			// Moves from the recommended record to the alternative, and from anything else back to
			// the recommended one. Repeated calls therefore flip between the two.
			InitWithPlayerInfo(_current != _recommended ? _recommended : _other);
		}

		public override bool OnAndroidBackButton()
		{
			// Returns true and takes no other action, so the back button neither selects a record
			// nor switches.
			return true;
		}
	}
}
