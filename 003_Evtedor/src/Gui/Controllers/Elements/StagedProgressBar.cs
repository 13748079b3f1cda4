/*
 * Shows an integer value on a bar split into capacity stages: the image fills to the fraction of
 * the current stage, and the text shows the value within that stage. SetCapacityStages stores the
 * stage boundaries. SetValue either jumps straight to a value and redraws, or starts an animation
 * that Update moves forward each frame, using either a fixed duration or a fixed progress speed.
 * Every redraw calls GetCurrentRange, which finds the stage holding _currentValue; if no stage
 * holds it, GetCurrentRange logs an error and sets _errorMode, which stops the animation. Moving
 * into a different stage raises OnStageCapacityChanged with the stage index and its upper bound.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Evtedor.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
	public class StagedProgressBar : MonoBehaviour
	{
		public enum AnimationType
		{
			Duration,
			Speed
		}

		[SerializeField]
		protected Image _progressImage;

		[SerializeField]
		protected float _animationDuration = 1f;

		[SerializeField]
		protected float _animationSpeed = 0.75f;

		[SerializeField]
		protected AnimationType _animationType;

		[SerializeField]
		protected Text _valueText;

		[SerializeField]
		protected string _textFormat = "{0}";

		protected float _currentValue;

		protected float _currentProgress;

		protected float _startValue;

		protected float _endValue;

		protected float _animationStartTime;

		protected int[] _capacityStages;

		protected Rect _startRect;

		protected bool _isAnimationInProgress;

		protected int _lastStageCapacityIndex;

		protected bool _errorMode;

		public event Action<int, int> OnStageCapacityChanged;

		public void SetValue(int value, bool withAnimation = true)
		{
			if (withAnimation)
			{
				// The animation starts from the value currently shown, so a new call made
				// mid-animation continues from wherever the bar is.
				_startValue = _currentValue;
				_endValue = value;
				_animationStartTime = Time.time;
				_isAnimationInProgress = true;
				return;
			}
			_currentValue = value;
			CalculateCurrentProgress();
			// Coroutines cannot start on an inactive object, so the redraw waits one frame only
			// when the object is active and happens at once otherwise.
			if (base.gameObject.activeInHierarchy)
			{
				StartCoroutine(UpdateProgressBarCoroutine());
			}
			else
			{
				UpdateProgressBar();
			}
			_isAnimationInProgress = false;
		}

		public void SetCapacityStages(int[] capacityStages)
		{
			List<int> obj = new List<int>(capacityStages);
			// Ranges are half-open [begin, end), so one extra boundary is appended to include the
			// last value. For example, {0,100,250} becomes {0,100,250,251}, and 250 falls in
			// [250,251). The input needs at least one element.
			obj.Add(obj[obj.Count - 1] + 1);
			_capacityStages = obj.ToArray();
			if (base.gameObject.activeInHierarchy)
			{
				StartCoroutine(UpdateProgressBarCoroutine());
			}
			else
			{
				UpdateProgressBar();
			}
		}

		private void Awake()
		{
			// Keeps the image's original rect; sliced mode scales its width from this rect.
			if (!(_progressImage == null))
			{
				RectTransform rectTransform = _progressImage.rectTransform;
				if (!(rectTransform == null))
				{
					_startRect = rectTransform.rect;
				}
			}
		}

		private void OnEnable()
		{
			// Redraws only after stages have been set, because GetCurrentRange needs them.
			if (_capacityStages != null && _capacityStages.Length > 0)
			{
				UpdateProgressBar();
			}
		}

		private void Update()
		{
			if (_isAnimationInProgress && !_errorMode)
			{
				switch (_animationType)
				{
				case AnimationType.Speed:
				{
					int direction;
					if (_endValue > _startValue)
					{
						direction = 1;
					}
					else
					{
						direction = -1;
					}
					// Progress moves by _animationSpeed of a stage per second. For a stage 100
					// wide at 0.75, that is about 75 units per second. The result is then mapped
					// back into the current stage and clamped at _endValue.
					float progress = _currentProgress + direction * Time.deltaTime * _animationSpeed;
					int begin;
					int end;
					GetCurrentRange(out begin, out end, out var _);
					_currentValue = progress * (end - begin) + begin;
					if (direction == 1 && _currentValue > _endValue)
					{
						_currentValue = _endValue;
					}
					else if (direction == -1 && _currentValue < _endValue)
					{
						_currentValue = _endValue;
					}
					break;
				}
				case AnimationType.Duration:
					// Mathf.Lerp clamps t to [0,1], so once _animationDuration has passed the
					// value equals _endValue exactly and the check below ends the animation.
					_currentValue = Mathf.Lerp(_startValue, _endValue, (Time.time - _animationStartTime) / _animationDuration);
					break;
				}
				CalculateCurrentProgress();
				UpdateProgressBar();
				if (_currentValue == _endValue)
				{
					_isAnimationInProgress = false;
				}
			}
		}

		/// <summary>
		/// Scans consecutive boundary pairs. With {0,100,250,251}, the value 120 gives begin 100,
		/// end 250, index 1. If no pair matches, the outputs stay 0 and _errorMode is set; the
		/// shown code never clears it.
		/// </summary>
		protected void GetCurrentRange(out int begin, out int end, out int index)
		{
			begin = 0;
			end = 0;
			index = 0;
			if (_capacityStages != null)
			{
				for (int i = 1; i < _capacityStages.Length; i++)
				{
					int stageBegin = _capacityStages[i - 1];
					int stageEnd = _capacityStages[i];
					if (stageBegin <= _currentValue && _currentValue < stageEnd)
					{
						begin = stageBegin;
						end = stageEnd;
						index = i - 1;
						return;
					}
				}
			}
			Debug.LogError("progress bar value " + _currentValue + " not in range");
			_errorMode = true;
		}

		protected void CalculateCurrentProgress()
		{
			GetCurrentRange(out var begin, out var end, out var index);
			// Fraction through the stage: a value of 120 in [100,250) gives 20/150 ≈ 0.133.
			_currentProgress = (_currentValue - begin) / (end - begin);
			// _lastStageCapacityIndex starts at 0, so no event fires while the value stays in the
			// first stage.
			if (index != _lastStageCapacityIndex)
			{
				if (this.OnStageCapacityChanged != null)
				{
					this.OnStageCapacityChanged(index, end);
				}
				_lastStageCapacityIndex = index;
			}
		}

		protected void UpdateProgressBar()
		{
			if (_progressImage.type == Image.Type.Sliced)
			{
				SlicedUpdate();
			}
			else
			{
				FilledUpdate();
			}
			ShowText();
		}

		protected IEnumerator UpdateProgressBarCoroutine()
		{
			yield return null;
			UpdateProgressBar();
		}

		private void FilledUpdate()
		{
			_progressImage.fillAmount = _currentProgress;
		}

		private void SlicedUpdate()
		{
			float x = _startRect.width * _currentProgress;
			_progressImage.rectTransform.sizeDelta = new Vector2(x, _startRect.height);
		}

		protected void ShowText()
		{
			GetCurrentRange(out var begin, out var end, out var _);
			// Argument {0} is the rounded value relative to the stage start, with split digits;
			// {1} is the stage size. For 120 in [100,250), that is "20" and 150.
			SetText(string.Format(_textFormat, Formatter.SplitNumber(Mathf.RoundToInt(_currentValue - begin)), end - begin));
		}

		protected void SetText(string text)
		{
			if (!(_valueText == null))
			{
				_valueText.text = text;
			}
		}
	}
}
