/*
 * Battle speed button with two gestures. A short press moves to the next speed through
 * BattleTimeManager.ChangeSpeed. Holding for half a second instead steps up through the remaining
 * speed indices every 0.3 s, and the original speed comes back on release. Pointer down saves the
 * current speed and starts the hold coroutine; pointer up stops it and uses _speedupClickLocked to
 * tell which gesture happened. Init must run first so the time manager and the label are set.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Evtedor.Battle.Initialization;

namespace Evtedor.Gui.Controllers.Elements
{
    public class SpeedupTimeButton:MonoBehaviour
    {
		[SerializeField]
		Text _speedButtonLabel;

        BattleTimeManager _timeManager;
        int _savedSpeed;
        /// <summary>
        /// Set once the hold delay has passed. It tells OnSpeedupPointerUp to restore the saved
        /// speed instead of changing it.
        /// </summary>
        bool _speedupClickLocked;
        IEnumerator _speedUpCoroutine;
		
        public void Init(BattleTimeManager timeManager)
        {
            _timeManager = timeManager;
            UpdateCurrentSpeed();
        }
		
        public void OnSpeedupPointerDown()
        {
            _savedSpeed = _timeManager.CurrentSpeedIndex;
            StartSpeedUpCoroutine();
        }

        public void OnSpeedupPointerUp()
        {
            StopSpeedUpCoroutine();
            if (_speedupClickLocked)
            {
                // A held press is temporary: the speed goes back to what it was on pointer down.
                _timeManager.CurrentSpeedIndex = _savedSpeed;
                UpdateCurrentSpeed();
                _speedupClickLocked = false;
            }
            else
            {
                _timeManager.ChangeSpeed();
                UpdateCurrentSpeed();
            }
        }

        void StartSpeedUpCoroutine()
        {
            // Stops any running coroutine first so two holds never overlap.
            StopSpeedUpCoroutine();
            _speedUpCoroutine = SpeedUpCoroutine();
            StartCoroutine(_speedUpCoroutine);
        }

        void StopSpeedUpCoroutine()
        {
            if (_speedUpCoroutine != null)
            {
                StopCoroutine(_speedUpCoroutine);
                _speedUpCoroutine = null;
            }
        }

        IEnumerator SpeedUpCoroutine()
        {
            yield return new WaitForSeconds(0.5f);
            _speedupClickLocked = true;
            // Runs from the next index up to the last one. With 4 speeds at index 1 it shows 2 and
            // then 3, and stays at 3 until release.
            for (int speed = _timeManager.CurrentSpeedIndex + 1; speed < _timeManager.SpeedsCount; speed++)
            {
                _timeManager.CurrentSpeedIndex = speed;
                UpdateCurrentSpeed();
                yield return new WaitForSeconds(0.3f);
            }
            // Clearing the handle keeps StopSpeedUpCoroutine from stopping a coroutine that has
            // already finished.
            _speedUpCoroutine = null;
        }

		void UpdateCurrentSpeed()
		{
			_speedButtonLabel.text = "x" + _timeManager.GetCurrentSpeed();
		}
    }
}
