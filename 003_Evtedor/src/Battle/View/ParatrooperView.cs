/*
 * Plays a paratrooper landing. On Start the parachute animation begins, and once the landing
 * clip's length has passed, the parachute is detached from the unit so it stays where it is. When
 * the parachute animation reports it is done, the handler unsubscribes and destroys the parachute
 * object.
 */
using System.Collections;
using Evtedor.Battle.Visualization;
using UnityEngine;

namespace Evtedor.Battle.View
{
    public class ParatrooperView : UnitView
    {
        [SerializeField] private Animation _landingAnimation;
        [SerializeField] private EffectMeshAnimator _parachuteAnimator;

        public override void Start()
        {
            base.Start();
            
            float animationDelay = _landingAnimation.clip.length;
            StartCoroutine(OnLanded(animationDelay));
            _parachuteAnimator.OnDone += OnParachuteAnimationDone;
            _parachuteAnimator.BeginAnimation();
        }

        private IEnumerator OnLanded(float delay)
        {
            yield return new WaitForSeconds(delay);

            // The parachute may already have been destroyed, and the field set to null, by
            // OnParachuteAnimationDone before the landing time passes.
            if (_parachuteAnimator != null && _parachuteAnimator.gameObject != null)
            {
                _parachuteAnimator.transform.SetParent(null);
            }
        }
        
        private void OnParachuteAnimationDone()
        {
            _parachuteAnimator.OnDone -= OnParachuteAnimationDone;
            Destroy(_parachuteAnimator.gameObject);
            _parachuteAnimator = null;
        }
    }
}
