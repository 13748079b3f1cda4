/*
 * Text-only progress display that rewrites _valueText from the format string on every value or
 * capacity change. It also exposes the position and size of an optional RectTransform and the icon
 * of the optional image.
 */
using Evtedor.Utils;
using UnityEngine;

namespace Evtedor.Gui.Controllers.Elements
{
    public class ProgressValue : ProgresBase
    {
		[SerializeField]
		RectTransform _rectTransform;

		public override void SetValue(long value, bool immediate = false)
        {
            base.SetValue(value, immediate);
            // {0} gets the value passed through Formatter.SplitNumber and {1} gets the raw
            // capacity. With the default "{0}" format the capacity is not shown.
            _valueText.text = string.Format(_format, Formatter.SplitNumber(_currentValue), _capacity);
        }

        public override void SetCapacity(long value)
        {
			base.SetCapacity(value);
            // Here {0} gets the raw value, not the SplitNumber form that SetValue uses.
            _valueText.text = string.Format(_format, _currentValue, _capacity);
        }

		public void SetPos(Vector2 pos)
		{
			if(_rectTransform == null)
			{
				return;
			}
			_rectTransform.anchoredPosition = pos;
		}

		/// <summary>
		/// Returns zero when no RectTransform is assigned.
		/// </summary>
		public Vector2 GetSize()
		{
			if(_rectTransform == null)
			{
				return Vector2.zero;
			}
			return _rectTransform.sizeDelta;
		}

		public void SetIcon(Sprite icon)
		{
			if(_valueImage == null)
			{
				return;
			}
			_valueImage.sprite = icon;
		}

	}
}
