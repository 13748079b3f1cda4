/*
 * A countdown bar. The capacity is the total time in milliseconds, and the value is the elapsed
 * time, worked out from the elapsed time given to StartTick plus Time.time since then. Update and
 * OnEnable recompute it, and Recalculate shows the remaining time rounded up to whole seconds.
 * OnApplicationPause adds the time spent paused to the starting elapsed time, so the countdown
 * keeps going while the app is in the background.
 */
using System;
using Elravan.Locale;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
	public class TimeProgressBar : ProgressBar, ITimeProgressBar
	{
		[SerializeField]
		private CanvasGroup _canvasGroup;

		[SerializeField]
		private SpritesMap _spritesMap;

		private long _initialElapsedTime;

		private float _lastUpdateTime;

		private float _startSyncTime;

		private long _totalTime;

		private int _startPauseTick;

		public void StartTick(long totalTime, long elapsed)
		{
			_totalTime = totalTime;
			_initialElapsedTime = elapsed;
			_startSyncTime = Time.time;
			SetCapacity(totalTime);
			UpdateProgress();
		}

		private void UpdateProgress()
		{
			// For example, 2000 ms already elapsed plus 1.5 s since StartTick gives 3500 ms, which
			// is then clamped to [0, _totalTime].
			long elapsedMs = _initialElapsedTime + (long)((Time.time - _startSyncTime) * 1000f);
			long value = (long)Mathf.Clamp(elapsedMs, 0f, _totalTime);
			SetValue(value, immediate: true);
		}

		public void SetIcon(string iconKey)
		{
			_valueImage.sprite = _spritesMap.GetSprite(iconKey);
			_valueImage.SetNativeSize();
		}

		protected override void Recalculate(bool immediate)
		{
			// Remaining time rounded up to a whole second: a capacity of 10000 and a value of 3500
			// leave 6500, which becomes 7000.
			int value = Mathf.CeilToInt((_capacity - _currentValue) / 1000f) * 1000;
			if (Locale.IsInited)
			{
				_valueText.text = string.Format(_format, Converter.MsToFormatedString(value, false, false));
			}
			if (_capacity == 0L)
			{
				_progress = 0f;
			}
			else
			{
				_progress = Mathf.Clamp(0f, (float)_currentValue / (float)_capacity, 1f);
			}
			if (_progressBar != null)
			{
				if (_progressBar.type == Image.Type.Sliced)
				{
					_progressBar.rectTransform.sizeDelta = new Vector2(_startRect.width * _progress, _startRect.height);
				}
				else
				{
					_progressBar.fillAmount = _progress;
				}
			}
		}

		private void Update()
		{
			UpdateProgress();
		}

		private void OnEnable()
		{
			UpdateProgress();
		}

		private void OnApplicationPause(bool pause)
		{
			if (pause)
			{
				// Environment.TickCount keeps counting real time while Time.time may not, so it is
				// used to measure the pause.
				_startPauseTick = Environment.TickCount;
				return;
			}
			int pausedMs = (int)((Environment.TickCount - _startPauseTick) * Time.timeScale);
			// Adds the game time since the last sync and the paused milliseconds (scaled by
			// timeScale) to the starting elapsed time, then restarts the sync point.
			_initialElapsedTime += (long)((Time.time - _startSyncTime) * 1000f) + pausedMs;
			_startSyncTime = Time.time;
		}
	}
}
