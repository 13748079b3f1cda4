/*
 * A tank view with a body and a separately aimed turret. Start turns the turret toward the world
 * origin. Update moves the tank, turns the body toward its move point, and scrolls the tread
 * texture. LateUpdate aims the turret and measures its angle relative to the body. SwitchAnimation
 * uses that angle to pick a directional fire animation.
 */
using UnityEngine;

namespace Evtedor.Battle.View {

    public class TankView : UnitView {

        [SerializeField] private Visualization.LookAtController _towerController;

        [SerializeField] private float _treadRotationSpeed = 0.3f;
        [SerializeField] private Renderer _treadRenderer;
        private float _treadRotation;

        private Vector3 _zeroVector = Vector3.zero;

        private float _towerAngle;
        private float _towerSign;

        public override void Start() {
            base.Start();

            // Signed angle from world forward to the direction from the turret toward the origin,
            // with the sign taken from the cross product's y. For a turret at (10,0,0), the
            // direction is (-1,0,0), the cross product is (0,-1,0), and the result is -90.
            var targetDirection = (Vector3.zero - _towerController.RotationPoint.transform.position).normalized;
            var sideAngle = Mathf.Sign(Vector3.Dot(Vector3.up, Vector3.Cross(Vector3.forward, targetDirection)));
            var angle = Vector3.Angle(Vector3.forward, targetDirection) * sideAngle;
            _towerController.SetInitialAngle(angle);
        }
        
        /// <summary>
        /// Replaces the base Update without calling it. Only Move, body look-at while moving, and
        /// tread scrolling run here.
        /// </summary>
        public override void Update() {
            Move(Time.deltaTime);          
            if (_isMoving && _lookAtController != null) {
                _lookAtController.LookAt(_moveTo);

                if (_treadRenderer != null) {
                    _treadRenderer.material.SetFloat("_Scroll1", _treadRotation);
                    _treadRenderer.material.SetFloat("_Scroll2", _treadRotation);
                    // The scroll offset grows by speed times frame time and returns to 0 once it
                    // passes 100.
                    _treadRotation += _treadRotationSpeed * Time.deltaTime;
                    if (_treadRotation > 100f) {
                        _treadRotation = 0f;
                    }
                }
            }
        }

        public void LateUpdate() {
            if ( _towerController != null) {
                var lookAtPosition = _moveTo;
                if (_target != null) {
                    lookAtPosition = _target.position;
                    if (_targetCollider != null && _target != null) {
                        // The collider's center is added to the target position to aim at the
                        // collider rather than the target's pivot. With no target, the turret is
                        // given the world origin.
                        lookAtPosition = _targetCollider.center + _target.position;
                    }
                    _towerController.LookUpdate(_isMoving, lookAtPosition);
                } else {
                    _towerController.LookUpdate(_isMoving, _zeroVector);
                }                

            }

            // Unsigned angle between turret and body forward, with its side taken from the cross
            // product's y. These two values are read by SwitchAnimation.
            _towerAngle = Vector3.Angle(_towerController.RotationPoint.transform.forward, _lookAtController.RotationPoint.transform.forward);
            _towerSign = Mathf.Sign(Vector3.Dot(Vector3.up, Vector3.Cross(_towerController.RotationPoint.transform.forward, _lookAtController.RotationPoint.transform.forward)));
        }

        public override void SwitchAnimation(Visualization.AnimationType animationType, System.Action<Visualization.AnimationType> onPlayed = null)
        {
            // Up to 45 degrees plays Fire, 135 or more plays FireBack, and anything between picks
            // a side by sign. For example, 90 degrees with a negative sign plays FireRight.
            if (animationType == Visualization.AnimationType.Fire) {
                if (_towerAngle <= 45f) {
                    _animator.PlayAnimation(Visualization.AnimationType.Fire);
                } else if (_towerAngle >= 135f) {
                    _animator.PlayAnimation(Visualization.AnimationType.FireBack);
                } else if (_towerSign < 0) {
                    _animator.PlayAnimation(Visualization.AnimationType.FireRight);
                } else {
                    _animator.PlayAnimation(Visualization.AnimationType.FireLeft);
                }
            } else if (animationType == Visualization.AnimationType.FireRight) {
                // A direct FireRight request only stops the animator; directional fire is chosen
                // only through the Fire case above.
                _animator.StopAnimation();
            } else {
                base.SwitchAnimation(animationType, onPlayed);                
            }
        }
    }
}
