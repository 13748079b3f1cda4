/*
 * Frame-rate sampler that averages per-frame rates over half-second windows.
 */
using UnityEngine;

namespace Evtedor.Utils
{
	public class FpsMeter : MonoBehaviour
	{
		private float _updateInterval = 0.5F;
		private float _accum;
		private int _frames;
		private float _timeleft;
		private int _accumFps;
		private int _accumFpsCnt;

		public int CurFps { get; private set; }
		public int AverageFps { get; private set; }
		public int MinFps { get; private set; }
		public int MaxFps { get; private set; }

		void Awake()
		{
			_timeleft = _updateInterval;
			MinFps = 60;
		}

		void Update()
		{
			_timeleft -= Time.deltaTime;
			// Each frame adds timeScale over deltaTime, so at timeScale 0.5 a 60 fps frame adds
			// 30.
			_accum += Time.timeScale/Time.deltaTime;
			++_frames;

			// Figures change only once per window; with 0.5 s left and 60 fps, about 30 frames are
			// averaged.
			if (!(_timeleft <= 0.0))
				return;
			CurFps = Mathf.RoundToInt(_accum/_frames);
			if (CurFps > MaxFps)
				MaxFps = CurFps;
			if (CurFps < MinFps)
				MinFps = CurFps;
			_timeleft = _updateInterval;
			_accum = 0.0F;
			_frames = 0;
			_accumFps += CurFps;
			++_accumFpsCnt;
			// Running mean of window readings since the last Clear.
			AverageFps = Mathf.RoundToInt((float)_accumFps/_accumFpsCnt);
		}

		public void Clear()
		{
			_accumFps = 0;
			_accumFpsCnt = 0;
			// Min resets to 60 rather than zero, so it stays 60 until a window reads lower.
			MinFps = 60;
			MaxFps = 0;
			AverageFps = 0;
		}
	}
}
