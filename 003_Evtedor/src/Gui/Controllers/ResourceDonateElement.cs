/*
 * An input for donating one resource that keeps a slider, a text field and a number label in step.
 * SetLimits sets the upper bound, and SetValue clamps the value to it, writes it to the slider,
 * the field and the label, and raises OnValueChanged with the resource name. The change handlers
 * of the slider and the field both go through SetValue. SetEnabled hides the slider and the
 * numbers and shows the given text in red.
 */
using System;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers {
	public class ResourceDonateElement : MonoBehaviour {
		[SerializeField] private Image _image;
		[SerializeField] private Text _sliderValue;
		[SerializeField] private Text _sliderMaxValue;
		[SerializeField] private Text _delimiter;
		[SerializeField] private InputField _inputValue;
		[SerializeField] private DonateSlider _slider;

		private string _resource;
		private int _maxValue;

		/// <summary>
		/// Stays at -1 until SetValue is first called.
		/// </summary>
		private int	_value = -1;

		public event Action<string, int>	OnValueChanged;

		public void Init(string resource, Sprite icon) {
			_resource = resource;
			_image.sprite = icon;
		}

		public void	SetValue (int value) {
			// Only the upper bound is clamped. A typed -5 is stored as -5 and leaves the field
			// empty.
			if (value > _maxValue) {
				value = _maxValue;
			}
			this._value = value;
			_slider.value = _value;
			// A value of zero or below leaves the field empty and does not show "0".
			if (_value > 0) {
				_inputValue.text = _value.ToString ();
			} else {
				_inputValue.text = string.Empty;
			}
			_sliderValue.text = Formatter.SplitNumber(_value);
			if (OnValueChanged != null) {
				OnValueChanged (_resource, _value);
			}
		}

		/// <summary>
		/// Call this before SetValue, because while _maxValue is still 0 every positive value is
		/// clamped to 0.
		/// </summary>
		public void	SetLimits (int maxValue) {
			_maxValue = maxValue;
			_slider.maxValue = _maxValue;
			_sliderMaxValue.text = Formatter.SplitNumber(_maxValue);
		}

		public void	SetEnabled (bool enabled, string disableText) {
			_inputValue.interactable = enabled;
			_slider.interactable = enabled;
			if (enabled) {
				_slider.SetActive (true);
				_sliderValue.gameObject.SetActive (true);
				_sliderMaxValue.gameObject.SetActive (true);
				_delimiter.text = "/";
				_delimiter.color = Color.black;
			} else {
				_slider.SetActive (false);
				_sliderValue.gameObject.SetActive (false);
				_sliderMaxValue.gameObject.SetActive (false);
				_delimiter.text = disableText;
				_delimiter.color = Color.red;
				_inputValue.text = string.Empty;
			}
		}

		public bool IsEnabled {
			get {
				// The enabled state is read back from the slider's interactable flag, which
				// SetEnabled sets.
				return _slider.interactable;
			}
		}

		public int	GetValue () {
			return _value;
		}

		public void OnSliderValueChanged() {
			SetValue ((int)_slider.value);
		}

		public void OnInputValueChanged() {
			int value = 0;
			// When the text cannot be parsed, TryParse leaves 0, so clearing the field sets the
			// value to 0.
			int.TryParse (_inputValue.text, out value);
			SetValue (value);
		}
	}
}
