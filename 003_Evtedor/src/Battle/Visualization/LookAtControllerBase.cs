using UnityEngine;

namespace Evtedor.Battle.Visualization
{
    /// <summary>
    /// Turns its rotation point about the vertical axis, toward a point or by an angle, at most
    /// RotationSpeed degrees a second.
    /// </summary>
    public class LookAtControllerBase : MonoBehaviour
    {
        [SerializeField]
        protected GameObject _rotationPoint;

        [SerializeField]
        protected float _rotationSpeed = 180f;

        protected float _targetAngle;

        public GameObject RotationPoint
        {
            get { return _rotationPoint; }
        }

        public float RotationSpeed
        {
            get { return _rotationSpeed; }
        }

        protected float CurrentAngle
        {
            get { return _rotationPoint.transform.rotation.eulerAngles.y; }
        }

        public virtual void LookAt(Vector3 target)
        {
            Vector3 direction = target - _rotationPoint.transform.position;
            direction.y = 0f;
            if (direction.sqrMagnitude < float.Epsilon)
            {
                return;
            }
            // Angles from +z toward +x, as Unity's yaw goes.
            _targetAngle = (float)System.Math.Atan2(direction.x, direction.z) * Mathf.Rad2Deg;
        }

        public virtual void Rotate(float angle)
        {
            _targetAngle = CurrentAngle + angle;
        }

        /// <summary>Keeps the current angle from now on, as in a preview.</summary>
        public void StopRotation()
        {
            enabled = false;
        }

        protected virtual void Update()
        {
            if (_rotationPoint == null)
            {
                return;
            }
            // The shorter way round, in -180..180.
            float delta = ((_targetAngle - CurrentAngle) % 360f + 540f) % 360f - 180f;
            float step = _rotationSpeed * Time.deltaTime;
            float turn = Mathf.Abs(delta) <= step ? delta : Mathf.Sign(delta) * step;
            SetAngle(CurrentAngle + turn);
        }

        protected void SetAngle(float angle)
        {
            _rotationPoint.transform.rotation = Quaternion.Euler(0f, angle, 0f);
        }
    }
}
