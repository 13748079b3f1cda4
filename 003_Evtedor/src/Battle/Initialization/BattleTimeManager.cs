/*
 * Cycles Unity's global time scale through a list of speed multipliers; setting the index wraps it
 * by the list length and applies that speed at once, and Uninit returns to the first speed.
 */
using Evtedor.Battle;
using UnityEngine;

namespace Evtedor.Battle.Initialization
{
    public class BattleTimeManager
    {
		readonly float[] _speeds = { 1.0f };
		private int _currentSpeedIndx = 0;

		public BattleTimeManager(float[] speeds)
		{
			_speeds = speeds;
		}

		public int CurrentSpeedIndex
		{
			get { return _currentSpeedIndx; }
			set 
			{
				// The index wraps around, so with three speeds an index of 3 becomes 0.
				_currentSpeedIndx = value % _speeds.Length;
				Time.timeScale = _speeds[_currentSpeedIndx];
			}
		}

		public int SpeedsCount
		{
			get { return _speeds.Length; }
		}

		public void ChangeSpeed()
		{ 
			CurrentSpeedIndex += 1;
		}

		public float GetCurrentSpeed()
		{ 
			return _speeds[CurrentSpeedIndex];
		}

		public void Uninit()
		{ 
			 CurrentSpeedIndex = 0;
		}
    }
}
