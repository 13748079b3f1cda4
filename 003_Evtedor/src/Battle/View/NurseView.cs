/*
 * A medic unit view with two beam effects: one for healing and one for damaging. SetTarget chooses
 * the mode from the target's UnitView. Each MakeShot stretches the chosen beam to the target
 * distance. The beam is shown at once if the unit already faces the target; otherwise a coroutine
 * shows it after the estimated turn time. Only one pending turn coroutine exists at a time; it is
 * cancelled on retarget, on a new shot, and on destroy.
 */
using System.Collections;
using Evtedor.Battle.Fx;
using UnityEngine;

namespace Evtedor.Battle.View
{
    public class NurseView : UnitView
    {
        /// <summary>
        /// Angle in degrees between facing and target direction below which the beam appears
        /// without waiting for the turn.
        /// </summary>
        private const float _anglePrecision = 8f;
        
        [SerializeField] private NurseHealEffect _healEffect;
        [SerializeField] private NurseHealEffect _damageEffect;

        private bool _isDamaging;
        private IEnumerator _turnToTargetCallback;

        public override void MakeShot(GameObject target, BattleEffectDamageType type, int hitDelay)
        {
            // Measures from the effect origin to _targetPos, which the base view keeps. The
            // Vector3 overload below uses the given position instead.
            float length = (_targetPos - _attackVisualizer.EffectPos).magnitude;
            var effect = GetCurrentEffect();
            effect.SetLength(length);
            
            base.MakeShot(target, type, hitDelay);
        }

        public override void MakeShot(Vector3 pos, BattleEffectDamageType type, int hitDelay)
        {
            float length = (pos - _attackVisualizer.EffectPos).magnitude;
            var effect = GetCurrentEffect();
            effect.SetLength(length);   

            base.MakeShot(pos, type, hitDelay);
        }

        public override void SetTarget(Transform target)
        {
            if (target != null)
            {
                var tView = target.GetComponent<UnitView>();
                // Damage mode is used when the target has no UnitView or is not an attacker.
                // Otherwise the nurse heals it.
                SwitchEffect(tView == null || !tView.IsAttacker);
            }
            else
            {
                // Clearing the target cancels any pending activation and hides both beams.
                DisposeTurnCallback();
                _damageEffect.gameObject.SetActive(false);
                _healEffect.gameObject.SetActive(false);
            }
            
            base.SetTarget(target);
        }

        private void SwitchEffect(bool isEnemy)
        {
            _isDamaging = isEnemy;
        }

        /// <summary>
        /// Cancels any earlier pending activation, then shows the beam now or schedules it. The
        /// turn delay is the angle divided by the rotation speed; for example, 40 degrees at a
        /// speed of 80 gives 0.5 seconds. The effect chosen by _isDamaging is returned even while
        /// its activation is still pending, so its length can be set first.
        /// </summary>
        private NurseHealEffect GetCurrentEffect()
        {
            DisposeTurnCallback();

            float viewRotationDiff = Vector3.Angle(transform.forward, _targetPos - transform.position);
            if (viewRotationDiff < _anglePrecision)
            {
                ActivateEffect();
            }
            else
            {
                float rotationTime = viewRotationDiff / _lookAtController.RotationSpeed;
                _turnToTargetCallback = OnTurnedToTarget(rotationTime);
                StartCoroutine(_turnToTargetCallback);
            }
            
            return _isDamaging ? _damageEffect : _healEffect;
        }

        private void DisposeTurnCallback()
        {
            if (_turnToTargetCallback != null)
            {
                StopCoroutine(_turnToTargetCallback);
                _turnToTargetCallback = null;
            }
        }

        private void ActivateEffect()
        {
            _damageEffect.gameObject.SetActive(_isDamaging);
            _healEffect.gameObject.SetActive(!_isDamaging);
        }
        
        private IEnumerator OnTurnedToTarget(float delay)
        {
            yield return new WaitForSeconds(delay);
            // Cleared before activating, so a later DisposeTurnCallback does not try to stop a
            // coroutine that has already finished.
            _turnToTargetCallback = null;
            ActivateEffect();
        }

        protected override void OnDestroy()
        {
            DisposeTurnCallback();
            base.OnDestroy();
        }
    }
}
