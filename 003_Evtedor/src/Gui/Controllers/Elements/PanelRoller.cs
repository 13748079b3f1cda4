/*
 * Expands and collapses a panel by animating its height between two heights supplied through Init.
 * OnRollClicked toggles the panel, firing Expanding or Collapsing at the start and Expanded or
 * Collapsed once the height is reached. Clicks before Init do nothing. At quality level 0 the
 * height is set at once instead of being animated.
 */
using System;
using System.Collections;
using UnityEngine;

namespace Evtedor.Gui.Controllers.Elements
{
	public class PanelRoller : MonoBehaviour
	{
		public event Action Expanding;
		public event Action Expanded;
		public event Action Collapsing;
		public event Action Collapsed;

		[SerializeField]
		private RectTransform _rectTransform;
		[SerializeField]
		private float _animationTime = 0.3f;

		private IEnumerator _coroutine;

		/// <summary>
		/// Read on each click, so the heights can change between clicks.
		/// </summary>
		private Func<float> _collapsedHeightAccessor;
		private Func<float> _expandedHeightAccessor;

		private bool _inited;

		public bool IsExpanded { get; private set; }

		public void Init(Func<float> collapsedHeightAccessor, Func<float> expandedHeightAccessor)
		{
			_inited = true;
			_collapsedHeightAccessor = collapsedHeightAccessor;
			_expandedHeightAccessor = expandedHeightAccessor;
		}

		public void OnRollClicked()
		{
			if (!_inited)
			{
				return;
			}
			// A running animation is stopped, and the next one starts from the panel's current
			// height.
			if (_coroutine != null)
			{
				StopCoroutine(_coroutine);
				_coroutine = null;
			}

			Action animationFinishAction;
			float targetHeight;
			if (!IsExpanded)
			{
				if (Expanding != null)
				{
					Expanding();
				}
				targetHeight = _expandedHeightAccessor();
				animationFinishAction = () =>
				{
					IsExpanded = true;
					if (Expanded != null)
					{
						Expanded();
					}

					_coroutine = null;
				};
			}
			else
			{
				// Set before the animation runs, whereas expanding sets IsExpanded only when the
				// animation finishes.
				IsExpanded = false;
				if (Collapsing != null)
				{
					Collapsing();
				}
				targetHeight = _collapsedHeightAccessor();
				animationFinishAction = () => 
				{
					if (Collapsed != null)
					{
						Collapsed();
					}

					_coroutine = null;
				};
			}

			if (QualitySettings.GetQualityLevel() != 0)
			{
				_coroutine = AnimatePanel(_rectTransform, targetHeight, _animationTime, animationFinishAction);
				StartCoroutine(_coroutine);
			}
			else
			{
				_rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, targetHeight);
				animationFinishAction();
			}
		}

		/// <summary>
		/// Lerps from the current height over animationTime. Lerp clamps values past 1, and the
		/// last line sets the exact height. At 0.3 s and 60 frames per second this takes about 19
		/// frames.
		/// </summary>
		private IEnumerator AnimatePanel(RectTransform panel, float toHeight, float animationTime, Action onFinish)
		{
			var startHeight = panel.sizeDelta.y;
			var timePass = 0f;

			while (timePass <= animationTime)
			{
				timePass += Time.deltaTime;
				panel.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical,
					Mathf.Lerp(startHeight, toHeight, timePass / animationTime));
				yield return null;
			}
			panel.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, toHeight);
			onFinish();
		}

		private void OnDestroy()
		{
			Expanding = null;
			Expanded = null;
			Collapsing = null;
			Collapsed = null;

			_coroutine = null;
			_collapsedHeightAccessor = null;
			_expandedHeightAccessor = null;
		}
	}
}
