/*
 * Moves a map item view from its current position to a destination in a hop. Launch records the
 * endpoints and start time. Update then moves the object along the ground each frame while raising
 * it on a half-sine arc, and at the end it snaps to the destination and starts levitation. If the
 * view has a ground plane, the ground is hidden during the hop and a one-shot timer shows it again
 * at the destination. Finish commits the destination and Cancel restores the model's coordinates,
 * and both re-dock the ground.
 */
using UnityEngine;
using Elravan.Common;
using Evtedor.Common;
using Evtedor.Views;
using Evtedor.Views.Behaviours;
using Evtedor.Views.Common;
using Evtedor.Utils;

namespace Evtedor.Views.Behaviours
{
	public class SwapTransition : MonoBehaviour
	{
		public bool IsFinished { get; private set; }

		[SerializeField]
		private float _yMax = 3f;
		[SerializeField]
		private float _transitionTime = 0.35f;

		private IMapItemView _view;

		private float _startTime;
		private Vector3 _startPos;
		private Vector3 _destPos;

		private MapItemGroundPlane _ground;
		private Timer _showGroundTimer;

		public void Launch(IMapItemView view, Vector2 destination)
		{
			_view = view;
			_startPos = Evtedor.Utils.Converter.Vector2ToVector3(_view.CurrentPosition);
			_destPos = Evtedor.Utils.Converter.Vector2ToVector3(destination);
			_startTime = Time.time;

			if (_view.ViewData != null && _view.ViewData.GroundPlane != null)
			{
				_ground = _view.ViewData.GroundPlane.GetComponent<MapItemGroundPlane>();
			}

			if (_ground == null)
			{
				return;
			}

			HideGround();

			// The delay is the hop time minus the ground's TransitionTime. For example, with 0.35
			// and 0.2, ShowGround runs at 0.15 s, which is TransitionTime before the hop ends.
			_showGroundTimer = Timer.Create(_transitionTime - _ground.TransitionTime, ShowGround, false);
		}

		private void Update()
		{
			if (IsFinished)
			{
				return;
			}

			float delta = Time.time - _startTime;
			if (delta < _transitionTime)
			{
				Vector3 currentPos = Vector3.Lerp(_startPos, _destPos, delta/_transitionTime);
				// The height is yMax * sin(pi * t / T). It is 0 at both ends and reaches yMax (3
				// with the defaults) at t = 0.175 s. It replaces the lerped y, so the arc starts
				// from y = 0.
				float y = _yMax * Mathf.Sin(delta*Mathf.PI / _transitionTime);
				currentPos.y = y;
				this.gameObject.transform.position = currentPos;
			}
			else
			{
				IsFinished = true;
				this.gameObject.transform.position = _destPos;
				_view.StartLevitation();
			}
		}

		public void Redirect(Vector2 newDestination)
		{
			_destPos = Evtedor.Utils.Converter.Vector2ToVector3(newDestination);

			if (IsFinished)
			{
				this.gameObject.transform.position = _destPos;
			}

			// A null timer with a ground present means ShowGround has already placed the ground.
			// Before that point, ShowGround reads the new _destPos itself.
			if (_showGroundTimer == null && _ground != null)
			{
				_ground.transform.position = _destPos;
			}
		}

		public void Finish()
		{
			IsFinished = true;
			_view.CurrentPosition = Evtedor.Utils.Converter.Vector3ToVector2(_destPos);
			_view.StopLevitation();
			StopGroundAlphaTransition();

			DockGround();
		}

		public void Cancel()
		{
			IsFinished = true;
			_view.CurrentPosition = _view.Model.Coords;
			_view.StopLevitation();
			StopGroundAlphaTransition();

			DockGround();
		}

		private void HideGround()
		{
			// The ground is unparented so it stays put instead of following the item during the
			// hop.
			_ground.transform.parent = null;

			_ground.HideGround();
		}

		private void ShowGround()
		{
			// Clearing the timer here also tells Redirect that the ground has already been shown.
			Timer.DestroyTimer(ref _showGroundTimer);
			_showGroundTimer = null;

			_ground.transform.position = _destPos;

			_ground.ShowGround();
		}

		private void DockGround()
		{
			if (_ground == null || _view.ViewData == null)
			{
				return;
			}

			_ground.transform.parent = _view.ViewData.transform;
			_ground.transform.localPosition = Vector3.zero;

			// Clearing the field makes later Finish, Cancel or Redirect calls leave the ground
			// alone.
			_ground = null;
		}

		private void StopGroundAlphaTransition()
		{
			Timer.DestroyTimer(ref _showGroundTimer);
			_showGroundTimer = null;
			if (_ground != null)
			{
				_ground.CancelTransition();
			}
		}
	}
}
