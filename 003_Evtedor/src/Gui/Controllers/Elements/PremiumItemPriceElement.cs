/*
 * A price or timer label that switches its look between presets chosen by id. It shows fixed text,
 * a sale price with the previous price, or a countdown that FixedUpdate redraws from the time
 * since it started.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using Evtedor.Utils;

namespace Evtedor.Gui.Controllers.Elements
{
	public class PremiumItemPriceElement : MonoBehaviour
	{
		/// <summary>
		/// One visual preset: slot sprite, slot and text left offsets, and an optional icon shown
		/// only while this preset is active.
		/// </summary>
		[Serializable]
		private class Settings
		{
			public string id = string.Empty;
			public float slotOffset;
			public float textOffset;
			public Sprite slotSprite;
			public Image icon;
		}

		[SerializeField]
		private RectTransform _textOffsetObj;
		[SerializeField]
		private Image _slot;
		[SerializeField]
		private Text _oldText;
		[SerializeField]
		private Text _text;
		[SerializeField]
		private Text _bottomText;
		[SerializeField]
		private Settings[] _settings;

		private float _duration;
		/// <summary>
		/// Holds Time.time when a countdown starts. Null means the label shows static text.
		/// </summary>
		private float? _syncTime;

		private void FixedUpdate()
		{
			if (_syncTime == null)
				return;

			// Remaining time is duration minus elapsed time. Example: a 90 s timer started at 10 s
			// shows 60000 ms at 40 s.
			_text.text = Converter.MsToFormatedString((long) ((_duration - (Time.time - _syncTime)) * 1000));
		}

		public void InitSale(string settingId, string text, string oldText, string bottomText = null)
		{
			InitCommon(settingId, text, bottomText);
			_oldText.gameObject.SetActive(true);
			_oldText.text = oldText;
		}

		public void InitCommon(string settingId, string text, string bottomText = null)
		{
			ApplySettings(settingId);
			_syncTime = null;
			_text.text = text;
			SetBottomText(bottomText);
		}

		public void InitTime(string settingId, long durationMs, string bottomText = null)
		{
			ApplySettings(settingId);
			_duration = durationMs / 1000f;
			_syncTime = Time.time;
			_text.text = Converter.MsToFormatedString(durationMs);
			SetBottomText(bottomText);
		}

		private void SetBottomText(string bottomText)
		{
			if (_bottomText == null)
				return;
			_bottomText.gameObject.SetActive(!string.IsNullOrEmpty(bottomText));
			_bottomText.text = bottomText;
		}

		/// <summary>
		/// Every preset's icon is hidden except the matching one. An unknown id hides all icons and
		/// leaves the slot and text offsets as they were.
		/// </summary>
		private void ApplySettings(string settingId)
		{
			foreach (var setting in _settings)
			{
				if (setting.id == settingId)
				{
					var rt = (RectTransform)_slot.transform;
					rt.offsetMin = new Vector2(setting.slotOffset, rt.offsetMin.y);
					_slot.sprite = setting.slotSprite;

					// Falls back to the text's own transform when no separate offset object is
					// set.
					var textRT = _textOffsetObj != null ? _textOffsetObj : ((RectTransform)_text.transform);
					textRT.offsetMin = new Vector2(setting.textOffset, textRT.offsetMin.y);

					if (setting.icon != null)
						setting.icon.gameObject.SetActive(true);
				}
				else
				{
					if (setting.icon != null)
						setting.icon.gameObject.SetActive(false);
				}
			}
		}
	}
}
