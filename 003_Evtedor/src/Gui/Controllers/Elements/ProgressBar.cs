/*
 * Abstract bar that calls Recalculate only when the stored value or capacity actually changes. A
 * capacity change always recalculates immediately, while a value change passes on the caller's
 * immediate flag. Awake records the bar image's starting rect so subclasses can size the bar from
 * it.
 */
using Evtedor.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
	public abstract class ProgressBar : ProgresBase
	{
        [SerializeField]
        protected Image _progressBar;
        [SerializeField]
        protected float _fillDuration = 1f;

        protected float _progress;
		protected Rect _startRect;

        protected abstract void Recalculate(bool immediate);

		void Awake()
		{
			if(_progressBar == null)
			{
				return;
			}
			RectTransform rectT = _progressBar.rectTransform;
			if(rectT != null)
			{
				_startRect = rectT.rect;
			}
		}

        public override void SetValue(long value, bool immediate = false)
        {
            // Compared before the base call overwrites _currentValue, so setting the same value a
            // second time does nothing.
            bool needRecalculate = value != _currentValue;
            base.SetValue(value, immediate);

            if (needRecalculate)
            {
                Recalculate(immediate);
            }
        }

        public override void SetCapacity(long value)
        {
            bool needRecalculate = value != _capacity;
			base.SetCapacity(value);

            if (needRecalculate)
            {
                // Capacity changes are never animated.
                Recalculate(true);
            }
        }

    }
}
