/*
 * Drives a shadow camera that follows a look point at a fixed offset. Its orthographic size is
 * interpolated from a zoom factor, and its facing direction is set each time the component is
 * enabled.
 */
using UnityEngine;

namespace Evtedor.Common
{
    public class ShadowProjectorManager : MonoBehaviour
    {
        [SerializeField]
        private Camera _shadowCamera;

        [SerializeField]
        private Vector3 _lookDirection;

        [SerializeField]
        private Vector3 _lookDirectionOffset;

        [SerializeField]
        private float _projectorSizeMin;

        [SerializeField]
        private float _projectorSizeMax;

        private float _curFactor;
        private Vector3 _curLookPoint;

        public void SetLookPoint(Vector3 lookPoint)
        {
            _curLookPoint = lookPoint;
            if (_shadowCamera != null)
            {
                // Only the position follows the look point; the direction is set in OnEnable.
                _shadowCamera.transform.position = _curLookPoint + _lookDirectionOffset;
            }
        }

        public void SetZoomFactor(float factor)
        {
            _curFactor = factor;
            if (_shadowCamera != null)
            {
                // Mathf.Lerp clamps the factor to 0..1; with a minimum of 10 and a maximum of 30,
                // a factor of 0.5 gives 20.
                _shadowCamera.orthographicSize = Mathf.Lerp(_projectorSizeMin, _projectorSizeMax, _curFactor);
            }
        }

        public void OnEnable()
        {
            if (_shadowCamera != null)
            {
                _shadowCamera.transform.forward = _lookDirection;
            }

            // Reapplies the last zoom factor so the size is correct after the component is
            // re-enabled; before any call the factor is 0 and gives the minimum size.
            SetZoomFactor(_curFactor);
        }
    }
}
