/*
 * Animated bar that eases the shown fraction from where it is now toward value divided by capacity
 * over _fillDuration seconds. It draws the fraction through fillAmount, or, when _sliced is set,
 * by resizing the bar's width against the rect captured in Awake. Recalculate sets the start, the
 * target and the start time. Update steps the animation every frame until the shown fraction
 * reaches the target, then idles. The label shows the current fraction times the capacity, so the
 * number animates along with the bar.
 */
using System;
using UnityEngine;
using Evtedor.Utils;

namespace Evtedor.Gui.Controllers.Elements
{
    public class ResourceProgresBar : ProgressBar
    {
		[SerializeField]
		bool _sliced;

		float _startProgress;
		float _curProgress;
		float _startTime;
        bool _recalculated;

		public void Start()
		{
			if (_sliced) 
			{
				SlicedUpdate();
			} 
			else
			{
				FilledUpdate();
			}
		}

		public void Update()
		{
            if (_recalculated)
            {
                return;
            }
            if (_sliced) 
			{
				SlicedUpdate();
			} 
			else
			{
				FilledUpdate();
			}
            // Once the shown fraction equals the target, updates stop until the next Recalculate
            // clears the flag.
            _recalculated = Math.Abs(_curProgress - _progress) <= Single.Epsilon;
		}

		public override void Reset()
		{
			base.Reset();
			// Zeroes the animation state and redraws at once, so the bar shows empty.
			_progress = _startProgress = _startTime = 0;
            _recalculated = false;
            if (_sliced) 
			{
				SlicedUpdate();
			} 
			else
			{
				FilledUpdate();
			}
		}

		protected override void Recalculate(bool immediate)
		{
			_startTime = Time.time;
			// Starting from the fraction shown now lets a new target taken mid-animation continue
			// without a jump.
			_startProgress = _curProgress;
			// With capacity zero the bar snaps to empty instead of dividing by
			// zero.
			if (_capacity > Single.Epsilon)
			{
				// Capacity is positive here, so the division yields a finite fraction.
				_progress = ((float)_currentValue) / _capacity;
			}
			else
			{
				_progress = _startProgress = 0f;
			}
			if (immediate)
			{
				// With immediate set, the start equals the target, so the next update draws the
				// target directly. For example, a value of 30 with a capacity of 120 shows 0.25 at
				// once.
				_startProgress = _progress;
			}
            _recalculated = false;
        }

        void FilledUpdate()
		{
			// Lerp clamps t to 1, so after _fillDuration the fraction stays at the target. Halfway
			// through a 1 s fill, a move from 0 to 0.5 shows 0.25.
			_curProgress = Mathf.Lerp(_startProgress, _progress, ((Time.time - _startTime) / _fillDuration));
			SetText(string.Format(_format, Formatter.SplitNumber((long)Mathf.RoundToInt(_capacity * _curProgress)), Formatter.SplitNumber(_capacity)));
			_progressBar.fillAmount = _curProgress;
		}

		void SlicedUpdate()
		{
			_curProgress = Mathf.Lerp(_startProgress, _progress, (Time.time - _startTime) / _fillDuration);
			SetText(string.Format(_format, Formatter.SplitNumber((long)Mathf.RoundToInt(_capacity * _curProgress)), Formatter.SplitNumber(_capacity)));
			// Capped at the starting width, so a fraction above 1 (value above capacity) never
			// grows the bar past it. The height stays at the starting height.
			float width = Math.Min(_startRect.width * _curProgress, _startRect.width);
			_progressBar.rectTransform.sizeDelta = new Vector2(width, _startRect.height);
		}

		private void SetText(string text)
		{
			if(_valueText == null)
			{
				return;
			}
			_valueText.text = text;
		}

	}
}
