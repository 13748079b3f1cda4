using System;
using UnityEngine;
using Evtedor.Common;

namespace Evtedor.Tutorial
{
	public class TapProvider : MonoBehaviour
	{
		private Action _approvedTapDone = null;
		private Action _tapDone = null;

		private WorldPointData _clickData = null;

		private class WorldPointData {

			public Vector3 CenterPoint { get; set;}
			public float Radius { get; set;}	

			public Action OnClick{ get; set;}
		}

		public TapProvider ()
		{
		}

		public void SetAction(Action action)
		{
			_tapDone = action;
		}

		public void SetAction(Action action, Vector3 clickPoint, float radius){

			WorldPointData wd = new WorldPointData ();
			wd.CenterPoint = clickPoint;
			wd.OnClick = action;
			wd.Radius = radius;
			_clickData = wd;
		}

		public void ClearAction()
		{
			_tapDone = null;
			_approvedTapDone = null;
			_clickData = null;
		}

		public void Update()
		{
			if (_approvedTapDone != null || _clickData != null) {

				Touch[] touches = Input.touches;
				if(touches.Length > 0){

					if (_approvedTapDone != null) {
						_approvedTapDone.Invoke ();
					} 

					if(_clickData != null){

						if(CheckGlobalTap(_clickData, touches [0].position)){
							_clickData.OnClick.Invoke ();
						}
					}
				}

			}

			if(_tapDone != null)
			{
				_approvedTapDone = _tapDone;
			}
 		}


        private bool AnyButtonMousePressed()
        {
            if (IsMousePressed(0))
            {
                return true;
            }
            return false;
        }

		private bool CheckGlobalTap(WorldPointData data, Vector2 click){

			Vector3? shootDirection = CameraManager.Instance.GetGroundCollision(click);
			if (shootDirection != null) {

				Vector3 dir = shootDirection.Value - data.CenterPoint;
				if (dir.magnitude <= data.Radius) {

					return true;
				}
			}
			return false;
		}

        private bool IsMousePressed(int id)
        {
            return Input.GetMouseButtonUp(id);
        }
    }
}
