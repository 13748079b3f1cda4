#region Using Directives

using System;
using Elravan.Locale;
using Elravan.Resources;
using Evtedor.Utils;
using UnityEngine;
using UnityEngine.UI;

#endregion

namespace Evtedor.Gui.Controllers
{
	/// <summary>
	/// A perk pack of the clan laboratory: its title and icon, the grades researched of all it
	/// has, and the time left while one of its grades is being researched.
	/// </summary>
	public class LaboratoryPerk : MonoBehaviour
	{
		#region Attributes

		[SerializeField]
		private Text _title;

		[SerializeField]
		private Image _icon;

		[SerializeField]
		private Text _count;

		[SerializeField]
		private Text _timer;

		[SerializeField]
		private Button _button;

		private int _gradesCount;
		private Action _onTap;
		private Func<long> _timeLeft;

		#endregion

		#region Public Methods

		public void Init(string title, string icon, int gradesCount, Action onTap)
		{
			_title.text = title != null ? Locale.TryGet(title) : string.Empty;
			if (icon != null)
			{
				_icon.sprite = ResourceStorage.Instance.Get<Sprite>(icon).Asset;
			}
			_gradesCount = gradesCount;
			_onTap = onTap;
			_button.onClick.AddListener(OnTap);
			SetCount(0);
			StopTimer();
		}

		/// <summary>Shows how many of the pack's grades are researched.</summary>
		public void SetCount(int count)
		{
			_count.text = count + "/" + _gradesCount;
		}

		public void SetEnabled(bool enabled)
		{
			_button.interactable = enabled;
		}

		/// <summary>Shows the time timeLeft gives, each frame, until StopTimer.</summary>
		public void SetTimer(Func<long> timeLeft)
		{
			_timeLeft = timeLeft;
			_timer.gameObject.SetActive(true);
		}

		public void StopTimer()
		{
			_timeLeft = null;
			_timer.gameObject.SetActive(false);
		}

		public RectTransform RectTransform()
		{
			return (RectTransform)transform;
		}

		#endregion

		#region Private Methods

		private void Update()
		{
			if (_timeLeft != null)
			{
				_timer.text = Converter.MsToFormatedString(_timeLeft(), false, false);
			}
		}

		private void OnTap()
		{
			if (_onTap != null)
			{
				_onTap();
			}
		}

		#endregion
	}
}
