/*
 * Draws an experience bar with two segments, a current value and an added value, each placed
 * inside the level bracket it falls in. Init supplies an ascending array of level thresholds,
 * which SetValue needs before its first call. SetValue finds, for each value, the highest
 * threshold reached and the next one, sizes the mask rects to match, and raises OnLevelChanged
 * when the new value's level differs from the one reached by the previous new value.
 * SetValueAnimated runs a coroutine that interpolates both values and calls SetValue on every
 * frame.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Evtedor.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
    public class BoostHeroDialogProgressBar : MonoBehaviour
    {
        [SerializeField]
        private RectTransform _currentValueMask;

        [SerializeField]
        private RectTransform _addedValueMask;

        [SerializeField]
        private RectTransform _addedValueInner;

        [SerializeField]
        private RectTransform _sizeRect;

        [SerializeField]
        private Text _valueText;

        [SerializeField]
        private string _textFormat;

        private int[] _levels;

        /// <summary>
        /// The -1 start values keep the first SetValue call with non-negative values from being
        /// skipped as unchanged.
        /// </summary>
        private float _currentValue = -1;

        private float _newValue = -1;

        public Action<int> OnLevelChanged;

        private IEnumerator _animationCoroutine;

        public void Init(int[] levels)
        {
            _levels = levels;
        }

        /// <summary>
        /// Returns the fraction of value inside the bracket, without clamping. Example: lower 100,
        /// upper 300 and value 200 give 0.5. An empty bracket, as at the last threshold where the
        /// next level equals the current one, returns 1 so the bar is full.
        /// </summary>
        private float CalculatePercent(float lower, float upper, float value)
        {
            var diff = upper - lower;
            if (diff == 0)
            {
                return 1;
            }
            return (value - lower) / diff;
        }

        public void SetValue(float currentValue, float newValue)
        {
            // A repeated pair of values returns early, so the animation does not redraw on frames
            // where nothing changed.
            if (Mathf.Approximately(_currentValue, currentValue) && Mathf.Approximately(_newValue, newValue))
            {
                return;
            }

            var prevNewValue = _newValue;
            var prevCompletedLevel = -1;

            _currentValue = currentValue;
            _newValue = newValue;

            var currentLevel = -1;
            var currentCurrentLevel = -1;
            var currentNextLevel = -1;

            var newLevel = -1;
            var newCurrentLevel = -1;
            var newNextLevel = -1;

            // Each threshold that is met overwrites the earlier results, so the last index met
            // wins. Example: levels {0, 100, 300} and value 150 give level 1, bracket 100 to 300.
            // If no threshold is met, the index and both bounds stay -1.
            for (var i = 0; i < _levels.Length; ++i)
            {
                var level = _levels[i];

                if (currentValue >= level)
                {
                    currentLevel = i;
                    currentCurrentLevel = level;
                    // At the last threshold the next level is the threshold itself, which makes
                    // the bracket empty.
                    currentNextLevel = i >= _levels.Length - 1 ? level : _levels[i + 1];
                }

                if (newValue >= level)
                {
                    newLevel = i;
                    newCurrentLevel = level;
                    newNextLevel = i >= _levels.Length - 1 ? level : _levels[i + 1];
                }

                if (prevNewValue >= level)
                {
                    prevCompletedLevel = i;
                }
            }

            // The comparison is with the level of the previous new value, so the first call
            // reports a level whenever one is reached.
            if (prevCompletedLevel != newLevel && OnLevelChanged != null)
            {
                OnLevelChanged(newLevel);
            }

            var maxWidth = _sizeRect.rect.width;

            float startValue;
            float addedValue;

            var isOneLevel = currentLevel == newLevel;

            // When both values fall in the same level, the current segment is drawn and the added
            // segment starts where it ends.
            if (isOneLevel)
            {
                _currentValueMask.gameObject.SetActive(true);

                var currentValueWidth = maxWidth * CalculatePercent(currentCurrentLevel, currentNextLevel, currentValue);
                _currentValueMask.offsetMax = new Vector2(currentValueWidth, _currentValueMask.offsetMax.y);

                startValue = currentValueWidth; ;
                // The argument works out to newCurrentLevel plus the gain. Example: bracket 100 to
                // 300, current 150 and new 200 give 150, which is a fraction of 0.25, the 50-point
                // gain over a 200-point bracket.
                addedValue = maxWidth * CalculatePercent(newCurrentLevel, newNextLevel, (newCurrentLevel + newValue) - currentValue);
            }
            else
            {
                // When the levels differ, the current segment is hidden and the added segment runs
                // from zero to the new value's place in its own bracket.
                _currentValueMask.gameObject.SetActive(false);

                startValue = 0;
                addedValue = maxWidth * CalculatePercent(newCurrentLevel, newNextLevel, newValue);
            }

            _addedValueMask.offsetMin = new Vector2(startValue, _addedValueMask.offsetMin.y);
            _addedValueMask.offsetMax = new Vector2(startValue + addedValue, _addedValueMask.offsetMax.y);

            // Shifting the inner rect left by the mask's start offset keeps its content aligned
            // with the bar's left edge while the mask reveals only part of it.
            _addedValueInner.anchoredPosition = new Vector2(-startValue, _addedValueInner.anchoredPosition.y);

            if (_valueText != null)
            {
                // Convert.ToInt64 rounds the float new value, and the bracket's upper bound is
                // shown as the target.
                _valueText.text = string.Format(_textFormat, Convert.ToInt64(newValue).SplitNumber(), ((long)newNextLevel).SplitNumber());
            }
        }

        public void SetValueAnimated(int currentValue, int newValue, float time = 0.5f)
        {
            // Coroutines cannot start on an inactive object, so the values are applied at once
            // instead.
            if (!gameObject.activeInHierarchy)
            {
                SetValue(currentValue, newValue);
                return;
            }

            // Stopping the running animation keeps two coroutines from writing to the bar at once.
            if (_animationCoroutine != null)
            {
                StopCoroutine(_animationCoroutine);
            }
            _animationCoroutine = AnimationCoroutine(currentValue, newValue, time);
            StartCoroutine(_animationCoroutine);
        }

        private IEnumerator AnimationCoroutine(int targetCurrentValue, int targetNewValue, float time)
        {
            // The animation starts from the values last drawn, which may be partway through an
            // earlier animation.
            var startCurrentValue = _currentValue;
            var startNewValue = _newValue;

            var timePass = 0f;
            var progress = 0f;

            // Progress is checked before it is recomputed, so the last pass uses a progress above
            // 1; Mathf.Lerp clamps it, and the bar ends exactly on the targets.
            while (progress <= 1)
            {
                progress = timePass / time;
                var currentValue = Mathf.Lerp(startCurrentValue, targetCurrentValue, progress);
                var newValue = Mathf.Lerp(startNewValue, targetNewValue, progress);
                SetValue(currentValue, newValue);

                timePass += Time.deltaTime;
                yield return null;
            }

            _animationCoroutine = null;
        }
    }
}
