/*
 * Drives a defensive building's gun in battle: it idles by turning to random directions, tracks an
 * assigned target, and shows shots through its animator and attack visualizer. Start begins a
 * RotateGun coroutine that reschedules itself while no target is set. Once SetTarget supplies a
 * target, Update aims at it every frame. Both kinds of rotation are skipped while the item is
 * frozen or in the "building" or "upgrade" state. MakeShot with a GameObject turns the target into
 * a hit point on its box collider and passes that point to the position overload.
 */
using Elravan.Common.Resources;
using Elravan.Resources;
using Evtedor.Battle.Visualization;
using Evtedor.Fx;
using UnityEngine;
using System.Collections;
using evtedor.battle;

namespace Evtedor.Battle.View
{
    public class DefenseMapItem : MapItem
    {
        [SerializeField]
        protected AttackVisualizer _attackVisualizer;

        [SerializeField]
        protected LookAtControllerBase _lookAtController;

        [SerializeField]
        protected AnimatorBase _animator;

        protected Transform _target;
        protected Collider _targetCollider;
        private bool _isUpgrading;

        protected Vector3? _leftEdge = null;
        protected Vector3? _rightEdge = null;

        [SerializeField]
        protected float _minRotateDelay = 6f;
        [SerializeField]
        protected float _maxRotateDelay = 10f;
        [SerializeField]
        protected float _minRotateAngle = 20f;
        [SerializeField]
        protected float _maxRotateAngle = 50f;

        /// <summary>
        /// _freeze comes from the base class; any non-null value locks rotation.
        /// </summary>
        protected bool IsRotationLocked
        {
            get
            {
                return _freeze != null || _isUpgrading;
            }
        }

        private void Start()
        {

            StartCoroutine(RotateGun(0));
        }

        public override void SetDeployEdges(Vector3 leftEdge, Vector3 rightEdge)
        {
            _leftEdge = leftEdge;
            _rightEdge = rightEdge;
        }

        public override void Init(BattleEffectManager effectManager, HealthBar healthBar, MapObjectDef def, int level, string stateId, bool battle = false)
        {
            base.Init(effectManager, healthBar, def, level, stateId, battle);
            if (_attackVisualizer != null)
            {
                _attackVisualizer.Init(effectManager);

            }
            // Either of these state ids locks rotation, and nothing else in this class clears the
            // flag.
            _isUpgrading = stateId == "building" || stateId == "upgrade";
        }

        public override void SetTarget(Transform target)
        {
            _target = target;
            // Only a BoxCollider is looked up; without one, the GameObject overload of MakeShot
            // cannot find a hit point.
            _targetCollider = target == null ? null : target.GetComponent<BoxCollider>();
        }

        public override void MakeShot(GameObject target, BattleEffectDamageType type, int hitDelay)
        {
            if (_animator != null)
            {
                _animator.PlayAnimation(AnimationType.Fire, null, false);
            }

            if (_targetCollider != null && _attackVisualizer != null)
            {
                RaycastHit hit;
                // Aims from the effect point at the collider's center to find a point on its
                // surface; if the ray misses, no shot is shown.
                Vector3 direction = (_targetCollider.bounds.center - _attackVisualizer.EffectPos).normalized;
                Ray ray = new Ray(_attackVisualizer.EffectPos, direction);
                if (_targetCollider.Raycast(ray, out hit, Mathf.Infinity))
                {
                    MakeShot(hit.point, type, hitDelay);
                }
            }
            else
            {
                Debug.LogWarning("Can't find target collider on BeginAttack for object : " + gameObject.name);
            }
        }

        public override void MakeShot(Vector3 pos, BattleEffectDamageType type, int hitDelay)
        {
            if (_animator != null)
            {
                _animator.PlayAnimation(AnimationType.Fire, null, false);
            }

            if (_attackVisualizer != null)
            {
                _attackVisualizer.VisualizeShot(pos, hitDelay, type);
            }
        }

        protected virtual IEnumerator RotateGun(float delay)
        {
            yield return new WaitForSeconds(delay);
            if (_lookAtController != null && !IsRotationLocked)
            {
                if (_leftEdge != null && _rightEdge != null)
                {
                    // With deploy edges set, the gun aims at a random point on the segment between
                    // them: edges 8 units apart give a point 0 to 8 units from the right edge
                    // toward the left.
                    Vector3 line = _leftEdge.Value - _rightEdge.Value;
                    Vector3 aim = _rightEdge.Value + line.normalized * Random.Range(0, line.magnitude);
                    _lookAtController.LookAt(aim);
                }
                else
                {
                    float angle = Random.Range(_minRotateAngle, _maxRotateAngle);
                    // Random.Range with ints excludes the upper bound, so this gives -1 or 1,
                    // turning left or right.
                    int direction = Random.Range(0, 2) * 2 - 1;
                    _lookAtController.Rotate(direction * angle);
                }
            }

            // The chain continues only while there is no target; the first pass that finds one
            // ends it, and Update takes over.
            if (_target == null)
            {
                StartCoroutine(RotateGun(Random.Range(_minRotateDelay, _maxRotateDelay)));
            }
        }

        public virtual void Update()
        {
            if (_target == null)
            {
                return;
            }

            if (_lookAtController != null && !IsRotationLocked)
            {
                _lookAtController.LookAt(_target.position);
            }
        }
    }
}
