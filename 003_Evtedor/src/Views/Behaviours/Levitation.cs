/*
 * Bobs an object's local height along a sine wave between _margin and _margin + _amplitude,
 * completing one cycle every _period seconds, and restores the original local y when destroyed.
 * The y value is replaced rather than offset, so the starting height is used only for that
 * restore.
 */
using UnityEngine;


namespace Evtedor.Views.Behaviours {
	public class Levitation : MonoBehaviour {
		[SerializeField] float _twoPi = 2f * Mathf.PI;
		[SerializeField] float _margin = 0.1f;
		[SerializeField] float _amplitude = 0.2f;
		[SerializeField] float _period = 1.2f;
		
		
		private float _cachedYPos;
		private float _startTime;

		void Start () {
			// Moving the start time back by three quarters of a period starts the phase at 1.5π,
			// where sine is -1. Motion therefore begins at the lowest point, y = _margin (0.1 with
			// the defaults).
			_startTime = Time.time - _period * 0.75f;
			_cachedYPos = transform.localPosition.y;
		}
	
		void Update () {
			var sine = Mathf.Sin(_twoPi * ((Time.time - _startTime) / _period));
			// Maps sine from [-1, 1] to [0, 1]; with the defaults y runs from 0.1 to 0.3.
			var funPorog = (sine + 1) / 2;
			var y = funPorog * _amplitude + _margin;
			
			SetYPos(y);
		}

		void OnDestroy() {
			SetYPos(_cachedYPos);
		}

		private void SetYPos(float y) {
			var position = transform.localPosition;
			position.y = y;
			transform.localPosition = position;
		}
	}
}
